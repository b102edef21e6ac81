/*
 * Computes the per-step forces between nuclei and drives molecule binding, electron transfer and a
 * microwave oscillation, all through static state. setIt must run first, since it builds the
 * allowed-molecule, charge-range and Morse tables that canBind, findRoughLength and
 * findMorsePotential read. Each step, fullForceCalc visits every unordered pair once, gets a force
 * vector from forceBetween and applies it equally and oppositely. It also tracks the strongest
 * unbound pull on the player for the attractor, then applies the microwave and lets molecules and
 * nuclei update. forceBetween keeps its intermediates in shared static fields, so each call
 * overwrites the previous call's values.
 */
using System.Collections.Generic;
using UnityEngine;

public class PhysicsCalc : ScriptableObject {
	//gl allows access to GameLoop
	public static GameLoop gl;

	/// <summary>
	/// Each entry lists hydrogen count, oxygen count and electron count, and createAllowedMolecules
	/// uses these to set okMolecules.
	/// </summary>
	public static List <int[]> allowedMolecules; 
	/// <summary>
	/// Indexed [hydrogens, oxygens, electrons]; true only for the combinations in allowedMolecules.
	/// </summary>
	public static bool [,,] okMolecules;
	public static List <float> [,,,] morseRules;
	/// <summary>
	/// Indexed [hydrogens, oxygens]; each MorseStruct is then indexed by electron count and excited
	/// layer.
	/// </summary>
	public static MorseStruct [,] morseStructs;
	/// <summary>
	/// While true, originalMicrowave drives the oscillation every force step. It switches itself
	/// off one period after timeLastHit unless microWasHit is set.
	/// </summary>
	public static bool microwaveOn = false;
	
	public static float amplitudeMicro = 212f;
	
	/// <summary>
	/// Oscillation period in seconds of real time, measured from timeLastHit.
	/// </summary>
	public static float periodMicro = .75f;
	public static float timeLastHit = 0f;
	
	public static bool microWasHit = false;
	
	public static float nextPeriod = 0f;
	
	public static bool microRunning = false;
	
	public static float initialMicroTime = 0f;
	
	/// <summary>
	/// Read by updateMicrowave, which does nothing while this is zero.
	/// </summary>
	public static float microMult = 0f;
	
	/// <summary>
	/// Set by originalMicrowave to between .7 and 1.3 while the microwave runs, and back to 1
	/// otherwise.
	/// </summary>
	public static float vibraMult = 1f;
	public static float vibraPeak = 1f;
	
	private static LevelDrawing ld;
	/// <summary>
	/// Squared interaction range, added to the summed, scaled radii in forceBetween's cutoff.
	/// </summary>
	private static float dMax2 = 10.13f;

	/// <summary>
	/// Static initializers run in textual order, so dMax2 is already set here and dMax is about
	/// 3.18; moving this line above dMax2 would give 0.
	/// </summary>
	private static float dMax = Mathf.Sqrt (dMax2);
	//[0]: min charge [1]: max charge
	private static int [,,] maxMinCharge;
	
	
	/// <summary>
	/// Receives the time between consecutive microwaveHit calls; it is null until setIt runs.
	/// </summary>
	public static List <float> periodChain; 
	// Use this for initialization
	public static void setIt() 
	{
		// Must run before any force calculation, since canBind, findRoughLength and
		// findMorsePotential read the tables built here.
		createAllowedMolecules();		
		periodChain = new List<float>();
	}
	
	/// <summary>
	/// Reads the upper electron-count bound; combinations not filled in createAllowedMolecules
	/// return 0.
	/// </summary>
	public static int findMaxCharge(int hCount, int oCount) {
		return maxMinCharge[hCount, oCount, 1];
	}
	
	public static int findMinCharge(int hCount, int oCount) {
		return maxMinCharge[hCount, oCount, 0];
	}
	
