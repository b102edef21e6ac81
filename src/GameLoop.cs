using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Builds, runs and ends a level. It joins the existing pieces: LevelDrawing builds the board,
/// PhysicsCalc steps it once per frame, and MenuControl owns progress and screens. A board that is
/// already built for (catNow, levelNow) on the same track is only re-armed (the retry path).
/// </summary>
public class GameLoop : MonoBehaviour {

	/// <summary>
	/// One lesson shown on arrival (full build) at a level of a track.
	/// </summary>
	[System.Serializable]
	public class LessonEntry {
		public bool isChallenge;
		public int cat;
		public int lev;
		public GameObject prefab;
	}

	// scene references
	public LevelDrawing ld;
	public AudioController ac;
	public MenuControl menuC;
	public Camera trackingCam;
	public MeterControl theMeter;
	public AttractorIssue theAttractor;
	public ArrowControl arrowControl;
	public TouchWalls tw;
	public STMparticles stmTrail;
	public ExplodingDeath explodingDeath;
	public GameObject SwitchAOnLayer;
	public GameObject SwitchAOffLayer;
	public BeamControl beams;			// may be null: no beam sweep
	public GameObject pathMarker;		// may be null: no steering marker
	public GameObject electronPrefab;	// carries ElectronMoving, tag "ElectronSpot"
	public List<LessonEntry> lessons = new List<LessonEntry>();
	public GameObject choicePrefab;		// LessonTime with isChoice and two ChallengeButtonResponse buttons

	// assets
	public Sprite spikeOn;
	public Sprite spikeMed;
	public Sprite spikeOff;
	public Texture lineMaterialDim;
	public Texture lineMaterialMuon;
	public Texture lineMaterialExcited;
	public Texture lineMaterialBright;

	// level identity and navigation
	public int catNow;
	public int levelNow;
	public int levelWas = -1;
	public int catWas = -1;
	public bool nextOn;
	public bool prevOn;

	// play state
	public bool playing;
	public bool winInProgress;
	public bool shouldCheckStarBlockers;
	public bool isDown;
	public Nucleus thePlayer;

	// tuning and input
	public int controlStyle;
	public int currentlyAdding;
	public float laserSetting;
	public float wandererPos;
	public float wandererSpeed = 0.5f;	// orbit phase, revolutions per second
	public int microwaveStrength = 3;	// Laser.strength of the microwave token

	// registries
	public List<Nucleus> nArray;
	public List<InfoSign> iArray;
	public List<Switches> sArray;
	public List<NanoSphere> sphereArray;
	public List<MovingBlock> blockArray;

	private List<GameObject> flyingElectrons = new List<GameObject>();
	private GameObject currentLesson;
	private bool boardBuilt;		// false after clearLevel: the next makeLevel builds in full
	private bool trackWas;			// LevelData.isChallenge of the built board
	private bool dying;


	/// <summary>
	/// Called once by MenuControl.init, maybe while this object is inactive, so no coroutines.
	/// ld.EnforceStart loads the level tables (it needs ld.gl and menuC set).
	/// </summary>
	public void EnforceStart () {
		nArray = new List<Nucleus>();
		iArray = new List<InfoSign>();
		sArray = new List<Switches>();
		sphereArray = new List<NanoSphere>();
		blockArray = new List<MovingBlock>();

		ld.gl = this;
		ld.EnforceStart();
		PhysicsCalc.setIt();

		playing = false;
		winInProgress = false;
		isDown = false;
		wandererPos = 0f;
		levelWas = -1;
		catWas = -1;
		boardBuilt = false;

		arrowControl.gameObject.SetActive(false);
		SwitchAOnLayer.SetActive(false);
		SwitchAOffLayer.SetActive(true);
	}

