/*
 * Runs a one-dimensional probe scan over a row of tiles with goal dots. finishCreation turns the
 * tiles collected by addATile into a centred track, background cells and goals. Each Update sums
 * checkSTMHit at the mover, adds a ripple and steps heightFloat toward that sum. moveIt then
 * bounces the mover, draws the graph point and checks the goals. The corrects, fails, goalPosts
 * and theGoalSpots lists share indices. Once every goal is correct, the scan stops and the beam is
 * hidden.
 */
using UnityEngine;
using System.Collections.Generic;

public class STMMoving : MonoBehaviour {
	public GameLoop gl;
	private List<int[]> tileList;
	private float minSpot;
	private float maxSpot;
	private float zeroLine;
	private bool isVert;
	private bool isInverted;
	private GraphMaker gm;
	public GameObject moverItself;
	public GameObject graphItself;
	private bool turnedOn;
	private float currSpot;
	private float velIs = .02f; //in inv seconds
	private float nowHeight;
	public GameObject theBeam; //turned off when success
	public STM mySTM;
	public GameObject backgroundGO;
	public GameObject dotGO;
	private List<DotControl> goalPosts;
	private List<Vector2> theGoalSpots;
	private List<bool> corrects;
	private List<bool> fails;
	private float heightFloat;
	private int energyVal = 1;

	// Use this for initialization
	void Start () {
		turnedOn = true;
		setEnergyVal (1);
	}
	
	// Update is called once per frame
	void Update () {
		if (!turnedOn) {
			return;
		}
		float totalStrength = 0;
		int arrayLength = gl.nArray.Count;
		float mGX = moverItself.transform.position.x;
		float mGY = moverItself.transform.position.y;
		for (int i = 0; i < arrayLength; i++) {
			totalStrength += gl.nArray [i].myMolecule.checkSTMHit (mGX, mGY,energyVal);
		}


		float nowStrength = totalStrength;


		// The ripple has amplitude 0.1 and period 2/3, the background cell spacing: it is +0.1 at
		// currSpot 0 and -0.1 at 1/3.
		float oscillationAdder = .1f * Mathf.Cos (Mathf.PI * 2 * currSpot / (2f / 3));

		nowStrength += oscillationAdder;
		// heightFloat moves at most 0.3 per frame; going from 0 toward 1 it reads 0.3, 0.6, 0.9
		// and then 1.
		float delta = .3f;
		if (Mathf.Abs(nowStrength-heightFloat) > delta) {
			if (nowStrength > heightFloat) {
				heightFloat += delta;
			} else {
				heightFloat += -delta;
			}
		} else {
			heightFloat = nowStrength;
		}
		moveIt ();
	}

	public void setEnergyVal(int toWhat) {
		energyVal = toWhat;
		mySTM.myEnergyVal = energyVal;
	}

	public void addATile(int where, int whatType) {
		if (tileList == null) {
			tileList = new List<int[]> ();
		}
		tileList.Add (new int[] {where,whatType});
	}

	public void finishCreation(LevelDrawing myld) {
		gl = myld.gl;
		fails = new List<bool> ();
		corrects = new List<bool> ();
		theGoalSpots = new List<Vector2>();
		goalPosts = new List<DotControl> ();
		//what tiles are we dealing with, and what do they look like?
		int arrayLength = tileList.Count;
		// Needs at least one tile. The run spans from the column of the smallest index to the
		// column of the largest, in the row of the smallest, so the tiles should share one row.
		int firstTile = tileList [0] [0];
		int lastTile = tileList [0] [0];
		for (int i = 0; i < arrayLength; i++) {
			int index = tileList [i] [0];
			if (index < firstTile) {
				firstTile = index;
			}
			if (index > lastTile) {
				lastTile = index;
			}
		}
		int minJ = firstTile / 20;
		int minX = firstTile % 20;
		int maxX = lastTile % 20;

		// Columns 2 to 5 centre on coordinate 4, halfway between the left edge of column 2 and the
		// right edge of column 5. minSpot is the left edge relative to that centre, and maxSpot
		// mirrors it.
		Vector3 middleSpot = LevelDrawing.ijToLocalPosition (.5f*(minX+maxX+1), minJ + .5f,-1);
		Vector3 minSpotV = LevelDrawing.ijToLocalPosition (minX, minJ + .5f,-1);
		minSpot = minSpotV.x - middleSpot.x;
		maxSpot = -minSpot;

		currSpot = minSpot;
		zeroLine = 0;
		nowHeight = 0;
		print (minSpot + ", " + maxSpot);
		gameObject.transform.localPosition = middleSpot;
		createBackground ();
		for (int i = 0; i < arrayLength; i++) {
			int realSpot = tileList [i] [0] % 20; //seems the question marks just... cause lines, not points...
			Vector3 tileSpot = LevelDrawing.ijToLocalPosition (realSpot + .5f, 0,0);
			addGoal (tileSpot.x - middleSpot.x, tileList[i][1]);
		}
	}

	public void createBackground () {
		float halfSize = 1f / 3;
		float gridSize = halfSize * 2;
		// Cells are 2/3 apart, starting 1/3 in from minSpot; at least one cell is always made.
		float spotIs = minSpot + halfSize;
		while (true) {
			GameObject backGO = Instantiate (Resources.Load ("STMMoving/BackgroundNone")) as GameObject;
			backGO.transform.parent = backgroundGO.transform;
			backGO.transform.localScale = Vector3.one;
			backGO.transform.localPosition = new Vector3 (spotIs, 0, .1f);
			spotIs += gridSize;
			if (spotIs > maxSpot) {
				break;
			}
		}
	}

