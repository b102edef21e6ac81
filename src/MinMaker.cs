/*
 * Builds the level-selection map for one category: setAll clears the previous orbs and beams,
 * places one FloatingOrb prefab per level at positions from setOfPositions, then links consecutive
 * unlocked orbs with beam prefabs except where a new row begins. showRound fills a built-in
 * category, showRoundMade a page of 13 own levels and showRoundServer a page of 15 server levels.
 * Each of these first sets catShown and serverInstead, which setTitle, buttonWasHit and the Prev,
 * Next and Reset handlers read back to pick a page. Orb clicks come back through buttonWasHit and
 * become a category and level index for MenuControl.levelHit.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class MinMaker : MonoBehaviour {
	public List<FloatingOrb> orbList;
	public List<FloatingBeam> beamList;

	public UISprite titleSprite;
	public UILabel titleLabel;

	public int catShown; // 0-15 built in -- 100 and up are made levels, 200 and up are server levels

	public OrbController oc;
	public MenuControl mc;

	public GameObject myWholeScreen;
	public GameObject prevButton;
	public GameObject nextButton;
	public GameObject trashButton;
	public GameObject loadButton;

	public GameObject challengePortion;
	public GameObject challengeLabel;

	public TrashControl tc;
	public UILabel subTitle;

	public GameObject subTitleStuff;

	/// <summary>
	/// Set by every showRound variant; tells the page handlers whether to subtract the 200 or the
	/// 100 offset from catShown, and tells setTitle which heading to use.
	/// </summary>
	public bool serverInstead;

	private bool challengeLevelsThere;

	public void turnOffTrash() {
		tc.turnOff ();
	}

	public void loadHit () {
		mc.loadScreen.showLoad ("paste text here");
		mc.loadScreen.gameObject.SetActive(true);
	}

	/// <summary>
	/// Pushes one trash state to every orb currently on the map, so it must run after setAll has
	/// rebuilt orbList.
	/// </summary>
	public void trashToggle(bool toWhat) {
		for (int i = 0; i < orbList.Count; i++) {
			orbList[i].setTrash(toWhat);
		}
	}

	/// <summary>
	/// Turns a slot index on the current page into a category and an absolute level index. Own
	/// levels use 13 slots per page, so catShown 102 with which 4 gives levelHit(100, 30). Server
	/// levels use 15, so catShown 201 with which 3 gives levelHit(200, 18). Built-in categories
	/// pass the slot unchanged.
	/// </summary>
	public void buttonWasHit(int which) {
		if (catShown >= 100 && !serverInstead) { // !Me
			mc.levelHit(100, which+(catShown-100)*13);
		}
		else if (catShown >= 200 && serverInstead) { // server
			mc.levelHit(200, which+(catShown-200)*15);
		}
		else {
			mc.levelHit(catShown, which);
		}
	}

	/// <summary>
	/// Shows a built-in category with no paging, trash or load controls. typeOfMin 0, together with
	/// the round length from LevelMaker, lets setOfPositions choose between one row and the
	/// challenge layout.
	/// </summary>
	public void showRound(int whichNumber, List<int> infoList) {
		serverInstead = false;
		catShown = whichNumber;
		setTitle ();
		subTitle.text = "Enjoy these player-made levels\nthat won the Bond Builder Contest!";
		// The contest subtitle appears only for category 8.
		subTitle.gameObject.SetActive (whichNumber == 8);
		subTitleStuff.SetActive (false);

		prevButton.SetActive (false);
		nextButton.SetActive (false);
		trashButton.SetActive (false);
		loadButton.SetActive (false);

		int origLength = LevelMaker.fetchRoundLength(whichNumber);

		setAll(infoList, null, null, 0, origLength);
	}

	/// <summary>
	/// Rebuilds the page already shown by stripping the 200 or 100 offset back to a page index.
	/// </summary>
	public void resetHit()
	{
		if (serverInstead) {
			showRoundServer (catShown - 200);
		} else {
			showRoundMade(catShown - 100);
		}
	}

	/// <summary>
	/// Next and Prev recompute the page index from catShown and step it by one; their buttons are
	/// only activated when that neighbouring page exists.
	/// </summary>
	public void nextHit() {
		if (serverInstead) {
			showRoundServer(catShown-200+1);
		}
		else {
			showRoundMade(catShown-100+1);
		}
	}
	
	public void prevHit() {
		if (serverInstead) {
			showRoundServer(catShown-200-1);
		}
		else {
			showRoundMade(catShown-100-1);
		}
	}

	/// <summary>
	/// Shows page whichNumber of the player's own levels, 13 slots per page, passing whichNumber*13
	/// as the first slot to the fetch calls.
	/// </summary>
	public void showRoundMade(int whichNumber) {
		catShown = whichNumber+100;
		serverInstead = false;

		subTitle.gameObject.SetActive (false);
		subTitleStuff.SetActive (false);

		prevButton.SetActive (whichNumber > 0);
		// The levels and the blank slot after them fill the pages. For example, 25 levels give
		// 26/13 = 2 pages, so Next shows on page 0 only.
		nextButton.SetActive (whichNumber < Mathf.CeilToInt(((mc.gl.ld.lm.howManyUserLevels()) +1)/13f) - 1);
		trashButton.SetActive (true);
		loadButton.SetActive (true);

		setTitle ();

		int startAt = whichNumber * 13;
		int[] infoList = mc.gl.ld.lm.fetchInfoMade(startAt, 13, false);

		// Stays true unless some entry on the page exceeds 1; an all-empty page forces trash mode
		// off below.
		bool allEmpty = true;

		List<int> truList = new List<int> ();
		for (int i = 0;i < infoList.Length;i++) {
			if (infoList[i] > 1) {
				allEmpty = false;
			}	
			truList.Add(infoList[i]);
		}

		string[] titleList = mc.gl.ld.lm.fetchListOfTitlesMade (startAt, 13, false);
		setAll (truList, titleList, null, 1, 0);

		// Trash mode survives a page change only while the toggle is on and the page has an entry
		// above 1; otherwise every orb and the toggle are turned off.
		if (tc.isOn () && !allEmpty) {
			trashToggle (true);
		} else {
			trashToggle (false);
			tc.turnOff();
		}
		
	}

	/// <summary>
	/// Shows page whichNumber of server levels, 15 per page, and passes difficulties to the orbs.
	/// Trash and load controls stay hidden, but the orbs still follow the toggle's current state.
	/// </summary>
	public void showRoundServer(int whichNumber) {
		catShown = whichNumber+200;
		serverInstead = true;

		subTitle.text = "Levels created by players like you!";
		subTitle.gameObject.SetActive (true);
		subTitleStuff.SetActive (true);

		prevButton.SetActive (whichNumber > 0);
		// Same paging rule as own levels, with 15 per page, e.g. 29 levels give 30/15 = 2 pages.
		nextButton.SetActive ((whichNumber < Mathf.CeilToInt(((mc.gl.ld.lm.howManyServerLevels())+1)/15f) - 1));
		trashButton.SetActive (false);
		loadButton.SetActive (false);

		setTitle ();
	
		
		int startAt = whichNumber * 15;
		int[] infoList = mc.gl.ld.lm.fetchInfoMade(startAt, 15, true);
		
		List<int> truList = new List<int> ();
		for (int i = 0;i < infoList.Length;i++) {
			truList.Add(infoList[i]);
		}
		
		string[] titleList = mc.gl.ld.lm.fetchListOfTitlesMade (startAt, 15, true);
		int[] difficultyList = mc.gl.ld.lm.fetchListOfDifficulties (startAt, 15);
		setAll (truList, titleList, difficultyList, 2, 0);
		
		trashToggle (tc.isOn());
	}

	public void backHit() {
		mc.showMax ();
	}
	
	/// <summary>
	/// The font size is reset to 80 on each call so that the smaller 60 used for category 8 does
	/// not carry over. A catShown between 16 and 99 leaves the text unchanged.
	/// </summary>
	public void setTitle() {
		titleLabel.fontSize = 80;
		if (catShown == 0) {
			titleLabel.text = "Atoms";
		}
		else if (catShown == 1) {
			titleLabel.text = "Molecules";
		}
		else if (catShown == 2) {
			titleLabel.text = "Lasers 1";
		}
		else if (catShown == 3) {
			titleLabel.text = "Lasers 2";
		}
		else if (catShown == 4) {
			titleLabel.text = "Heat";
		}
		else if (catShown == 5) {
			titleLabel.text = "Muons";
		}
		else if (catShown == 6) {
			titleLabel.text = "Nanospheres";
		}
		else if (catShown == 7) {
			titleLabel.text = "Van der Waals";
		}
		else if (catShown == 8) {
			titleLabel.fontSize = 60;
			titleLabel.text = "Award-Winners!";
		}
		else if (catShown == 9) {
			titleLabel.text = "Surfaces";
		}
		else if (catShown == 10) {
			titleLabel.text = "Movers";
		}
		else if (catShown == 11) {
			titleLabel.text = "STM 1";
		}
		else if (catShown == 12) {
			titleLabel.text = "STM 2";
		}
		else if (catShown == 13) {
			titleLabel.text = "Oxygen 1";
		}
		else if (catShown == 14) {
			titleLabel.text = "Oxygen 2";
		}
		else if (catShown == 15) {
			titleLabel.text = "Oxygen 3";
		}
		else if (catShown >= 100) {
			if (serverInstead) {
				titleLabel.text = "Player-made";
			}
			else {
				titleLabel.text = "Your Levels";
			}
		}
	}

	/// <summary>
	/// Destroys every orb and beam object from the previous layout and empties both lists, creating
	/// them if they are null, so setAll can append from index 0.
	/// </summary>
	public void clearIt () {
		if (orbList == null) {
			orbList = new List<FloatingOrb>(); // empty
		}
		else {
			while (orbList.Count > 0) {
				Destroy(orbList[0].gameObject);
				orbList.RemoveAt(0);
			}
		}

		if (beamList == null) {
			beamList = new List<FloatingBeam>(); // empty
		}
		else {
			while ((beamList.Count > 0)) {
				Destroy(beamList[0].gameObject);
				beamList.RemoveAt(0);
			}
		}
	
	}

	/// <summary>
	/// titlelist, when given, and difficultyList must have at least goList.Count entries, since
	/// both are indexed by orb number. Difficulties are applied only when titles are present. Own
	/// and server pages set up each orb with i+100, built-in rounds with i+1.
	/// </summary>
	private void setAll(List<int> goList, string[] titlelist, int[] difficultyList, int typeOfMin, int numNeeded) {
		clearIt ();

		challengePortion.SetActive (false);

		Vector3[] posOfOrb = setOfPositions(goList.Count, typeOfMin, numNeeded);
		bool seededString = false;
		if (titlelist != null) {
			seededString = true;
		}

		for (int i = 0; i < posOfOrb.Length; i++) {
			GameObject newOrb = (GameObject)Instantiate(Resources.Load("MenuItems/Orb"));
			FloatingOrb newOrbFl = newOrb.GetComponent<FloatingOrb>();

			newOrb.transform.SetParent(transform);

			if (seededString) {
				newOrbFl.setMeUp(goList[i], i+100, 0, i, this, posOfOrb[i], titlelist[i]);

				if (difficultyList != null) {
					newOrbFl.difficultyTo(difficultyList[i]);
				}
			}
			else {
				newOrbFl.setMeUp(goList[i], i+1, 0, i, this, posOfOrb[i], null);
			}
			
			newOrb.transform.localScale = new Vector3(1f, 1f, 1f);
			orbList.Add(newOrbFl);
		}

		// A beam joins orb i-1 to orb i, so skipping the indices in specialStars leaves a gap
		// where a new row starts. Pages of own or server levels break after every 5. Built-in
		// rounds break after every 6, or, in the challenge layout, at numNeeded and then every 6
		// after it.
		int[] specialStars = {5, 10, 15}; // This is default, where always divisible by 5
		if (typeOfMin == 0) {
			if (numNeeded < goList.Count) { // this is Challenge levels
				specialStars = new int[]{numNeeded, numNeeded+6, numNeeded+12};
			}
			else {
				specialStars = new int[]{6, 12, 18};
			}
		}

		// Starts at 1 because each beam needs a previous orb.
		for (int i = 1; i < orbList.Count; i++) {
			if (i == specialStars[0] || i == specialStars[1] || i == specialStars[2]) {
			}
			else {
				if (orbList[i].orbSprite.color.a == 1f) { // need to be unlocked to add the beam...
					GameObject newBeam = (GameObject)Instantiate(Resources.Load("MenuItems/Bars"));
					FloatingBeam newBeamFl = newBeam.GetComponent<FloatingBeam>();
					
					newBeam.transform.SetParent(transform);
					
					newBeamFl.setMe(orbList[i-1].gameObject, orbList[i].gameObject);
					newBeam.transform.localScale = new Vector3(1f, 1f, 1f);
					beamList.Add(newBeamFl);
				}
			}
		}
	}
	
	/// <summary>
	/// Returns one local position per orb. Pages (typeOfMin 1 or 2) use rows of five, spaced 152
	/// apart from x -304 to 304, at y 120, -48 and -216. startY begins at 0, so the sign flips
	/// leave those rows level.
	/// </summary>
	public Vector3[] setOfPositions(int howMany, int typeOfMin, int numNeeded) {
		//			typeOfMin: 0 = non-me, 1 = me, 2 = server levels

		Vector3[] arrayOut = new Vector3[howMany];
		if (typeOfMin > 0) {
			float yIncr = 120f;
			float xIncr = 152f;
			float howMuchWide = 4f;
			float startX = -0.5f*howMuchWide*xIncr;
			float startY = 0f*yIncr;
			float myY = yIncr;
			for (int i = 0; i < 5; i++) {
				arrayOut[i] = new Vector3(startX + i*xIncr, startY + myY, 0f);
				startY *= -1f;
			}

			myY = -0.4f*yIncr;
			startY *= -1f; // because switched before
			for (int i = 5; i < 10; i++) {
				arrayOut[i] = new Vector3(startX + (i-5)*xIncr, startY + myY, 0f);
				startY *= -1f;
			}

			myY = -1.8f*yIncr;
			startY *= -1f; // because switched before
			for (int i = 10; i < arrayOut.Length; i++) {
				arrayOut[i] = new Vector3(startX + (i-10)*xIncr, startY + myY, 0f);
				startY *= -1f;
			}
		}
		else {

			// Uses one row when every orb is required, centred on 0 and zig-zagging by ±60. For
			// example, four orbs give x -204, -68, 68, 204 with y 60, -60, 60, -60.
			if (numNeeded >= howMany) {
				float yIncr = 120f;
				float xIncr = 136f;
				float howMuchWide = howMany-1;
				float startX = -0.5f*howMuchWide*xIncr;
				float startY = 0.5f*yIncr;
			
				for (int i = 0; i < arrayOut.Length; i++) {
					arrayOut[i] = new Vector3(startX + i*xIncr, startY, 0f);
					startY *= -1f;
				}
			}
			else { // CHALLENGEMODE!
				challengePortion.SetActive(true);

				// Row count is the required row plus one per six extra levels. For example, 20
				// levels with numNeeded 8 give ceil(12/6)+1 = 3 rows. The label and row heights
				// below are set for 2 or 3 rows.
				int howManyAdvanced = Mathf.CeilToInt(((howMany-numNeeded)/6f)) + 1;

				float yIncr = 120f;
				float xIncr = 152f;
				int howMuchWide = 4;
				float startX = -0.5f*howMuchWide*xIncr;
				float startY = 0.2f*yIncr;


				// move the label down a scooch if less than 3...

				// ref y for moving to each...
				Vector3 pos = challengeLabel.transform.localPosition;
				if (howManyAdvanced == 2) {
					pos.y = yIncr*-0.3f;
				}
				if (howManyAdvanced == 3) {
					pos.y = yIncr*0.4f;
				}
				challengeLabel.transform.localPosition = pos;


				// Base height of the first row. With three rows, the rows sit at 1.2, -0.4 and
				// -1.8 times yIncr, that is 144, -48 and -216.
				float refYForFirst = yIncr;
				if (howManyAdvanced == 1) {
					refYForFirst = 0;
				}
				if (howManyAdvanced == 2) { // move down a bit so more room for the label...
					refYForFirst = yIncr*0.7f;
				}
				if (howManyAdvanced == 3) { // move down a bit so more room for the label...
					refYForFirst = yIncr*1.2f;
				}


				// first 
				howMuchWide = numNeeded - 1;
				startX = -0.5f*howMuchWide*xIncr;
				for (int i = 0; i < numNeeded; i++) {
					arrayOut[i] = new Vector3(startX + i*xIncr, startY + refYForFirst, 0f);
					startY *= -1f;
				}
				if (howManyAdvanced == 2) {
					refYForFirst = yIncr*-1.3f;
				}
				if (howManyAdvanced == 3) {
					refYForFirst = yIncr*-0.4f;
				}
				// After a row's loop, startY already holds the next sign, so flipping it again
				// makes the next row begin with the same sign as the last orb above it.
				startY *= -1f;

				// second
				int howManyEnd = Mathf.Min(numNeeded+6, howMany);
				howMuchWide =  howManyEnd - numNeeded - 1;
				startX = -0.5f*howMuchWide*xIncr;
				for (int i = numNeeded; i < howManyEnd; i++) {
					arrayOut[i] = new Vector3(startX + (i-numNeeded)*xIncr, startY + refYForFirst, 0f);
					startY *= -1f;
				}



				if (howManyAdvanced == 3) {
					refYForFirst = yIncr*-1.8f;
				}
				startY *= -1f;

				// last
				howManyEnd = Mathf.Min(numNeeded+12, howMany);
				// The third row covers indices from numNeeded+6 up to twelve past numNeeded. Its
				// width subtracts 7, which is the 6 earlier slots plus one to count gaps rather
				// than orbs.
				howMuchWide =  howManyEnd - numNeeded - 7;
				startX = -0.5f*howMuchWide*xIncr;
				for (int i = numNeeded + 6; i < howManyEnd; i++) {
					arrayOut[i] = new Vector3(startX + (i-numNeeded-6)*xIncr, startY + refYForFirst, 0f);
					startY *= -1f;
				}
			}
		}
		
		return arrayOut;
	}
	
	void Start() {
	}
	
	void Update() {
	}
}