	/// <summary>
	/// Builds (catNow, levelNow), or re-arms it through ld.quickRedraw when that board is the one
	/// already built (death, restart, end of a lesson).
	/// </summary>
	public void makeLevel () {
		StopAllCoroutines();
		bool sameBoard = boardBuilt && levelNow == levelWas && catNow == catWas
			&& (catNow >= 100 || LevelData.isChallenge == trackWas);

		if (sameBoard) {
			ld.quickRedraw();
		}
		else {
			quickClear();
			nArray.Clear();
			iArray.Clear();
			sArray.Clear();
			// A lesson still up from the board left (next/prev, or the editor's next/prev, which
			// plays the edited level first) would otherwise stay on screen.
			if (currentLesson != null) Destroy(currentLesson);
			currentLesson = null;

			LevelSetup theLS = ld.lm.fetchLevelSetup(catNow, levelNow);
			if (theLS != null) {
				ld.lm.setLevelSetupMade(theLS);
			}
			// An own level being played is the editor's level too, so the level menu's Share shares it.
			if (catNow == 100) {
				menuC.editorScreen.setForCodes(ld.lm.getLevelMade(), ld.lm.getTitleMade(), ld.lm.getHintMade(),
					ld.lm.getAuthorMade(), levelNow, ld.lm.getSTMMade());
			}

			SwitchAOnLayer.SetActive(false);
			SwitchAOffLayer.SetActive(true);

			ld.makeLevel(catNow, levelNow);
			stmTrail.clearSystem();
			ld.drawLevel();

			levelWas = levelNow;
			catWas = catNow;
			trackWas = LevelData.isChallenge;
			boardBuilt = true;

			playing = true;
			shouldCheckStarBlockers = true;
			winInProgress = false;
		}

		setNextPrev();
		LevelMenuC theLMC = (catNow >= 100) ? menuC.lmcW : menuC.lmc;
		theLMC.showEditButtons(catNow == 100 || menuC.godMode, catNow >= 100);
		theLMC.justAppeared();
		menuC.theBFactory.gameObject.SetActive(true);
		menuC.sunbeamsGO.SetActive(false);

		if (!sameBoard) {
			showLesson();
		}
	}

	/// <summary>
	/// Variant A: the board is built under the lesson, and the lesson's closing makeLevel takes the
	/// retry path, which sets playing again.
	/// </summary>
	void showLesson () {
		for (int i = 0; i < lessons.Count; i++) {
			LessonEntry le = lessons[i];
			if (le.prefab == null || le.cat != catNow || le.lev != levelNow) continue;
			if (catNow < 100 && le.isChallenge != LevelData.isChallenge) continue;

			currentLesson = Instantiate(le.prefab) as GameObject;
			Instruction ins = currentLesson.GetComponent<Instruction>();
			if (ins != null) ins.gl = this;
			LessonTime lt = currentLesson.GetComponent<LessonTime>();
			if (lt != null) lt.gl = this;
			Lesson_Generic lg = currentLesson.GetComponent<Lesson_Generic>();
			if (lg != null) lg.gl = this;
			NormalCode nc = currentLesson.GetComponent<NormalCode>();
			if (nc != null) nc.gl = this;
			playing = false;
			return;
		}
	}

	void setNextPrev () {
		if (catNow == 100) {
			prevOn = levelNow > 0;
			nextOn = true;
		}
		else if (catNow == 200) {
			prevOn = levelNow > 0;
			nextOn = levelNow + 1 < ld.lm.howManyServerLevels();
		}
		else {
			int num = LevelMaker.levAndCatToNum(catNow, levelNow);
			prevOn = num > 1;
			int[] nx = LevelMaker.numToLevAndCat(num + 1);
			List<List<int>> played = menuC.grabPlayedList();
			nextOn = nx[0] != -1 && nx[0] < played.Count && nx[1] < played[nx[0]].Count && played[nx[0]][nx[1]] > 0;
		}
	}


	void Update () {
		wandererPos = (wandererPos + Time.deltaTime * wandererSpeed) % 1f;
		if (nArray == null) return;

		// The step runs while paused too: WalkingAround checks playing itself, and damping goes on.
		Nucleus[] quickNArray = nArray.ToArray();
		PhysicsCalc.fullForceCalc(quickNArray, this);
		PhysicsCalc.redrawTime(quickNArray);
		// A microwave runs out at the end of its period unless hit again.
		PhysicsCalc.microWasHit = false;

		if (shouldCheckStarBlockers) {
			shouldCheckStarBlockers = false;
			int h = 0, h2 = 0, o = 0, o2 = 0, ho = 0, h2o = 0, he = 0;
			for (int i = 0; i < nArray.Count; i++) {
				MoleculeType mt = nArray[i].myMoleculeType();
				if (mt == MoleculeType.H) h++;
				else if (mt == MoleculeType.H2) h2++;
				else if (mt == MoleculeType.O) o++;
				else if (mt == MoleculeType.O2) o2++;
				else if (mt == MoleculeType.HO) ho++;
				else if (mt == MoleculeType.H2O) h2o++;
				else if (mt == MoleculeType.He) he++;
			}
			ld.sbGroups.checkAgainst(h, h2, o, o2, ho, h2o, he);
		}

		for (int i = 0; i < sphereArray.Count; i++) {
			if (sphereArray[i] != null) sphereArray[i].setDistanceImage();
		}

		// Updated after the step, so WalkingAround still sees isDown in the release frame.
		if (Input.GetMouseButtonDown(0)) isDown = true;
		if (Input.GetMouseButtonUp(0)) isDown = false;
	}