	public static void createAllowedMolecules () {
	
		// Slot 0 holds the smallest and slot 1 the largest electron count for each hydrogen and
		// oxygen count, matching the electron counts listed in allowedMolecules below.
		// findRoughLength uses the largest as a Morse row.
		maxMinCharge = new int[3,3,2];
		//[h,o,0 or 1]
		maxMinCharge[1,0,0] = 0; //H+
		maxMinCharge[1,0,1] = 1; //H-
		maxMinCharge[0,1,0] = 1; //O+ 
		maxMinCharge[0,1,1] = 4; //O--
		maxMinCharge[2,0,0] = 1; //H2+
		maxMinCharge[2,0,1] = 2; //H2-
		maxMinCharge[0,2,0] = 3; //O2+
		maxMinCharge[0,2,1] = 6; //O2--
		maxMinCharge[1,1,0] = 3; //HO+
		maxMinCharge[1,1,1] = 4; //HO-
		maxMinCharge[2,1,0] = 3; //H2O+
		maxMinCharge[2,1,1] = 4; //H2O-

		//number of H's, number of O's, total number of electrons
		allowedMolecules = new List <int[]>();
		allowedMolecules.Add(new int[]{1,0,0,0});
		allowedMolecules.Add(new int[]{1,0,1,0});
		allowedMolecules.Add(new int[]{0,1,1,0});
		allowedMolecules.Add(new int[]{0,1,2,0});
		allowedMolecules.Add(new int[]{0,1,3,0});
		allowedMolecules.Add(new int[]{0,1,4,0});
		allowedMolecules.Add(new int[]{2,0,1,0});
		allowedMolecules.Add(new int[]{2,0,2,0});
		allowedMolecules.Add(new int[]{0,2,3,0});
		allowedMolecules.Add(new int[]{0,2,4,0});
		allowedMolecules.Add(new int[]{0,2,5,0});
		allowedMolecules.Add(new int[]{0,2,6,0});
		allowedMolecules.Add(new int[]{1,1,3,0});
		allowedMolecules.Add(new int[]{1,1,4,0});
		allowedMolecules.Add(new int[]{2,1,3,0});
		allowedMolecules.Add(new int[]{2,1,4,0});
		
		okMolecules = new bool[3,3,7];
		for (int i = 0; i < okMolecules.GetLength(0); ++i){
			for (int j = 0; j < okMolecules.GetLength(1); ++j) {
				for(int k = 0; k < okMolecules.GetLength(2); ++k) {
					okMolecules[i,j,k] = false;
				}
			}
		}
		for (int loop = 0; loop < allowedMolecules.Count; ++loop) {
			// Electron counts must stay below 7 to fit the third dimension.
			okMolecules[allowedMolecules[loop][0],allowedMolecules[loop][1],allowedMolecules[loop][2]] = true;
		}
		// Each row holds hydrogen count, oxygen count, electron count and excited layer, followed
		// by the three Morse parameters. Each molecule and electron count gets one row per excited
		// layer 0, 1 and 2.
		List <float []> brisanixSayShizz = new List <float []>();
		float R0 = 4.32f;
		// R01 is .65 × 4.32 = 2.808, so an O2 row using .7 * R01 has a depth of about 1.966.
		float R01 = .65f*R0;

		////H2
		brisanixSayShizz.Add(new float[]{2f,0f,1f,0f,1.728f, .96f, .9375f});
		brisanixSayShizz.Add(new float[]{2f,0f,1f,1f,1.728f, .96f, .9375f});
		brisanixSayShizz.Add(new float[]{2f,0f,1f,2f,1.728f, .96f, .9375f});
		//H2-
		brisanixSayShizz.Add(new float[]{2f,0f,2f,0f,R0, .96f, .690625f});
		brisanixSayShizz.Add(new float[]{2f,0f,2f,1f,2.592f, .96f, .53125f});
		brisanixSayShizz.Add(new float[]{2f,0f,2f,2f,1.728f, .96f, .9375f});
		
		////02
		//02+
		brisanixSayShizz.Add(new float[]{0f,2f,3f,0f,1.2f * R01, .96f, 1.12f});
		brisanixSayShizz.Add(new float[]{0f,2f,3f,1f,1.2f * R01, .96f, 1.12f});
		brisanixSayShizz.Add(new float[]{0f,2f,3f,2f,1.2f * R01, .96f, 1.12f});
		//02-
		brisanixSayShizz.Add(new float[]{0f,2f,4f,0f,2f * R01, .96f, 1.21f});
		brisanixSayShizz.Add(new float[]{0f,2f,4f,1f,2f * R01, .96f, 1.21f});
		brisanixSayShizz.Add(new float[]{0f,2f,4f,2f,2f * R01, .96f, 1.21f});
		//02--
		brisanixSayShizz.Add(new float[]{0f,2f,5f,0f,1.2f * R01, .96f, 1.28f});
		brisanixSayShizz.Add(new float[]{0f,2f,5f,1f,1.2f * R01, .96f, 1.28f});
		brisanixSayShizz.Add(new float[]{0f,2f,5f,2f,1.2f * R01, .96f, 1.28f});
		//02---
		brisanixSayShizz.Add(new float[]{0f,2f,6f,0f,.7f * R01, .96f, 1.49f});
		brisanixSayShizz.Add(new float[]{0f,2f,6f,1f,.7f * R01, .96f, 1.49f});
		brisanixSayShizz.Add(new float[]{0f,2f,6f,2f,.7f * R01, .96f, 1.49f});
		
		////HO
		//HO+
		brisanixSayShizz.Add(new float[]{1f,1f,3f,0f,1f * R01, .96f, 1.3f});
		brisanixSayShizz.Add(new float[]{1f,1f,3f,1f,1f * R01, .96f, 1.3f});
		brisanixSayShizz.Add(new float[]{1f,1f,3f,2f,1f * R01, .96f, 1.3f});
		//HO-
		brisanixSayShizz.Add(new float[]{1f,1f,4f,0f,2f * R01, .96f, 1.1f});
		brisanixSayShizz.Add(new float[]{1f,1f,4f,1f,2f * R01, .96f, 1.1f});
		brisanixSayShizz.Add(new float[]{1f,1f,4f,2f,2f * R01, .96f, 1.1f});
		//H2O-
		brisanixSayShizz.Add(new float[]{2f,1f,4f,0f,2f * R01, .96f, 1.1f});
		brisanixSayShizz.Add(new float[]{2f,1f,4f,1f,2f * R01, .96f, 1.1f});
		brisanixSayShizz.Add(new float[]{2f,1f,4f,2f,2f * R01, .96f, 1.1f});
		//H2O+
		brisanixSayShizz.Add(new float[]{2f,1f,3f,0f,1f * R01, .96f, 1.3f});
		brisanixSayShizz.Add(new float[]{2f,1f,3f,1f,1f * R01, .96f, 1.3f});
		brisanixSayShizz.Add(new float[]{2f,1f,3f,2f,1f * R01, .96f, 1.3f});

		// Combinations with no row keep all-zero lists, which findMorsePotential treats as no
		// force.
		morseStructs = new MorseStruct[3,3];
		for (int i = 0; i < morseStructs.GetLength(0); ++i) {
			for (int j = 0; j < morseStructs.GetLength(1); ++j) {
				morseStructs[i,j] = new MorseStruct(i,j);
			}
		}
		
		for (int k = 0; k < brisanixSayShizz.Count; ++k) {
			// The table is stored as floats, so indices are rounded back to integers.
			int i = Mathf.RoundToInt (brisanixSayShizz[k][0]);
			int j = Mathf.RoundToInt (brisanixSayShizz[k][1]);
			int chargeI = Mathf.RoundToInt (brisanixSayShizz[k][2]);
			int excitedI = Mathf.RoundToInt (brisanixSayShizz[k][3]);
			//apotential, exp constant, eqm distance
			morseStructs[i,j].addValue(chargeI, excitedI, brisanixSayShizz[k][4],
				brisanixSayShizz[k][5], brisanixSayShizz[k][6]);
		}

	}
	
