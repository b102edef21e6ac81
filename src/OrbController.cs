/*
 * Fills the category map from per-category progress lists. setFromList pairs list i with the i-th
 * of the sixteen fixed orbs, and setOrb reduces each list to the orb's state and a star count. A
 * starting hint is chosen from the first three lists. Orb clicks come back through buttonWasHit,
 * which passes the category to MenuControl.showMin.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class OrbController : MonoBehaviour {
	public FloatingOrb orb1;
	public FloatingOrb orb2;
	public FloatingOrb orb3;
	public FloatingOrb orb4;
	public FloatingOrb orb5;
	public FloatingOrb orb6;
	public FloatingOrb orb7;
	public FloatingOrb orb8;
	public FloatingOrb orb9;
	public FloatingOrb orb_surface;
	public FloatingOrb orb_mover;
	public FloatingOrb orb_stm1;
	public FloatingOrb orb_stm2;
	public FloatingOrb orb_oxygen1;
	public FloatingOrb orb_oxygen2;
	public FloatingOrb orb_oxygen3;

	public MenuControl mc;
	public MinMaker mm;

	public GameObject myWholeScreen;
	public GameObject hintBegin;
	public GameObject hintChoice;

	public void setFromList(List<List<int>> theInfo) {
		hintBegin.SetActive (false);
		hintChoice.SetActive (false);

		// This order matches the category numbers passed to LevelMaker.fetchRoundLength; theInfo
		// must not hold more than these sixteen lists.
		FloatingOrb[] theOrbs = {orb1, orb2, orb3, orb4, orb5, orb6, orb7, orb8, orb9, orb_surface, orb_mover, orb_stm1, orb_stm2, orb_oxygen1, orb_oxygen2, orb_oxygen3};

		for (int i = 0; i < theInfo.Count; i++) {
			if (theOrbs[i] != null) {
				setOrb (theOrbs[i], theInfo[i], LevelMaker.fetchRoundLength(i));
				theOrbs [i].myVal = i;
				theOrbs [i].oc = this;
			}
		}

		// The begin hint takes precedence over the choice hint; the choice hint needs categories 1
		// and 2 both just started.
		if (checkIfJustStarted (theInfo [0])) {
			hintBegin.SetActive (true);
		} else if (checkIfJustStarted (theInfo [1]) && checkIfJustStarted (theInfo [2])) {
			hintChoice.SetActive (true);
		}
	}

	/// <summary>
	/// True when the first entry is 1 and the second is 0; the list needs at least two entries.
	/// </summary>
	public bool checkIfJustStarted(List<int> theInfo) {
		if (theInfo [0] == 1 && theInfo [1] == 0) {
			return true;
		} else {
			return false;
		}
	}

	public void buttonWasHit(int which) {
		mc.showMin(which);
	}

	/// <summary>
	/// Counts the entries. Values 1 and 2 both set lvlEverCompleted; only 2 clears lvlCompleted and
	/// adds to howMuchSeen; 0 and 1 set anySeen.
	/// </summary>
	public void setOrb(FloatingOrb theOrb, List<int> theInfo, int numNeeded) {
		bool lvlEverCompleted = false;
		bool lvlCompleted = true;
		bool anySeen = false;
		int howMuchSeen = 0;
		for (int i = 0; i < theInfo.Count; i++) {
			if (theInfo[i] == 1) {
				lvlEverCompleted = true;
				anySeen = true;
			}
			if (theInfo[i] == 2) {
				lvlEverCompleted = true;
				lvlCompleted = false;
				howMuchSeen++;
			}
			if (theInfo[i] == 0) {
				anySeen = true;
			}
		}

		theOrb.setMaxStuff (lvlCompleted, !lvlEverCompleted, anySeen);

		bool homeIsGood = howMuchSeen >= numNeeded;

		float additionalPercent = 0f;
		bool hasChallenge = true;
		if (theInfo.Count <= numNeeded) {
			hasChallenge = false;
		}
		else {
			// Fraction of the levels past numNeeded that are at 2. For example, 20 entries with
			// numNeeded 8 and 14 at 2 give 6/12 = 0.5, which is two stars; all 20 at 2 give three.
			additionalPercent = (howMuchSeen-numNeeded)*1f/(theInfo.Count-numNeeded);
		}
		
		int starNumShow = 0;
		
		if (homeIsGood) {
			starNumShow++;
			
			if (additionalPercent >= 1f/2f) {
				starNumShow++;
			}
			if (additionalPercent >= 1f/1f) {
				starNumShow++;
			}
		}

		// This reduces to "no entry equals 2", which shows -1 stars.
		if (!lvlEverCompleted || lvlCompleted) {
			starNumShow = -1;
		}

		if (theOrb.sc != null) {
			theOrb.sc.setStarNum (starNumShow, hasChallenge);
		}


		// Called directly so the orb's per-frame logic runs once with the new state.
		theOrb.Update ();
	}
}
