/*
 * Drives a three-ring energy meter for a single atom or a two-atom molecule. setMeter brightens
 * occupied rings and shows up to two electron markers per ring. It marks the highest occupied ring
 * in the UV and orange panels, tints doubly filled rings red in the STM panel, and sets the layout
 * for mobile or desktop. It then calls reposSTMPart, which picks the STM marker matching
 * gl.ld.atSTMs.currentEnergy. Both methods hide the whole meter when the uvPresent, oPresent and
 * stmPresent flags are all false.
 */
using UnityEngine;

public class MeterControl : MonoBehaviour {

	public SpriteRenderer ring1;
	public SpriteRenderer ring2;
	public SpriteRenderer ring3;

	public GameObject electronR1a; //only shows up if there's an electron there
	public GameObject electronR1b;
	public GameObject electronR2a;
	public GameObject electronR2b;
	public GameObject electronR3a;
	public GameObject electronR3b;

	public GameObject uvStuff;
	public GameObject uvR1;
	public GameObject uvR2;
	public GameObject uvR3;

	public GameObject orangeStuff;
	public GameObject orangeR1;
	public GameObject orangeR2;
	public GameObject orangeR3;

	public GameObject stmStuff;
	public SpriteRenderer stmR0;
	public SpriteRenderer stmR1;
	public SpriteRenderer stmR2;
	public SpriteRenderer stmR3;

	public GameObject hydrogenGO;
	public GameObject dihydrogenGO;

	public bool hintSet1Present;
	public GameObject hint1A;
	public GameObject hint1B;

	public GameLoop gl;

	/// <summary>
	/// Occupied rings use full alpha and empty ones 30 percent, so one white sprite reads as on or
	/// off.
	/// </summary>
	Color fullWhite = new Color (1,1,1,1);
	Color partialWhite = new Color (1,1,1,.3f);

	Color stmRed = new Color (1, 0, 0);


	/// <summary>
	/// Only the marker whose index equals the current energy stays active; an energy outside 0 to 3
	/// leaves all four hidden.
	/// </summary>
	public void reposSTMPart() {
		int thisLevel = gl.ld.atSTMs.currentEnergy;
		stmR0.gameObject.SetActive (thisLevel == 0);
		stmR1.gameObject.SetActive (thisLevel == 1);
		stmR2.gameObject.SetActive (thisLevel == 2);
		stmR3.gameObject.SetActive (thisLevel == 3);
		if (!gl.ld.uvPresent && !gl.ld.oPresent && !gl.ld.stmPresent) {
			gameObject.SetActive (false);
		} else {
			gameObject.SetActive (true);
		}
	}

