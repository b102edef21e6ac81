/*
 * Drives the game's menus and keeps the player's level progress. Progress lives in two grids of 16
 * categories, basic and challenge, holding a value of 0, 1 or 2 per level. makePlayList builds
 * them from PlayerPrefs at start, beatLevel writes a 2, checkUnlocking then raises 0s to 1 to open
 * further levels, and reSave writes both grids back. Screen switching goes through hideAll, which
 * activates at most the one object passed in, so callers turn the menu bar or play flag back on
 * after it. Playing, editing and the editor's next and previous buttons hand off to the GameLoop
 * and its level manager.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MenuControl : MonoBehaviour {

	public GameObject sunbeamsGO;
	
	public GameObject titleMenu;
	public GameObject aboutMenu;
	public GameObject winCompleteMenu;
	public GameObject maxMenu;
	public GameObject minMenu;
	public GameObject wonMenu;
	
	
	public ShareScreen shareScreen;
	public LoadScreen loadScreen;
	public EditorControl editorScreen;
	public RequestParameters rp;
	
	public BackFactory theBFactory;
	
	public QuestionScreen qs;
	
	public FullListControl flc;
	public OrbController maxController;
	public MinMaker minController;
	
	public GameLoop gl;
	
	/// <summary>
	/// Index of the last category page shown by showMin; showMinFromLevel treats -1 as a return to
	/// the title.
	/// </summary>
	public int lastMinShown = 0;

	public GameObject innerMenu;
	public GameObject wonScreenIs;
	public WonScreen wonDude;
	
	public GameObject menuBar;
	
	public bool godMode;
	public bool hasSTM;
	public bool demoMode;
		
	// demo addition
	public LevelMenuC lmc;
	public LevelMenuC lmcW;
	public GameObject popUpScreen;
	public UnlockedScreen unlockedScreen;
	public UnlockedScreen invalidScreen;
	public ServerControl sc;

	/// <summary>
	/// Indexed [category][level]. beatLevel writes 2, and safeSet raises only 0 to 1, so a value
	/// never drops during normal play.
	/// </summary>
	public List<List<int>> playedList_basic;
	public List<List<int>> playedList_challenge;
		
	/// <summary>
	/// PlayerPrefs keys. The V1 key is read only when the V2 key is absent, and reSave writes only
	/// the V2 and challenge keys.
	/// </summary>
	private string keyCheck = "ProgressIs3";
	private string keyCheck_v2 = "ProgressIs_withNewLevels";
	private string keyCheck_challenge = "ProgressIs_challenge";
	
	private bool fakeLevelExists = false;
	private string fakeLevelString;
	
	private int timerBetweenChecks = 0;

	public Camera nguiCam;
	public Camera mainCam;
	public Camera backgroundCam;
	
	public UISprite extraButton;
	public UIRoot theUIRoot;
	
	public bool isMobile;
	
	public bool challengeModeActivated = false;
	
	/// <summary>
	/// Replaces the whole grid with a new one, so a reference taken earlier from grabPlayedList
	/// keeps pointing at the old lists. Each of the 16 rows is sized by
	/// LevelMaker.fetchRoundLength, and every entry is filled with setTo.
	/// </summary>
	public void unpackIt(bool isChall, int setTo){
		List<List<int>> playedList = new List<List<int>>();
		
		for (int i = 0; i < 16; i ++){
			playedList.Add(new List<int>());
			int x = LevelMaker.fetchRoundLength(i, isChall);
			for (int j = 0; j < x; j ++){
				playedList[i].Add (setTo);
			}
		}
		if (isChall) playedList_challenge = playedList;
		else playedList_basic = playedList;
	}
	
	
	public void makePlayList(){
		string stringy = string.Empty;

		// Both grids must exist before loading, because the V1 reader also writes into the
		// challenge grid.
		unpackIt(false, 0);
		
		playedList_basic[0][0] = 1;
		
		unpackIt(true, 0);
		
		if (PlayerPrefs.HasKey(keyCheck_v2)){
			stringy = PlayerPrefs.GetString(keyCheck_v2);
			// Saved V2 data overwrites the defaults wherever it has digits, including the 1 just
			// placed at [0][0].
			unpackSaveString_V2(stringy, playedList_basic);
		}
		else if (PlayerPrefs.HasKey(keyCheck)){
			stringy = PlayerPrefs.GetString(keyCheck);
			
			unpackSaveString_V1(stringy);
		}
		
		if (PlayerPrefs.HasKey(keyCheck_challenge)){
			stringy = PlayerPrefs.GetString(keyCheck_challenge);
			
			unpackSaveString_V2(stringy, playedList_challenge);
		}
		// Unlocking runs after loading, so saved progress opens the levels that follow it.
		checkUnlocking();
	}
	
	/// <summary>
	/// Reads one digit per character, and int.Parse throws on any non-digit. Only the digit at
	/// index 18 is consulted here. If it is above 0, categories 0 to 2 become fully beaten and
	/// challenge category 8 is copied from digits 34 onward.
	/// </summary>
	public void unpackSaveString_V1(string whatS){
		int [] all = new int[whatS.Length];
		for (int i = 0; i < all.Length; i ++){
			all[i] = int.Parse(whatS[i].ToString ());
		}
		bool beatCC = false;
		if (all[18] > 0) beatCC = true;
		
		if (!beatCC) return;
		else {
			// they get 1-3 (4) and everything is beatable
			for (int i = 0; i < playedList_basic.Count; i ++){
				for (int j = 0; j < playedList_basic[i].Count; j ++){
					if (i <= 2){
						playedList_basic[i][j] = 2;
					}
				}
			}
		}
		
		int sp = 34;
		for (int i = 0; i < playedList_challenge[8].Count; i ++){
			playedList_challenge[8][i] = all[sp + i];
		}
	}
	
	
	
	/// <summary>
	/// Inverse of writeOutArray. Segments beyond the grid's rows and characters beyond a row's
	/// length are ignored. A character that fails TryParse stores 0, and a row with a short segment
	/// keeps its trailing values. The trailing empty segment after the last ';' changes nothing.
	/// </summary>
	public void unpackSaveString_V2(string whatS, List<List<int>> playedList){
		string [] thisLevel = whatS.Split(new char[1]{';'});
		
		for (int i = 0; i < thisLevel.Length; i ++){
			
			if (i < playedList.Count){
				for (int j = 0; j < thisLevel[i].Length; j ++){
					if (j < playedList[i].Count){
						int thisInt = 0;
						int.TryParse(thisLevel[i][j].ToString(), out thisInt);
						playedList[i][j] = thisInt;
					}
				}
			}
		}
	}
	
	public void reSave(){
		string output_basic = writeOutArray(playedList_basic);
		PlayerPrefs.SetString(keyCheck_v2, output_basic);
		
		string output_chall = writeOutArray(playedList_challenge);
		PlayerPrefs.SetString(keyCheck_challenge, output_chall);
	}
	
	/// <summary>
	/// Writes each row's digits back to back, followed by ';'. For example [[2,1],[0]] gives
	/// "21;0;". Values stay single digits only while they remain 0 to 2.
	/// </summary>
	private string writeOutArray(List<List<int>> theA){
		string outputString = string.Empty;

		for (int i = 0; i < theA.Count; i ++){
			for (int j = 0; j < theA[i].Count; j ++){
				outputString += string.Empty + theA[i][j];
			}
			outputString += ";";
		}
		
		return outputString;
	}
	
	public void clearHit() {
		popUpScreen.SetActive(true);
		gl.ac.playButton();
	}
	
	public void hidePopUp(){
		popUpScreen.SetActive(false);
		gl.ac.playButton();
	}
	

	/// <summary>
	/// Restores the same starting state that makePlayList builds with no save, then persists it at
	/// once.
	/// </summary>
	public void resetProgress(){
		gl.ac.playButton();
		unpackIt(false, 0);		
		playedList_basic[0][0] = 1;
		
		unpackIt(true, 0);
		
		checkUnlocking();
		
		reSave();
		hidePopUp();
	}
	
	public void unlockAll(){
		gl.ac.playButton();
		// Marks every level 1, then [0][0] as 2, so checkUnlocking opens the level after it and so
		// playHit goes to the full list instead of the first level.
		unpackIt (false, 1);
		unpackIt (true, 1);
		playedList_basic[0][0] = 2;
		
		checkUnlocking();
		reSave();
	}

	
	public void checkUnlocking(){
		
		// The first basic level is always opened.
		safeSet(0, 0, false);
		for (int i = 0; i < playedList_basic.Count; i ++){
			if (playedList_basic[i].Count > 0){
				// checking only the last level of a category
				int whereIsLastLev = LevelMaker.fetchRoundLength(i, false);
				bool catBeat = playedList_basic[i][whereIsLastLev - 1] == 2;
				
				if (catBeat){
					// Beating a basic category opens the next basic category's first level. The
					// lines below open the first level of specific challenge categories: 0, 1, 2,
					// 4 and 5 map to themselves, and 3 maps to 3, 6, 7 and 8.
					safeSet(i + 1, 0, false);
					if (i == 0) safeSet(0, 0, true);
					if (i == 1) safeSet(1, 0, true);
					if (i == 2) safeSet(2, 0, true);
					if (i == 3){
						safeSet(3, 0, true);
						safeSet(6, 0, true);
						safeSet(7, 0, true);
						safeSet(8, 0, true);
					}
					if (i == 4) safeSet(4, 0, true);
					if (i == 5) safeSet(5, 0, true);
				}
			}
		}
		
		// Scans each row backward to its last nonzero entry. If that entry is 2, the level after
		// it opens, and every level before it opens. For example [2,0,0] becomes [2,1,0], and
		// [2,0,1,0] becomes [2,1,1,0].
		for (int i = 0; i < playedList_basic.Count; i ++){
			bool isPastWin = false;
			for (int j = playedList_basic[i].Count - 1; j >= 0; j --){
				if (!isPastWin){
					int wha = playedList_basic[i][j];
					if (wha != 0) isPastWin = true;
					if (wha == 2){
						safeSet(i, j + 1, false);
					}
				}
				else {
					safeSet(i, j, false);
				}
			}
		}
		for (int i = 0; i < playedList_challenge.Count; i ++){
			bool isPastWin = false;
			for (int j = playedList_challenge[i].Count - 1; j >= 0; j --){
				if (!isPastWin){
					int wha = playedList_challenge[i][j];
					if (wha != 0) isPastWin = true;
					if (wha == 2){
						safeSet(i, j + 1, true);
					}
				}
				else {
					safeSet(i, j, true);
				}
			}
		}
		
		int lastNum = 0;
		// Across the whole basic grid in reading order, the first three entries below 2 are kept
		// open, which raises any 0 among them to 1. For example one row [2,2,0,0,0] becomes
		// [2,2,1,1,1]. lastNum ends as the number of the last beaten level in that order.
		int openThrees = 3;
		for (int i = 0; i < playedList_basic.Count; i ++){
			for (int j = 0; j < playedList_basic[i].Count; j ++){
				int whvs = playedList_basic[i][j];
				if (whvs == 2){
					lastNum = LevelMaker.levAndCatToNum(i, j, false);
				}
				if (openThrees > 0){
					if (whvs == 1){
						openThrees --;
					}
					else if (whvs == 0){
						openThrees --;
						playedList_basic[i][j] = 1;
					}
				}
			}
		}	
		int lastNum_chall = 0;
		for (int i = 0; i < playedList_challenge.Count; i ++){
			// Challenge rows get the same treatment but only two entries each, counted per row,
			// and only in rows whose first level is already open.
			int lookingForGreys = 2;
			if (playedList_challenge[i].Count > 0 && playedList_challenge[i][0] > 0){
				for (int j = 0; j < playedList_challenge[i].Count; j ++){
					int whs = playedList_challenge[i][j];
					if (whs == 2){
						lastNum_chall = LevelMaker.levAndCatToNum(i, j, true);
					}
					if (lookingForGreys > 0){
						if (whs == 1){
							lookingForGreys --;
						}
						else if (whs == 0){
							lookingForGreys --;
							playedList_challenge[i][j] = 1;
						}
					}
				}
			}
		}
		// Sets the full list's starting point to one past the last beaten level, but only while
		// the full list still holds -1.
		if (flc.prevBasicPlayed == -1) flc.prevBasicPlayed = lastNum + 1;
		if (flc.prevChallengePlayed == -1) flc.prevChallengePlayed = lastNum_chall + 1;
	}
	
	/// <summary>
	/// Out-of-range indices are ignored, which lets callers pass j + 1 or i + 1 past a row's end. A
	/// 1 or 2 is left untouched.
	/// </summary>
	private void safeSet(int whichCat, int whichLev, bool isChallenge){
		if (isChallenge) {
			if (whichCat < 0 || whichCat >= playedList_challenge.Count){
				return;
			}
			if (whichLev < 0 || whichLev >= playedList_challenge[whichCat].Count){
				return;
			}
			if (playedList_challenge[whichCat][whichLev] == 0){
				playedList_challenge[whichCat][whichLev] = 1;
			}
		}
		else {
			if (whichCat < 0 || whichCat >= playedList_basic.Count){
				return;
			}
			if (whichLev < 0 || whichLev >= playedList_basic[whichCat].Count){
				return;
			}
			if (playedList_basic[whichCat][whichLev] == 0){
				playedList_basic[whichCat][whichLev] = 1;
			}
		}
	}
	/// <summary>
	/// True only when every basic entry is 2, and also when the grid has no entries.
	/// </summary>
	private bool areAllWon(){
		for (int i = 0; i < playedList_basic.Count; i ++){
			for (int j = 0; j < playedList_basic[i].Count; j ++){
				if (playedList_basic[i][j] < 2){
					return false;
				}
			}
		}
		return true;
	}
	
	public bool beatLevel(int whichCat, int whichLev){
		
		// dealing with server levels
		if (whichCat == 200){
			// Category 200 is reported to the level manager first. Since no grid has that many
			// rows, the range check below then returns without saving.
			gl.ld.lm.beatThisServerLevel();
		}
		
		bool preWon = areAllWon();
		
		// The grid is chosen by the global challenge flag, not by an argument.
		if (LevelData.isChallenge){
			if (whichCat < 0 || whichCat >= playedList_challenge.Count || whichLev < 0 || whichLev >= playedList_challenge[whichCat].Count){
				return false;
			}
			playedList_challenge[whichCat][whichLev] = 2;
		}
		else {
			if (whichCat < 0 || whichCat >= playedList_basic.Count || whichLev < 0 || whichLev >= playedList_basic[whichCat].Count){
				return false;
			}
			playedList_basic[whichCat][whichLev] = 2;
		}
		
		
			// Saving follows unlocking, so newly opened levels are stored as well.
			checkUnlocking();
			reSave();
			
		return false;
	}
	
	public void goToLink(string linkString){
		Application.OpenURL(linkString);
	}
	
	public void moreInfoPressed(){
		goToLink ("http://www.partner-lab.example/games/bondbreaker_lessons");
	}
	
	public void ralrenorPressed(){
		
		if (popUpScreen.activeSelf){
			popUpScreen.SetActive(false);
			unlockedScreen.showMe();
			unlockAll();
			return;
		}
		
		if (godMode) {
			unlockAll();
			return;
		}
		goToLink ("http://www.studio.example");		
	}
	public void melvodorPressed(){
		// god mode make (reset)
		if (godMode){
			resetProgress();
		}
		
		// default, link to website
		else goToLink ("http://www.partner-lab.example");
	}
	public void melvodorAtPressed(){
		// god mode wonall
		if (godMode){
			unlockAll ();
		}
		// default, link to bondbreaker page
		else goToLink ("http://www.partner-lab.example/games/bondbreaker");
	}
	
	public void learnMoreSpecific(){
		
		gl.sendLearnMoreAnalytics();
		
		// Appends the current category and level, so category 3, level 5 gives "#3n5".
		string showThis = "http://www.partner-lab.example/games/bondbreaker_lessons#";
		
		showThis += gl.catNow + "n";
		showThis += gl.levelNow + string.Empty;
		
		goToLink(showThis);
	}
	
	
	
	public void tryToLoadFromURL(){
		if (!doesTry()) {
			Debug.Log ("bonus level doesn't exist");
			return;
		}
		if (!isValid()) {
			Debug.Log ("bonus level isn't valid");
			return;
		}
		StartCoroutine(tryToLoadFromURL_wait());
	}
	
	/// <summary>
	/// Waits 0.2 s before centering the full list on page 2. A level from the "lvl" parameter that
	/// the level manager already holds plays as user category 100 at its index. Any other level
	/// opens in the editor.
	/// </summary>
	IEnumerator tryToLoadFromURL_wait(){
		yield return new WaitForSeconds (0.2f);
		flc.tpc.instantCenterGO(2);
		string thisLevel = RequestParameters.GetValue("lvl");
		int doIExist = gl.ld.lm.doIContainLevel(thisLevel);
		if (doIExist >= 0){
			levelHit(100, doIExist);
		}
		else {
			editorScreen.loadHit(thisLevel, 3, 1, string.Empty);
		}
	}
	
	private bool doesTry(){
		return false;
	}
		
	private bool isValid(){
		string levelToTest = RequestParameters.GetValue("lvl");
		if (!isStringValid(levelToTest)){
			return false;
		}
		
		return true;
	}
	
	public void tryToLoadFake(){
		checkForFakeLevel();
		if (!fakeLevelExists) {
			return;
		}
		else {
			editorScreen.loadHit(fakeLevelString, 1, 1, string.Empty);
		}
	}
	
	/// <summary>
	/// Both the compressed form and its decompressed form must pass their checks.
	/// </summary>
	private bool isStringValid(string levelCodeC){
		if (!LevelParsing.checkValidityOfCompressedString(levelCodeC)){
			return false;
		}
		else if (!LevelParsing.checkValidityOfDecompressedString(
			LevelParsing.decompressIt(levelCodeC))){
			return false;
		}
		return true;	
	}
	
	private void checkForFakeLevel(){
		fakeLevelExists = false;
	}
	

	private bool detectPiracy(){
		
		// doesn't make sense here because you're the pirate
		if (!UnityEngine.Application.isWebPlayer) return false;

		return false;
	}
	
	
	void Start () {
		if (detectPiracy()){
			Application.ExternalEval ("document.location='www.studio.example';");
		}

		// runInBackground is set before init, so the game keeps running when the window loses
		// focus.
		Application.runInBackground = true;
		init();
	}
	
	void init(){
		recheckAspectRatio();
		// The GameLoop is started before the grids are built, and the title is shown only after
		// that.
		gl.EnforceStart();
		makePlayList();
		
		// fakeMuted is set around showTitle, so the playButton call inside it runs with the flag
		// on.
		gl.ac.fakeMuted = true;
		showTitle();
		gl.ac.fakeMuted = false;
		
		timerBetweenChecks = 10;
		
		qs.gameObject.SetActive(false);
		flc.tpc.enforceStart();
		
		challengeModeActivated = false;
		
		rp.setIt();
	}
	
	void recheckAspectRatio(){
		
		float aspect = gl.trackingCam.aspect;
		isMobile = false;
		
		// Aspect ratios wider than 1.4 count as mobile. For example 16:9 ≈ 1.78 does, and 4:3 ≈
		// 1.33 does not.
		if (aspect > 1.4f){
			isMobile = true;
			//standard aspect ratio = 1.333
		}
		
	}
	

	
	public List<List<int>> grabPlayedList(){
		if (LevelData.isChallenge) return playedList_challenge;
		return playedList_basic;
	}
	
	public void serverOpen(bool really){
		if (!really){
			// not in this server we're not
		}
	}
	
	public void serverLevelsHit(){
		sc.gameObject.SetActive(true);
		sc.EnforceStart();
	}
	
	
	void Update () {
		
		
		if (godMode && Input.GetKeyDown(KeyCode.Q)){
			// God-mode screenshot, named with the UTC time, at supersize factor 1.
			Application.CaptureScreenshot("ScreenShot_" + System.DateTime.UtcNow.ToLongTimeString() + ".png", 1);
		}
	}
	
	public void levelHit(int categoryIs, int levelIs){
		
		// Category 100 up to 199 is user levels. Asking for the index one past the last user level
		// first appends a blank one.
		if (categoryIs >= 100 && categoryIs < 200 && levelIs == gl.ld.lm.howManyUserLevels()){
			gl.ld.lm.addBlank();
		}
		
		hideAll(null);
		menuBar.SetActive(false);
		gl.ac.playButton();
		// This follows hideAll, which clears the playing flag.
		theBFactory.playing = true;
		gl.gameObject.SetActive(true);
		innerMenu.SetActive(false);
		lmc.gameObject.SetActive(false);
		lmcW.gameObject.SetActive(false);
		
		gl.explodingDeath.clearIt();
		
		// The level and category are set before makeLevel, which builds from them.
		gl.levelNow = levelIs;
		gl.catNow = categoryIs;
		
		
		gl.makeLevel();
	}
	
	public void playHit(){
		
		// Until the very first level is beaten, Play goes straight into it in basic mode instead
		// of the full list.
		if (playedList_basic[0][0] < 2){
			LevelData.isChallenge = false;
			levelHit(0, 0);
			return;
		}
		showMax();
		flc.tpc.instantCenterGO(0);
	}
	
	public void showMax(){
		gl.ac.playButton();
		gl.clearLevel();
		hideAll(flc.gameObject);
		menuBar.SetActive(true);
	}
	
	public void showMinFromLevel(){
		gl.sendAnalytics();
		gl.ac.playButton();
		gl.clearLevel();
		gl.levelWas = -1;
		gl.catWas = -1;
		hideAll(minMenu);
		if (lastMinShown == -1){
			showTitle();
			return;
		}
		// Each branch ends in showMax; only lastMinShown of -1 leads to the title instead.
		if (gl.catNow >= 100 && gl.catNow < 200){
			showMax();
		}
		else if (gl.catNow >= 200){
			showMax();
		}
		else {
			showMax ();
		}
		menuBar.SetActive(true);
	}
	
	
	public void showMin(int which){ 
		// shows the main menu page (and highlights that many books)
		lastMinShown = which;
		gl.levelWas = -1;
		gl.ac.playButton();
		
		// Category 8 and categories whose first level is beaten show the round page. Any other
		// category starts its first level directly.
		if (which != 8 && playedList_basic[which][0] != 2){
			levelHit(which, 0);
		}
		else {
				
		hideAll(minMenu);
		
		
		List <int> catSetter = playedList_basic[which];
		minController.showRound(which, catSetter);
		
		menuBar.SetActive(true);
		}
	}
	
	
	public void showMinEditorFirst(){
		showMinEditor(0);
	}
	
	public void showMinEditor(int which){
		showMax();
		flc.tpc.instantCenterGO(2);
	}
	
	public void clickServerButton(){
		showMax();
		flc.tpc.instantCenterGO(3);
	}
	
	public void showMinServerFirst(){
		showMinServer(0);
	}
	
	public void showMinServer(int which){		
		showMax();
		sc.gameObject.SetActive(false);
		flc.makeAllLevelsMade(true);
	}
		
	public void showTitleFromLevel(){
		gl.clearLevel();
		gl.levelWas = -1;
		
		gl.ac.playButton();
		hideAll(titleMenu);
	}
	

	public void showTitle(){ 
		gl.ac.playButton();
		hideAll(titleMenu);
		
	}
	
	/// <summary>
	/// Activates only the object equal to shownGO; null hides all of them. It also stops play and
	/// hides the menu bar, so callers that want the bar re-enable it afterward.
	/// </summary>
	public void hideAll(GameObject shownGO){
		titleMenu.SetActive(titleMenu == shownGO);
		aboutMenu.SetActive(aboutMenu == shownGO);
		winCompleteMenu.SetActive(winCompleteMenu == shownGO);
		innerMenu.SetActive(innerMenu == shownGO);
		
		maxMenu.SetActive(maxMenu == shownGO);
		minMenu.SetActive(minMenu == shownGO);
		lmc.gameObject.SetActive(lmc.gameObject == shownGO);
		lmcW.gameObject.SetActive(lmcW.gameObject == shownGO);
		
		wonMenu.SetActive(wonMenu == shownGO);
		
		flc.gameObject.SetActive(shownGO == flc.gameObject);
		
		theBFactory.playing = false;
		
		popUpScreen.SetActive(popUpScreen == shownGO);
		
		menuBar.SetActive(false);
		
		editorScreen.gameObject.SetActive(editorScreen.gameObject == shownGO);
		shareScreen.gameObject.SetActive(shareScreen.gameObject == shownGO);
		loadScreen.gameObject.SetActive(loadScreen.gameObject == shownGO);
		sc.gameObject.SetActive(sc.gameObject == shownGO);
	}
	
	public void showAbout(){
		gl.ac.playButton();
		hideAll(aboutMenu);
		menuBar.SetActive(true);
	}
	
	public void showWinComplete(){
		gl.ac.playButton();
		gl.clearLevel();
		gl.levelWas = -1;
		hideAll(winCompleteMenu);
	}
	
	/// <summary>
	/// Overlays the won menu without calling hideAll, so the current screen stays active beneath
	/// it.
	/// </summary>
	public void showWonMenu(int catIs, int levIs){
		wonMenu.SetActive(true);
		lmc.gameObject.SetActive(false);
		lmcW.gameObject.SetActive(false);
		wonDude.popIt(catIs, levIs);
	}
	
	/// <summary>
	/// Edits are committed and the level rebuilt before moving on. If the move ended on the
	/// category page, the editor is not reopened.
	/// </summary>
	public void nextHitInEdit(){
		fromEditScreen();
		gl.nextHit();
		if (minMenu.activeSelf) return;
		toEditScreen();
	}
	
	public void prevHitInEdit(){
		fromEditScreen();
		gl.prevHit();
		if (minMenu.activeSelf) return;
		toEditScreen();
	}
	
	public void toEditScreenOfficial(){
		// show screen
		hideAll(editorScreen.gameObject);
		
		// Loads the catalog entry at the current category and level. toEditScreen below loads the
		// level manager's made-level buffer instead.
		editorScreen.setAll(gl.ld.lm.fetchLevel(gl.catNow, gl.levelNow),
			gl.ld.lm.fetchTitle(gl.catNow, gl.levelNow),
			gl.ld.lm.fetchHint(gl.catNow, gl.levelNow, -1),
			gl.ld.lm.fetchAuthor(gl.catNow, gl.levelNow),
			gl.levelNow,
			gl.ld.lm.fetchSTM(gl.catNow, gl.levelNow));
		
		gl.clearLevel();
		gl.levelWas = -1;
		
		menuBar.SetActive(false);
	}
	
	public void toEditScreen(){
		// show screen
		hideAll(editorScreen.gameObject);
		
		editorScreen.setAll(gl.ld.lm.getLevelMade(),
			gl.ld.lm.getTitleMade(),
			gl.ld.lm.getHintMade(),
			gl.ld.lm.getAuthorMade(),
			gl.levelNow,
			gl.ld.lm.getLevelSetupMade().levelTilesSTM);
		
		gl.clearLevel();
		gl.levelWas = -1;
		
		menuBar.SetActive(false);
	}
	
	/// <summary>
	/// Order matters: labels release input, edits reach the level manager, then the level is
	/// rebuilt from editorScreen.currentLev.
	/// </summary>
	private void fromEditScreen(){
		// give control back to the screen
		editorScreen.labelsLoseControl();
		
		// send changes to LM (if needed)
		editsToLM();
		
		// make a new level with the given moves
		levelHit (gl.catNow, editorScreen.currentLev);
	}
	
	public void fromLoadScreen(){
		levelHit(100, editorScreen.currentLev);
	}
	
	public void editsToLM(){
		// Only user levels (category 100) are written back. The fields are stored into the
		// made-level buffer, rewritten at the editor's current index, then saved.
		if (gl.catNow != 100) return;
		gl.ld.lm.setLevelMade(editorScreen.getMap());
		gl.ld.lm.setSTMMade(editorScreen.getSTM());
		
		gl.ld.lm.setTitleMade(editorScreen.getTitle());
		gl.ld.lm.setHintMade(editorScreen.getHint());
		gl.ld.lm.setAuthorMade(editorScreen.getAuthor());
		gl.ld.lm.rewriteMadeLevel(editorScreen.currentLev);
		gl.ld.lm.saveWhatsMade();
		
	}
	
	
	
}