	public void fireElectron (int spotX, int spotY, int dirX, int dirY, bool isMuon) {
		GameObject e = Instantiate(electronPrefab) as GameObject;
		// ElectronMoving places itself at 4/3 unit per tile, so its parent is the half-scale wire frame.
		e.transform.SetParent(ld.wt.transform, false);
		e.GetComponent<ElectronMoving>().setIt(spotX, spotY, dirX, dirY, this, isMuon);
		flyingElectrons.Add(e);
		ac.playElectronShot();
	}

	public void snatchElectron (GameObject e) {
		if (e == null) return;
		flyingElectrons.Remove(e);
		Destroy(e);
	}

	/// <summary>
	/// Strength codes: 1 violet (10 eV), 2 orange (2 eV), 15 blue (3.5 eV), -1 white (laserSetting),
	/// microwaveStrength the microwave; anything else counts as orange.
	/// </summary>
	public void fireLaser (int strength) {
		Nucleus[] quickNArray = nArray.ToArray();

		if (strength == microwaveStrength) {
			PhysicsCalc.microwaveHitOriginal();
			PhysicsCalc.microwaveOn = true;
			arrowControl.gameObject.SetActive(true);
			ac.playTokenGot();
			if (beams != null) beams.addM(true);
			for (int i = 0; i < quickNArray.Length; i++) {
				quickNArray[i].addEnergy(0.01f, false);
			}
			return;
		}

		float energy;
		if (strength == 1) {
			energy = 10f;
			ac.playViolet();
			if (beams != null) beams.addV(true);
		}
		else if (strength == 15) {
			energy = 3.5f;
			ac.playTokenGot();
			if (beams != null) beams.addB(true);
		}
		else if (strength == -1) {
			energy = laserSetting;
			ac.playTokenGot();
			if (beams != null) beams.addW(true, LaserSlider.EvToColor(laserSetting));
		}
		else {
			energy = 2f;
			ac.playOrange();
			if (beams != null) beams.addO(true);
		}

		// A close pair focuses the laser: only the atoms between its heads take it, through its trigger.
		bool focused = false;
		for (int i = 0; i < sphereArray.Count; i++) {
			if (sphereArray[i] != null && sphereArray[i].tryFiring(energy)) focused = true;
		}
		if (focused) return;
		for (int i = 0; i < quickNArray.Length; i++) {
			quickNArray[i].addEnergy(energy, false);
		}
	}

	public void fireLaserRepeat (int strength) {
		fireLaser(Constants.convertToStrength(strength, true));
	}

	/// <summary>
	/// The gates open only when every switch of the group is held at once.
	/// </summary>
	public void checkOnSwitch (int which) {
		for (int i = 0; i < sArray.Count; i++) {
			if (sArray[i].which == which && !sArray[i].isOn) return;
		}
		for (int i = 0; i < sArray.Count; i++) {
			if (sArray[i].which == which) sArray[i].nowPermOn();
		}
		SwitchAOnLayer.SetActive(true);
		SwitchAOffLayer.SetActive(false);
		ac.playSwitchFlippedAll();
	}

	/// <summary>
	/// Progress is reported at once; the won screen pops after a second so the burst shows.
	/// </summary>
	public void wonIt (Vector3 at, GameObject goal) {
		if (winInProgress) return;
		winInProgress = true;
		playing = false;
		ac.playWon();
		if (goal != null) goal.SetActive(false);
		bool allDone = menuC.beatLevel(catNow, levelNow);
		StartCoroutine(showWonSoon(allDone));
	}

	IEnumerator showWonSoon (bool allDone) {
		yield return new WaitForSeconds(1f);
		if (allDone) {
			menuC.showWinComplete();
		}
		else {
			menuC.showWonMenu(catNow, levelNow);
		}
	}

	public void deathAnimation (Vector3 at) {
		explodingDeath.popIt(at);
	}

	public void deathIt (Vector3 at) {
		if (!playing || dying) return;
		dying = true;
		playing = false;
		ac.playDied();
		deathAnimation(at);
		StartCoroutine(retrySoon());
	}

	IEnumerator retrySoon () {
		yield return new WaitForSeconds(1f);
		makeLevel();
	}

	public void removeNucleus (Nucleus n) {
		nArray.Remove(n);
		if (thePlayer == n) thePlayer = null;
	}

	public void showPath (Vector2 from, Vector2 to) {
		if (pathMarker == null) return;
		pathMarker.SetActive(true);
		pathMarker.transform.position = new Vector3(to.x, to.y, pathMarker.transform.position.z);
	}

	public void hidePath () {
		if (pathMarker != null && pathMarker.activeSelf) pathMarker.SetActive(false);
	}