	/// <summary>
	/// Nuclei in different molecules are never bound; within one molecule, the molecule decides.
	/// </summary>
	public static bool isBound(Nucleus n1, Nucleus n2) {
		if (n1.myMolecule != n2.myMolecule) {
			return false;
		}
		else {
			return n1.myMolecule.areTheseBound(n1,n2);
		}
	}
	
	/// <summary>
	/// Counts the hydrogens, oxygens, and electrons plus muons of the molecule that would form,
	/// adding the second molecule only when the two differ. It then checks the result against
	/// okMolecules. For example, a lone H with one electron and a lone H with none give (2, 0, 1),
	/// which is allowed. Any helium count rules binding out.
	/// </summary>
	public static bool canBind(Nucleus n1, Nucleus n2) {
		Molecule mol1 = n1.myMolecule;
		Molecule mol2 = n2.myMolecule;
		if (mol1.heCount > 0 || mol2.heCount > 0) {
			return false;
		}
		int hCount = mol1.hCount;
		int oCount = mol1.oCount;
		int eCount = mol1.electronCount + mol1.muonCount;
		if (mol1 != mol2)
		{
			hCount += mol2.hCount;
			oCount += mol2.oCount;
			eCount += mol2.muonCount + mol2.electronCount;
		}
		// Two single-proton nuclei may not bind to each other while any oxygen is in the combined
		// molecule.
		if (n1.protonCount == 1 && n2.protonCount == 1 && oCount > 0) 
		{
			return false;
		}
		return safeBindCheck(hCount, oCount,  eCount);
	}
	