	/// <summary>
	/// Type 101 makes no goal. Types 102, 103 and 104 set heights of -0.8/3, 0 and +0.8/3, and any
	/// other type gets 0. Each goal adds one entry to all four parallel lists.
	/// </summary>
	public void addGoal(float tileX, int tileType) {
		if (tileType == 101) {
			return;
		}
		print ("trying goal: " + tileType);
		GameObject goalPostGO = Instantiate (Resources.Load ("STMMoving/Goal")) as GameObject;
		float yVal = 0;
		if (tileType == 102) {
			yVal = -.8f / 3;
		}
		if (tileType == 103) {
			yVal = 0;
		}
		if (tileType == 104) {
			yVal = .8f / 3;
		}
		goalPostGO.transform.parent = dotGO.transform;
		goalPostGO.transform.localScale = Vector3.one;
		DotControl dc = goalPostGO.GetComponent<DotControl> ();
		fails.Add (false);
		corrects.Add (false);
		goalPosts.Add (dc);
		theGoalSpots.Add (new Vector2 (tileX, yVal));
		drawIt (goalPostGO, tileX, yVal, -.01f);
	}

	public void moveIt() {
		// Speed is 0.02 × 30 = 0.6 units per second; at either end the mover is clamped and its
		// direction reversed.
		currSpot += velIs * Time.deltaTime * 30;
		if (currSpot > maxSpot) {
			currSpot = maxSpot;
			velIs *= -1;
		} else if (currSpot < minSpot) {
			currSpot = minSpot;
			velIs *= -1;
		}
		float topHeight = 1.3f;
		float bottomHeight = 0f;


		nowHeight = .2f * heightFloat;

		// A heightFloat from -1 to 1 maps onto a clamped height from 0 to 1.3, so 0 gives 0.65.
		float howTall = (heightFloat + 1f) / 2f;
		if (howTall < 0) {
			howTall = 0;
		}
		if (howTall > 1) {
			howTall = 1;
		}
		float shiftAmt = bottomHeight + howTall * (topHeight - bottomHeight);
		nowHeight = shiftAmt;
		drawIt (graphItself, currSpot,nowHeight);
		drawItMover (moverItself, currSpot);
		checkForGoals ();
	}

	void failAll() {
		for (int i = 0; i < corrects.Count; i++) {
			corrects [i] = false;
		}
	}

	bool allCorrect() {
		// An empty goal list never counts as done, so a run of only type-101 tiles keeps scanning.
		if (corrects.Count == 0) {
			return (false);
		}
		for (int i = 0; i < corrects.Count; i++) {
			if (!corrects [i]) {
				return (false);
			}
		}
		return (true);
	}

	/// <summary>
	/// A -1 result marks that goal failed and clears every correct flag. The goal cannot become
	/// correct again until the mover leaves it, which resets its fail flag.
	/// </summary>
	void checkForGoals() {
		for (int i = 0; i < goalPosts.Count; i++) {
			int chkI = checkForGoal (theGoalSpots [i]);
			if (chkI == 0) {
				fails [i] = false;
			}
			if (chkI == -1) {
				fails [i] = true;
				failAll ();
			}
			if (chkI == 1) {
				if (!fails [i]) {
					corrects [i] = true;
				}
			}
		}
		for (int i = 0; i < goalPosts.Count; i++) {
			goalPosts [i].drawIt (corrects [i]);
		}
		if (allCorrect ()) {
			stopIt ();
		}
	}

	void stopIt() {
		turnedOn = false;
		theBeam.SetActive (false);
	}

	/// <summary>
	/// Returns 1 within 0.1 across and 0.2 in height, -1 when across matches but height does not,
	/// and 0 otherwise.
	/// </summary>
	int checkForGoal(Vector2 theGoal) {
		if (Mathf.Abs(theGoal.x - currSpot) < .1f) { //right spot
			if (Mathf.Abs (theGoal.y - nowHeight) < .2f) { //and closee enough
				return (1);
			} else {
				return (-1);
			}
		} else {
			return (0);
		}
	}

	void drawIt (GameObject theGO, float sideToSide, float heightShift) {
		float withZ = theGO.transform.localPosition.z;
		drawIt (theGO, sideToSide, heightShift, withZ);
	}

	/// <summary>
	/// With both flags false, x is the scan position and y is zeroLine plus the height. The
	/// vertical cases swap the axes, and the inverted cases subtract the height.
	/// </summary>
	void drawIt (GameObject theGO, float sideToSide, float heightShift, float withZ) {
		float xVal;
		float yVal;
		xVal = sideToSide;
		yVal = zeroLine + heightShift;
		if (isVert && !isInverted) {
			yVal = sideToSide;
			xVal = zeroLine + heightShift;
		}
		if (isVert && isInverted) {
			yVal = sideToSide;
			xVal = zeroLine - heightShift;
		}
		if (!isVert && !isInverted) {
			xVal = sideToSide;
			yVal = zeroLine + heightShift;
		}
		if (!isVert && isInverted) {
			xVal = sideToSide;
			yVal = zeroLine - heightShift;
		}
		theGO.transform.localPosition = new Vector3 (xVal, yVal, withZ);
	}

	void drawItMover (GameObject theGO, float sideToSide) {
		if (!isVert) {
			theGO.transform.localPosition = new Vector3 (sideToSide, theGO.transform.localPosition.y, theGO.transform.localPosition.z);
		} else {
			theGO.transform.localPosition = new Vector3 (theGO.transform.localPosition.x, sideToSide, theGO.transform.localPosition.z);
		}
	}
}
