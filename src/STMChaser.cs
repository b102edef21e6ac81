/*
 * Moves a probe marker around a looping list of tiles and reads the summed checkSTMHit value of
 * every entry in gl.nArray at its position. Update advances one tile every timePerGap seconds,
 * interpolating between tiles and wrapping back to the start. Two coroutines started by setIt
 * share that reading: puttPutt adds a trail particle every 0.1 seconds, and graphPutt eases a
 * graph marker each frame. setIt and then figureItOut must run before Update, which needs a
 * non-empty list.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class STMChaser : MonoBehaviour {
	public GameLoop gl;
	public GameObject aimGO;
	public GameObject moverGO;
	public STM mySTM;

	bool turnedOn;

	Vector3 currentSpot;
	Vector3 aimedSpot;
	private float strengthMe;
	public GameObject graphGO;
	List<int> spotsToVisit;
	float indexAtF;
	int energyVal = 1;
	float timePerGap = 0.7f;
	public ParticleSystem zappyParticles;
	public TrailRenderer myTR;

	public void quickReset() {
		indexAtF = 0;
		StartCoroutine (ResetTrail (myTR));
		float theH = 1.45f;
		graphGO.transform.localPosition = new Vector3 (0, theH, .2f);
	}

	/// <summary>
	/// Zeroing the trail time for one frame drops the old trail points; the original time returns
	/// on the next frame.
	/// </summary>
	IEnumerator ResetTrail (TrailRenderer trail) {
		float trailTime = trail.time;
		trail.time = 0;
		yield return null;
		trail.time = trailTime;
	}

	public void figureItOut(List<int> sToVisit) {
		//we're given a list of each tile to visit. all have the same energy
		spotsToVisit = sToVisit;
		quickReset ();
		moverGO.transform.localPosition = indexToVector (spotsToVisit [0]);
	}

	public void setIt(GameLoop theGL, Vector3 atSpot) {
		gl = theGL;
		spotsToVisit = new List<int>();
		aimGO.SetActive (false);
		StartCoroutine (puttPutt ());
		StartCoroutine (graphPutt ());
		setEnergyVal (1);
	}

	/// <summary>
	/// Tiles are numbered row by row, 20 per row; index 47 is column 7, row 2, centred at (7.5,
	/// 2.5).
	/// </summary>
	Vector3 indexToVector(int index) {
		int i = index % 20;
		int j = index / 20;
		return (LevelDrawing.ijToLocalPosition (i + .5f, j + .5f, 0));
	}


	// Update is called once per frame
	void Update () {
		
		if (Input.GetKeyDown (KeyCode.Alpha1)) {
			gl.stmTrail.gameObject.SetActive (true);
			myTR.enabled = true;
		}
		if (Input.GetKeyDown (KeyCode.Alpha2)) {
			gl.stmTrail.gameObject.SetActive (false);
			myTR.enabled = true;
		}
		if (Input.GetKeyDown (KeyCode.Alpha3)) {
			gl.stmTrail.gameObject.SetActive (true);
			myTR.enabled = false;
		}

		// With 4 tiles and indexAtF at 3.4, the marker is 40 percent of the way from tile 3 to
		// tile 0, because the ceiling 4 wraps to 0.
		indexAtF += Time.deltaTime / timePerGap;
		if (indexAtF >= spotsToVisit.Count) {
			indexAtF -= spotsToVisit.Count;
		}

		int firstTile = Mathf.FloorToInt (indexAtF);
		int secondTile = Mathf.CeilToInt (indexAtF);
		if (firstTile < 0) {
			firstTile += spotsToVisit.Count;
		}
		if (secondTile >= spotsToVisit.Count) {
			secondTile -= spotsToVisit.Count;
		}
		float transitionAmt = indexAtF - Mathf.Floor (indexAtF);
		Vector3 firstVec = indexToVector (spotsToVisit [firstTile]);
		Vector3 secondVec = indexToVector (spotsToVisit [secondTile]);
		moverGO.transform.localPosition = Vector3.Lerp (firstVec, secondVec, transitionAmt);

	}

	IEnumerator puttPutt() {
		//keep puttin done
		while (true) {
			yield return new WaitForSeconds (.1f);
					
			float ratIs = UnityEngine.Random.value;
			ratIs = strengthMe;
			ratIs = getMeasurementResult ();
			// Readings of 0.01 or less give a faint alpha of 0.03 × (1 + reading), which is 0 at
			// -1. Higher readings give 0.5 + 0.5 × reading, so 0.5 gives 0.75.
			ratIs = Mathf.Clamp (ratIs, -1, 2);
			float alphaNum = ratIs * ratIs;
			float rVal = 178;
			float gVal = 170;
			float bVal = 59;
			float colNum = 1;
			if (ratIs <= .01f) { //yellow to white
				colNum = 1;
				alphaNum = .20f * (1 + ratIs);
				alphaNum *= .15f;
				rVal = rVal * (1 - alphaNum) + alphaNum * 255;
				gVal = gVal * (1 - alphaNum) + alphaNum * 255;
				bVal = bVal * (1 - alphaNum) + alphaNum * 255;
			} else {
				alphaNum = 0.5f + .5f * ratIs;
				colNum = 1;
				rVal = rVal * (1 - alphaNum) + alphaNum * 255;
				gVal = gVal * (1 - alphaNum) + alphaNum * 255;
				bVal = bVal * (1 - alphaNum) + alphaNum * 255;
			}
			

			rVal /= 255;
			gVal /= 255;
			bVal /= 255;
			Color theC = new Color (colNum, colNum, colNum, 1 * alphaNum);
			Color theCWeak = new Color (colNum, colNum, colNum, 1 * alphaNum);
			zappyParticles.startColor = theCWeak;
			gl.stmTrail.addParticle (moverGO.transform.position, theC); 
		}
	}

	IEnumerator graphPutt() {
		while (true) {
			yield return null;
			float ratIs = getMeasurementResult ();
			// The target height is 0.7 + 0.75 × (reading + 1): -1 gives 0.7, 1 gives 2.2 and 2
			// gives 2.95. Each frame keeps 60 percent of the old height.
			ratIs = Mathf.Clamp (ratIs, -1, 2);
			ratIs++;
			ratIs /= 2;
			float theH = 0;
			float min = .7f;
			float max = 2.2f;
			theH = min + ratIs * (max - min);
			theH = (graphGO.transform.localPosition.y) * .6f + theH * .4f;
			graphGO.transform.localPosition = new Vector3 (-.6f, theH, .2f);
			graphGO.transform.localPosition = new Vector3 (0, theH, .2f);
		}
	}

	float getMeasurementResult() {
		float totalStrength = 0;
		int arrayLength = gl.nArray.Count;
		float mGX = moverGO.transform.position.x;
		float mGY = moverGO.transform.position.y;
		for (int i = 0; i < arrayLength; i++) {
			totalStrength += gl.nArray [i].myMolecule.checkSTMHit (mGX, mGY, energyVal);
		}
		return (totalStrength);
	}

	void getSent(Vector3 aSpot) {
		aimedSpot = aSpot;
		aimGO.transform.localPosition = aimedSpot;
	}

	/// <summary>
	/// Keeps the probe's energy value in step with the one used for readings.
	/// </summary>
	public void setEnergyVal(int toWhat) {
		energyVal = toWhat;
		mySTM.myEnergyVal = energyVal;
	}
}