	/// <summary>
	/// Out-of-range counts return false instead of indexing outside okMolecules; three hydrogens,
	/// for example, fail the bounds test.
	/// </summary>
	public static bool safeBindCheck(int hCount, int oCount, int eCount) {
		if (hCount < 0 || oCount < 0 || eCount < 0) {
			return false;
		}
		if (hCount >= okMolecules.GetLength(0) || oCount >= okMolecules.GetLength(1) || eCount >= okMolecules.GetLength(2))
		{
			return false;
		}
		return okMolecules[hCount, oCount, eCount];
	}

	/// <summary>
	/// Runs one force step in a fixed order. It hides molecule holes, accumulates pairwise forces
	/// and the player's attractor, applies the microwave, moves the player, then updates molecules
	/// before nuclei. gl.ld is cached here for conductorBetween.
	/// </summary>
	public static void fullForceCalc(Nucleus [] quickNArray, GameLoop gl) {
		ld = gl.ld;
		int loop; int innerLoop;
		int lengthList = quickNArray.Length;
		
		for (loop = 0; loop < lengthList; loop++) {
			quickNArray[loop].myMolecule.setHolesShown(false);
		}
		Nucleus atom1, atom2;
		Vector3 tempForce;
		//if there is an attractive force, update the attractor
		bool doTheAttractor = false;
		float attractiveForce = 0f;
		float maxAttractiveForce = 0f;
		bool iAmPlayer = false;
		
		// Cleared each step and set to the last nucleus flagged isPlayer, so it stays null when no
		// player remains.
		gl.thePlayer = null;
		
		for (loop = 0; loop < lengthList; loop++)
		{
			atom1 = quickNArray[loop];
			
			if (atom1.isPlayer) {
				gl.thePlayer = atom1;
				iAmPlayer = true;
			}
			else {
				iAmPlayer = false;
			}

			atom1.clearForceAndFindPosition();
			
			// innerLoop < loop visits each unordered pair once; the opposite force is applied to
			// atom2 below.
			for (innerLoop = 0; innerLoop < loop; innerLoop++)
			{
				atom2 = quickNArray[innerLoop];
				
				tempForce = forceBetween(atom1, atom2); 
				// The z component carries the scalar force, and the x and y parts are scaled from
				// it, so a zero z means the pair exerts nothing.
				if (tempForce.z != 0)
				{
					if ((atom2.isPlayer || iAmPlayer)  && !PhysicsCalc.isBound(atom1, atom2))
					{
						// Only pairs that involve the player, are in different molecules and are
						// not bound compete, and the largest magnitude wins. A negative z is
						// attractive, so the attractor then runs from atom1 toward atom2.
						if (Mathf.Abs(tempForce.z) > maxAttractiveForce && atom1.myMolecule != atom2.myMolecule) {
							maxAttractiveForce = Mathf.Abs(tempForce.z);
							Vector3 point1 = atom1.gameObject.transform.position;
							Vector3 point2 = atom2.gameObject.transform.position;
							if (atom1.spinningPart != null) {
								point1 = atom1.spinningPart.transform.position;
							}
							if (atom2.spinningPart != null) {
								point2 = atom2.spinningPart.transform.position;
							}
							if (tempForce.z < 0) {	
								gl.theAttractor.setStart(point1 );
								gl.theAttractor.setGoal(point2 );
							}
							else {
								gl.theAttractor.setStart(point2 );
								gl.theAttractor.setGoal(point1 );
							}
							attractiveForce = tempForce.z;
							doTheAttractor = true;
						}
					}
					atom1.addForceE(tempForce.x, tempForce.y);
					atom2.addForceE(-tempForce.x, -tempForce.y);
				}
			}
		}
		
		// A non-negative winning force shows as repulsion and a negative one as attraction; with
		// no candidate pair the attractor is turned off.
		if (doTheAttractor) {
			gl.theAttractor.turnOn();
			if (attractiveForce >= 0) {
				gl.theAttractor.setToRepel();
			}
			else {
				gl.theAttractor.setToAttract();
			}
			gl.theAttractor.setForce(attractiveForce);
		}
		else {
			gl.theAttractor.turnOff();
		}
		originalMicrowave(quickNArray, gl);
		if (gl.thePlayer != null) {
			//move the player myself
			gl.thePlayer.preUpdate();
		}
		// All molecules update before any nucleus runs UpdateYeah.
		for (loop = 0; loop <                lengthList; loop++) {
			quickNArray[loop].UpdateMyMolecule();
		}
		for (loop = 0; loop < lengthList; loop++)
		{
			atom1 = quickNArray[loop];
			atom1.UpdateYeah();
				
		}
	}
	//draw every frame
	public static void redrawTime(Nucleus [] quickNArray) {
		// Only redraws each nucleus; no forces are calculated here.
		for (int loop = 0; loop < quickNArray.Length; loop++) {
			quickNArray[loop].betterRedrawIt();
		}
	}
	