	/// <summary>
	/// Drops what LevelDrawing does not know about before a redraw. sArray and iArray stay, since
	/// quickRedraw resets their members right after.
	/// </summary>
	public void quickClear () {
		for (int i = 0; i < flyingElectrons.Count; i++) {
			if (flyingElectrons[i] != null) Destroy(flyingElectrons[i]);
		}
		flyingElectrons.Clear();
		sphereArray.Clear();
		blockArray.Clear();

		winInProgress = false;
		dying = false;
		theAttractor.turnOff();
		PhysicsCalc.microwaveOn = false;
		PhysicsCalc.microWasHit = false;
		arrowControl.gameObject.SetActive(false);
		tw.deactivateAll();
		hidePath();
		isDown = false;
	}

	/// <summary>
	/// Leaving for a menu or the editor; also called when nothing is loaded. Orbit lines and sign
	/// labels live outside the board, so they are released here. The board objects are children of
	/// this object and are hidden with it.
	/// </summary>
	public void clearLevel () {
		playing = false;
		StopAllCoroutines();
		quickClear();
		for (int i = 0; i < nArray.Count; i++) {
			if (nArray[i] != null) nArray[i].destroyMe();
		}
		for (int i = 0; i < iArray.Count; i++) {
			if (iArray[i] != null) iArray[i].destroyMe();
		}
		nArray.Clear();
		iArray.Clear();
		sArray.Clear();
		if (currentLesson != null) Destroy(currentLesson);
		currentLesson = null;
		boardBuilt = false;
		gameObject.SetActive(false);
	}

	public void clearAllChildren (GameObject go) {
		foreach (Transform child in go.transform) {
			Destroy(child.gameObject);
		}
	}


	public void nextHit () {
		if (catNow == 100) {
			menuC.levelHit(100, levelNow + 1);
			return;
		}
		if (catNow == 200) {
			if (levelNow + 1 < ld.lm.howManyServerLevels()) {
				menuC.levelHit(200, levelNow + 1);
			}
			else {
				menuC.showMinFromLevel();
			}
			return;
		}
		int[] nx = LevelMaker.numToLevAndCat(LevelMaker.levAndCatToNum(catNow, levelNow) + 1);
		if (nx[0] == -1) {
			menuC.showMinFromLevel();
			return;
		}
		// Leaving a basic category whose challenge twin is open: the player picks the track.
		if (!LevelData.isChallenge && nx[0] != catNow && choicePrefab != null && nx[0] < topicNames.Length
			&& catNow < menuC.playedList_challenge.Count && menuC.playedList_challenge[catNow].Count > 0
			&& menuC.playedList_challenge[catNow][0] > 0) {
			showChoice(nx[0]);
			return;
		}
		menuC.levelHit(nx[0], nx[1]);
	}

	/// <summary>
	/// The basic list headers (FullListControl.cs:222) as ChallengeButtonResponse.setIt names them.
	/// </summary>
	static readonly string[] topicNames = { "atoms", "molecules", "lasers", "heat", "oxygen", "polar", "STMs" };

	/// <summary>
	/// Over the finished board: the easy button names the next basic category, the hard one this
	/// category's challenge version; easyHardChoiceMade goes on from there.
	/// </summary>
	void showChoice (int nextCat) {
		playing = false;
		menuC.wonMenu.SetActive(false);
		menuC.lmc.gameObject.SetActive(false);
		if (currentLesson != null) Destroy(currentLesson);
		currentLesson = Instantiate(choicePrefab) as GameObject;
		LessonTime lt = currentLesson.GetComponent<LessonTime>();
		lt.gl = this;
		lt.setChallengeButtons(topicNames[nextCat], topicNames[catNow]);
	}

	public void prevHit () {
		if (catNow >= 100) {
			if (levelNow > 0) menuC.levelHit(catNow, levelNow - 1);
			return;
		}
		int num = LevelMaker.levAndCatToNum(catNow, levelNow);
		if (num <= 1) return;
		int[] px = LevelMaker.numToLevAndCat(num - 1);
		menuC.levelHit(px[0], px[1]);
	}

	/// <summary>
	/// Easy carries on with the next basic category; hard plays the challenge version of this one.
	/// The choice screen destroys itself afterwards.
	/// </summary>
	public void easyHardChoiceMade (bool isEasy) {
		currentLesson = null;
		if (isEasy) {
			LevelData.isChallenge = false;
			if (catNow + 1 < LevelMaker.fetchNumberOfRounds(false)) {
				menuC.levelHit(catNow + 1, 0);
			}
			else {
				menuC.showMinFromLevel();
			}
		}
		else {
			LevelData.isChallenge = true;
			menuC.levelHit(catNow, 0);
		}
	}


	// No analytics host exists: both only log.
	public void sendAnalytics () {
		Debug.Log("analytics: left level " + (LevelData.isChallenge ? "challenge " : "basic ") + catNow + "/" + levelNow);
	}

	public void sendLearnMoreAnalytics () {
		Debug.Log("analytics: learn more " + (LevelData.isChallenge ? "challenge " : "basic ") + catNow + "/" + levelNow);
	}
}