	/// <summary>
	/// For hydrogen types eLevels must hold at least three counts, one per ring. Example: {2,1,0}
	/// brightens rings 1 and 2, shows both ring-1 electrons and one ring-2 electron, marks ring 2
	/// in the UV and orange panels, and turns only the ring-1 STM marker red.
	/// </summary>
	public void setMeter(int[] eLevels, MoleculeType theMT) {
		// Any other molecule type blanks the meter and returns early, skipping the layout and the
		// meter's own visibility check.
		if (theMT != MoleculeType.H && theMT != MoleculeType.H2) {
			uvStuff.SetActive (false);
			orangeStuff.SetActive (false);
			stmStuff.SetActive (false);
			hydrogenGO.SetActive (false);
			dihydrogenGO.SetActive (false);
			ring1.color = partialWhite;
			ring2.color = partialWhite;
			ring3.color = partialWhite;
			electronR1a.SetActive (false);
			electronR1b.SetActive (false);
			electronR2a.SetActive (false);
			electronR2b.SetActive (false);
			electronR3a.SetActive (false);
			electronR3b.SetActive (false);
			return;
		}

		hydrogenGO.SetActive (theMT == MoleculeType.H);
		dihydrogenGO.SetActive (theMT == MoleculeType.H2);

		int firstNonFullRing = -1;
		int firstMaybeRing = -1;
			
		if (eLevels [0] >= 1) {
			ring1.color = fullWhite;
		} else {
			ring1.color = partialWhite;
		}
		if (eLevels [1] >= 1) {
			ring2.color = fullWhite;
		} else {
			ring2.color = partialWhite;
		}
		if (eLevels [2] >= 1) {
			ring3.color = fullWhite;
		} else {
			ring3.color = partialWhite;
		}

		electronR1a.SetActive (eLevels[0] > 0);
		electronR1b.SetActive (eLevels[0] > 1);
		electronR2a.SetActive (eLevels[1] > 0);
		electronR2b.SetActive (eLevels[1] > 1);
		electronR3a.SetActive (eLevels[2] > 0);
		electronR3b.SetActive (eLevels[2] > 1);

		
		// Rings are checked from the outermost inward, and each value is set only while still -1.
		// Both values therefore end as the highest occupied ring number, or -1 when all rings are
		// empty, which hides every UV and orange ring marker.
		if (eLevels[2] >= 1) {
			if (firstNonFullRing == -1) {
				firstNonFullRing = 3;
			}
			if (firstMaybeRing == -1) {
				firstMaybeRing = 3;
			}
		}
		if (eLevels[1] >= 1) {
			if (firstNonFullRing == -1) {
				firstNonFullRing = 2;
			}
			if (firstMaybeRing == -1) {
				firstMaybeRing = 2;
			}
		}
		if (eLevels[0] >= 1) {
			if (firstNonFullRing == -1) {
				firstNonFullRing = 1;
			}
			if (firstMaybeRing == -1) {
				firstMaybeRing = 1;
			}
		}

		uvR1.SetActive (firstNonFullRing == 1);
		uvR2.SetActive (firstNonFullRing == 2);
		uvR3.SetActive (firstNonFullRing == 3);


		orangeR1.SetActive (firstMaybeRing == 1);
		orangeR2.SetActive (firstMaybeRing == 2);
		orangeR3.SetActive (firstMaybeRing == 3);

		uvStuff.SetActive (gl.ld.uvPresent);
		orangeStuff.SetActive (gl.ld.oPresent);
		stmStuff.SetActive (gl.ld.stmPresent);
		if (!gl.ld.uvPresent && !gl.ld.oPresent && !gl.ld.stmPresent) {
			gameObject.SetActive (false);
		} else {
			gameObject.SetActive (true);
		}

		// The mobile layout leaves the panels unrotated, turns the rings -90 degrees and the
		// electrons +90, and moves the STM panel below. The desktop branch rotates the panels 90
		// degrees and mirrors the STM panel with a -1 y scale.
		if (gl.menuC.isMobile) {
				uvStuff.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 0));
				orangeStuff.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 0));
			
				ring1.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, -90));
				ring2.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, -90));
				ring3.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, -90));
			
				electronR1a.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 90));
				electronR1b.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 90));
				electronR2a.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 90));
				electronR2b.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 90));
				electronR3a.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 90));
				electronR3b.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 90));
			
			
				stmStuff.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 0));
				stmStuff.transform.localScale = new Vector3(1,1,1);
				stmStuff.transform.localPosition = new Vector3(0, -.23f, 0);
			
		
			
		} else {
				uvStuff.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 90));
				orangeStuff.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 90));
			
				ring1.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 0));
				ring2.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 0));
				ring3.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 0));
			
				electronR1a.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 0));
				electronR1b.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 0));
				electronR2a.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 0));
				electronR2b.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 0));
				electronR3a.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 0));
				electronR3b.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 0));
			
			
				stmStuff.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, -90));
				stmStuff.transform.localScale = new Vector3(1,-1,1);
				stmStuff.transform.localPosition = new Vector3(-.07f, 0,0);
			
			
		}
		
				
			
		// Only a count of exactly two gives red; any other count resets the marker to white.
		if (eLevels[0] == 2) {
			stmR1.color = stmRed;
		} else {
			stmR1.color = fullWhite;
		}
		if (eLevels[1] == 2) {
			stmR2.color = stmRed;
		} else {
			stmR2.color = fullWhite;
		}
		if (eLevels[2] == 2) {
			stmR3.color = stmRed;
		} else {
			stmR3.color = fullWhite;
		}

		reposSTMPart ();
	}

		
}