	/// <summary>
	/// Turns the time since timeLastHit into a phase, then sets every nucleus's sloshing velocity
	/// and the arrow length from its sine.
	/// </summary>
	private static void originalMicrowave(Nucleus [] quickNArray, GameLoop gl) {
		
		if (microwaveOn) {
			float difference = Time.realtimeSinceStartup - timeLastHit;
			// Without a new hit, the oscillation stops once one full period has passed, hiding the
			// arrow.
			if (!microWasHit) {
				if (difference > periodMicro) {
					difference = 0f;
					microwaveOn = false;
					gl.arrowControl.gameObject.SetActive (false);
				}
			}
			else {
				// Drops whole periods and moves timeLastHit forward with them, keeping the phase
				// continuous. With period .75 and difference 1.9, difference becomes .4 and
				// timeLastHit grows by 1.5.
				while (difference > periodMicro) {
					difference -= periodMicro;
					timeLastHit += periodMicro;
				}
			}
			//normalize difference so that it is between 0 and 2pi radians
			difference /= periodMicro;
			difference *= 2*Mathf.PI;
			
			//oscillating function between -212 and 212
			float horShift = amplitudeMicro * 2 * Mathf.Sin (difference) * .5f;
			
			// Halving the negative half makes the push asymmetric: it peaks at 212 one way and 106
			// the other.
			if (horShift < 0) {
				horShift /= 2f;
			}
			
			Vector2 horizontalVec = new Vector2(horShift, 0f);
			
			float yOffset = Mathf.Sin (difference);
			if (yOffset < 0 ){
				yOffset *= .3f;
			}
			
			// Ranges from .7 to 1.3 over one period.
			vibraMult = .3f*Mathf.Sin (difference) + 1f;
			Debug.Log ("vibra mult " + vibraMult);
			
			vibraPeak = 1f;
			
			//yeah just make them horizontal
			for (int loop = quickNArray.Length, innerLoop = 0; innerLoop < loop; innerLoop++) {
				Nucleus n1 = quickNArray[innerLoop];
				// Net charge is valence nuclear charge minus electrons and muons.
				float nucCharge = n1.valenceNucCharge - n1.eCount - n1.mCount;
				float myMolCharge = n1.myMolecule.valenceNuclearCharge -  n1.myMolecule.electronCount -  n1.myMolecule.muonCount;
				myMolCharge /= n1.myMolecule.atomCount;
				// Subtracts .85 of the molecule's per-atom charge: an atom with charge 1 in a
				// two-atom molecule of charge 1 gets 1 − .85 × .5 = .575.
				nucCharge -= .85f*myMolCharge;
				n1.setSloshingVel1(nucCharge*horizontalVec);
			}

			// The arrow length follows the unhalved sine, between -106 and 106.
			float theLength = amplitudeMicro * .5f * Mathf.Sin (difference);

			gl.arrowControl.setLengths(theLength);	
		}
		else {
			vibraMult = 1f;
			vibraPeak = 1f;
		}
	}
	
	/// <summary>
	/// Sets every nucleus's sloshing velocity from a horizontal vector of amplitudeMicro ×
	/// microMult × 2.5, scaled by the nucleus's net charge, and sizes the arrow from microMult. It
	/// does nothing when microMult is 0.
	/// </summary>
	private static void updateMicrowave(Nucleus [] quickNArray, GameLoop gl) {
		if (microMult != 0f) {
			float theLength = amplitudeMicro * (microMult) *2.5f;
			Vector2 horizontalVec = new Vector2(theLength, 0f);

		
			//make them all horizontal vectors
			for (int loop = quickNArray.Length, innerLoop = 0;
				innerLoop < loop; innerLoop++) {
				Nucleus n1 = quickNArray[innerLoop];
				//postion proportionally to their hit on vibration
				float hitVibra = n1.valenceNucCharge - n1.eCount - n1.mCount;
				
				n1.setSloshingVel1(hitVibra*horizontalVec);
			}
			gl.arrowControl.setLengths(amplitudeMicro * (microMult) *1.2f);

		}
	}

