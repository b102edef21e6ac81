/*
 * Static rules for how light changes electron levels, working on arrays that count electrons per
 * level. One scheme uses a lookup table for each color, with separate tables near a surface. The
 * other adds energy to fixed level energies in eV and looks for a matching level. Both update the
 * counts in place and report whether an electron moved; a move to the sentinel or to ionization
 * removes it.
 */
using UnityEngine;

public class EnergyLevelConversion : MonoBehaviour {

	/// <summary>
	/// Indexed by starting level and holding 1-based targets; a 9 becomes 8 after subtracting one,
	/// the sentinel for leaving all tracked levels.
	/// </summary>
	private static int[] uvTo = new int[]{2 ,9 ,9 };
	private static int[] uvToS = new int[]{9 ,9 ,9 };
	private static int[] blueTo = new int[]{1 ,9 ,9 };
	private static int[] blueToS = new int[]{2 ,3 ,9 };
	private static int[] orangeTo = new int[]{1 ,3 ,9 };
	private static int[] orangeToS = new int[]{1 ,2 ,3 };

	/// <summary>
	/// Blue near a surface from level 1 gives blueToS[1] − 1 = 2; a color code other than 0 to 2
	/// returns the level unchanged. origLevel must be 0 to 2.
	/// </summary>
	private static int addEnergyResult(int origLevel, int colorAdded, bool isSurface){ //color 0,1,2 for uv,blue,orange
		if(colorAdded == 0 && !isSurface){
			return (uvTo[(origLevel)] - 1);
		}else if(colorAdded == 0 && isSurface){
			return (uvToS[(origLevel)] - 1);
		}else if(colorAdded == 1 && !isSurface){
			return (blueTo[(origLevel)] - 1);
		}else if(colorAdded == 1 && isSurface){
			return (blueToS[(origLevel)] - 1);
		}else if(colorAdded == 2 && !isSurface){
			return (orangeTo[(origLevel)] - 1);
		}else if(colorAdded == 2 && isSurface){
			return (orangeToS[(origLevel)] - 1);
		}else {
			return (origLevel);}
	}

	/// <summary>
	/// Scans from the highest level down and returns the first occupied level that the color would
	/// change, or 8 if there is none.
	/// </summary>
	private static int levelAffected(int[] occupiedLevels, int colorAdded, bool isSurface){
		int i;
		for(i = (occupiedLevels.Length - 1);i >= 0;i--){
			if(occupiedLevels[i] > 0 && addEnergyResult(i, colorAdded, isSurface) != i){
				return i;
			}
		}
		return 8;
	}

	public static bool laserHitIt(int[] occupiedLevels, int colorAdded, bool isSurface){
		int affectedLevel = levelAffected(occupiedLevels, colorAdded, isSurface);
		if(affectedLevel == 8){return false;}
		int newLevel = addEnergyResult(affectedLevel, colorAdded, isSurface);
		// A target of 8 removes the electron instead of moving it.
		if(newLevel != 8){occupiedLevels[(newLevel)]+= 1;}
		occupiedLevels[affectedLevel]-= 1;
		return true;
	}

	/// <summary>
	/// Adds energyAdded to the starting level's energy and returns the level whose energy lies
	/// within 0.3 eV of the sum, or -1 if the sum reaches 0. It returns the start level if nothing
	/// matches or the index is out of range. Level 0 at -13.6 plus 10.2 gives -3.4, which matches
	/// level 1. If several levels match, the highest one wins.
	/// </summary>
	public static int jumpedToLevel(int startingLevel, float energyAdded, bool nearSurface){
		int startVal = startingLevel;
	    float[] theEnergies = new float[]{-13.6f, -3.4f, -1.5f, -0.85f};
		if(nearSurface){theEnergies = new float[]{-10.2f, -6.7f, -2.45f, -1.18f};}
		if(startingLevel < 0 || startingLevel >= theEnergies.Length){return startVal;}
		float oP = theEnergies[startingLevel];
		float n = oP + energyAdded;
		if(n >= 0.0f){//Ionized
			return -1;
		}
		float tol = 0.3f;
		for(int i = 0; i < theEnergies.Length; i+= 1){
			if((theEnergies[i] > n-tol)&&(theEnergies[i] < n+tol)){
				startVal = i;
			}
		}

		return startVal;
	}

	/// <summary>
	/// With oxygen the highest occupied level is tried first, otherwise the lowest; only the first
	/// electron whose level changes is moved, and -1 removes it.
	/// </summary>
	public static bool addEnergyConcrete(int[] electronStates,float energyAdded, bool nearSurface, bool containsOxygen){
		int i = -1;
		if(containsOxygen){
			for(i = (electronStates.Length - 1); i >=0; i--){
				if(electronStates[(i)] > 0){
					int j = jumpedToLevel(i, energyAdded, nearSurface);
					if(j != i){
						electronStates[i]--;
						if(j != -1){
							electronStates[j]+= 1;
						}
						return true;
					}
				}
			}
		}else{
			for(i = 0; i < electronStates.Length; i+= 1){
				if(electronStates[(i)] > 0){
					int j = jumpedToLevel(i, energyAdded, nearSurface);
					if(j != i){
						electronStates[i]--;
						if(j != -1){
							electronStates[j]+= 1;
						}
						return true;
					}
				}
			}
		}
		return false;
	}

}