	public static void microwaveHitOriginal() {
		// Only a hit that starts the oscillation resets its phase; hits while it runs leave
		// timeLastHit alone.
		if (!microwaveOn) {
			//it wasn't on, so it was last on right now
			timeLastHit = Time.realtimeSinceStartup;
		}
		microWasHit = true;
	}
	
	/// <summary>
	/// Records the interval since the previous hit when one exists, then restarts timing.
	/// periodChain must exist, so setIt must have run.
	/// </summary>
	public static void microwaveHit() {
		if (microWasHit) {
			//how long was it off for?
			periodChain.Add(Time.realtimeSinceStartup - timeLastHit);
		}
		microWasHit = true; //it was hit in this cycle
		timeLastHit = Time.realtimeSinceStartup; 
	}
	

	
	/// <summary>
	/// Forms a new molecule from two nuclei unless they already share one, either has two protons,
	/// or n1's bond history already includes n2.
	/// </summary>
	private static void tryBinding(Nucleus n1, Nucleus n2) {
		//don't bother if they're already bonded!	
		if (n1.myMolecule == n2.myMolecule) {
			return;
		}
		else {
			if (n1.protonCount == 2 || n2.protonCount == 2) {
				return; //we don't need this, helium is never going to bind with anybody
			}
			if (n1.bondHistoryQuery(n2)) {
				return;
			}
			// The Molecule is created by type name and wired up by Init with n2 first.
			Molecule thisNeato = (Molecule) ScriptableObject.CreateInstance ("Molecule");
			thisNeato.Init(n2, n1);
		
		}
	}
	
	// This function checks if the line between two atoms
	// goes through a conductor.
	
	static bool conductorBetween(float i1, float j1, float i2, float j2) {
		// Uses the ld cached by fullForceCalc and its currentInfo tile array, so fullForceCalc
		// must have run first.
		if (MathClass.xiaolinWuLineIteratorVec(i1, j1, i2, j2, ld.currentInfo)) {
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Scales the offset from n2 to n1 by force × 30 / distance, so the x,y part has magnitude 30 ×
	/// |force| and a positive force pushes n1 away from n2. For force .1 and offset (3, 4) at
	/// distance 5, the result is (1.8, 2.4, .1).
	/// </summary>
	private static Vector3 forceAndXYToVec(float force, float xdiffI, float ydiffI, float distance2, float distance) {
		
		float forceSpecial = force * 30 / distance;
		
		float sendX = xdiffI * forceSpecial;
		float sendY = ydiffI * forceSpecial;
		return new Vector3(sendX, sendY, force);
	
	}
	
	/// <summary>
	/// Scratch values for forceBetween, shared across calls, so each call overwrites them.
	/// </summary>
	private static float xdiff, ydiff, distance2, shifter, distance, billiardForce;
	private static bool areTheyBound;
	
	private static int hCount, oCount, eCount, mCount, excitedNum;
	
	private static float vMult, atomCharge1, atomCharge2, moleculeCharge1,
		moleculeCharge2, repelForce;
	
	private static Molecule m1,m2;
	
	private static float bondLengthIs2;

	
	//radii come from the atoms themselves
	private static Vector3 forceBetween (Nucleus n1, Nucleus n2) {

	
			xdiff = n1.myPos.x - n2.myPos.x;
			ydiff = n1.myPos.y - n2.myPos.y;
			distance2 = xdiff * xdiff + ydiff * ydiff;
			shifter = n1.myRad + n2.myRad;
			// The contact distance is the summed radii scaled by 1.4; two radii of .5 give 1.4.
			shifter *= 1.4f;
			
		
		// Equivalent to distance > shifter + dMax, since the right side is (shifter + dMax)²
		// expanded. With shifter 1.4, pairs farther than about 4.58 apart return zero.
		if (distance2 - shifter*shifter > dMax2 + 2*shifter*dMax) {
			//no point
			return Vector3.zero;
		}
		
		
		// The billiard force below is nonzero only when distance is under shifter.
		distance = Mathf.Sqrt (distance2);
		//distance is measure between r.
		
		//this force works for braking
		billiardForce = findBilliard(distance - shifter);
		
		areTheyBound = isBound(n1, n2);
		
		m1 = n1.myMolecule;
		m2 = n2.myMolecule;
		
		//--DIFFERENTIAL HEATING --
		if (!areTheyBound && billiardForce != 0) {
			// Unbound pairs with a nonzero contact force call swapHeat on their molecules.
			m1.swapHeat(m2);
		}
		//----
			
		oCount = m1.oCount; 
		mCount = m1.muonCount;
		if (m1 != m2) {
			oCount += m2.oCount;
			mCount += m2.muonCount;
		}
		// Any oxygen in either molecule shows holes for both; fullForceCalc hid them all before
		// the pair loop.
		if (oCount > 0) {
			m1.setHolesShown(true);
			m2.setHolesShown(true);
		}
		// Bound pairs with any muon get a pure -1/d² attraction, or zero below a squared distance
		// of .01.
		if (mCount > 0 && areTheyBound) {
			//only orbiting when bonded
			if (distance2 > .01f) {
				return forceAndXYToVec(-1f/distance2, xdiff, ydiff, distance2, distance);
			}
			else {
				return Vector3.zero;
			}
		}
		else if (canBind(n1, n2)) {
				
				
			//bind starts here
			excitedNum = 2;
	
			//SHIFT EXCITED LAYERS
			if (m1.outermostLayer == 1 && m2.outermostLayer == 1) {
					//0
				excitedNum = 0;
			}
			else if (m1.innermostLayer == 1 || m2.innermostLayer == 1) {
					//1
				excitedNum = 1;
			}

			// excitedNum above is 0 when both outermost layers are 1, otherwise 1 when either
			// innermost layer is 1, otherwise 2. Electrons are counted here without muons, which
			// are added back for the Morse lookup.
			eCount = m1.electronCount;
			hCount = m1.hCount;
			if (m1 != m2) {
				hCount += m2.hCount;
				eCount += m2.electronCount;
				
			}
			

			
			// Squared so it can be compared with distance2 directly; for HO the length is 2 × 1.1
			// = 2.2, giving 4.84.
			bondLengthIs2 = findRoughLength (hCount, oCount);
			bondLengthIs2 *= bondLengthIs2;
			if (distance2 < bondLengthIs2 &&
				n1.waitToBond <= 0 && n2.waitToBond <= 0){
				
				// A bond is attempted only inside that length and once both nuclei's waitToBond
				// has run out.
				tryBinding(n1, n2);
			}

			// Pairs already in each other's bond history get only the billiard force, not the
			// Morse force.
			if (n1.bondHistoryQuery(n2)) {
				return forceAndXYToVec(billiardForce, xdiff, ydiff, distance2, distance);
			}
						
			float vMult = 1f;
			// For a bound pair, m1's vibraMult scales the equilibrium distance in
			// findMorsePotential.
			if (areTheyBound) {
				vMult = m1.vibraMult;
			}
			return forceAndXYToVec(findMorsePotential (hCount, oCount, eCount + mCount, excitedNum, distance2, vMult,distance), xdiff, ydiff, distance2, distance);
		}
		else { //unbreakable, but heats

			// Net charges: per nucleus from its own electrons and muons, per molecule from the
			// molecule totals.
			atomCharge1 = n1.valenceNucCharge - n1.eCount - n1.mCount;
			atomCharge2 = n2.valenceNucCharge - n2.eCount - n2.mCount;
			
			moleculeCharge1 = m1.valenceNuclearCharge - m1.electronCount - m1.muonCount;
			moleculeCharge2 = m2.valenceNuclearCharge - m2.electronCount - m2.muonCount;

			if (areTheyBound) {
				repelForce = 0;
				if (distance2 != 0) {
					// Bound pairs in this branch feel only a Coulomb-like term, 20.7 × q1 × q2 /
					// d²; two charges of 1 at squared distance 4 give 5.175.
					repelForce = 1.15f * .5f * atomCharge1 * atomCharge2 * 4 * 9 / distance2;
				}
				return forceAndXYToVec(repelForce, xdiff ,ydiff, distance2, distance);
			
			}
			else if ((atomCharge1 == 0 || atomCharge2 == 0)) {	
				// If either nucleus is neutral, only the contact and van der Waals terms apply.
				return forceAndXYToVec (billiardForce + findVanDerWaals(distance2, distance), 
				xdiff, ydiff, distance2, distance);
			}
			else {
				// On contact between oppositely charged molecules, neither of type HO, one
				// electron moves from the negative molecule to the positive one before the force
				// is computed.
				if (billiardForce > 0 && moleculeCharge1 * moleculeCharge2 < 0) {
					if (m1.moleculeType != MoleculeType.HO && m2.moleculeType != MoleculeType.HO) {
						if (moleculeCharge1 > 0) {
							m2.removeElectron();
							m1.addElectron();
						}
						else {
							m1.removeElectron();
							m2.addElectron();
						}
					}
				}
				return forceAndXYToVec (
					billiardForce + 
					findElectric (atomCharge1 * atomCharge2,
					distance2) + findVanDerWaals(distance2, distance), xdiff, ydiff, distance2, distance);
			}
			
		}
	}
	
	/// <summary>
	/// H2 uses a fixed 1.5; otherwise this is twice the excited-layer-2 equilibrium distance in the
	/// row of the largest electron count. For O2 that is row 6, giving 2 × 1.49 = 2.98.
	/// Combinations whose row was never filled give 0.
	/// </summary>
	public static float findRoughLength(int hCount, int oCount) {
		if (hCount == 2 && oCount == 0) {
			return 1.5f; //hardcoded
		}
		int maximalCharge = maxMinCharge[hCount, oCount, 1];
		return 2f * morseStructs[hCount, oCount].morseRules[maximalCharge,2][2];
	}
	
	private static float findMorsePotential(int hCount, int oCount, float chargeCount, int excitedNum, float distance2, float vMult, float distIs) {
		
		// The electron count is rounded, and fetchList clamps it and excitedNum to the table
		// bounds.
		int  integerCharge = Mathf.RoundToInt(chargeCount);
				
		
		List <float> rulesList =  morseStructs[hCount, oCount].fetchList(integerCharge, excitedNum);

		
		float apotential = rulesList[0];
		float exPotConst = rulesList[1];
		float eqmDistance = rulesList[2];
		// A zero depth marks a combination with no parameters, so no Morse force applies.
		if (apotential == 0f) {
			
			return 0f;
		
		}
		eqmDistance *= vMult;
		float expTerm = Mathf.Exp( exPotConst*(eqmDistance - distIs));
		// With e = exp(b × (r0 − r)), the result is zero at r = r0 and positive (pushing apart)
		// inside it. Beyond r0 it is negative (pulling together) and fades with distance.
		return apotential * (expTerm - 1) * expTerm;
		
	}
	
	/// <summary>
	/// Same Morse shape with depth .05, constant .16 and equilibrium 1.25, plus a steep .1 / d⁴
	/// repulsion when the squared distance is under 1.
	/// </summary>
	private static float findVanDerWaals(float distance2, float distIs) {
		float bigPotential = .16f;
		float intraAtomic = 1.25f - distIs;
		float expTerm = Mathf.Exp(bigPotential * intraAtomic);
		float returnVal = .05f * (expTerm - 1) * expTerm;
		if (distance2 < 1) {
			returnVal += .1f / (distance2 * distance2);
		}
		return returnVal;
	}
	
	private static float findElectric (float chargeMulted, float distance2) {

		
		// Opposite charges give negative (attractive) values. Inside a squared distance of 1.5,
		// attraction is flattened to 2.3 × q / 1.5 and a .1 / d⁴ repulsion is added; q = −1 at d²
		// = 1 gives −1.533 + .1 = −1.433.
		float aReturn = chargeMulted *2.3f  / distance2;
		if (aReturn < 0 && distance2 < 1.5f) { //electrical attraction near
			//for bonds is always less than repular
			aReturn *= distance2/1.5f; //reducing to normal behavior
			aReturn += .1f / (distance2*distance2);
		}
		
		return aReturn;
	}
	
	//force between necleii
	private static float findBilliard (float distanceInner) {
		if (distanceInner > 0) {
			return 0;
		}
		// The overlap depth is measured in units of .05, cubed and capped at 10: overlaps of .05
		// and .1 give 1 and 8, and about .108 or more gives 10.
		distanceInner /= -.05f;
		
		return Mathf.Min(distanceInner*distanceInner*distanceInner, 10f);
	
	}
}
