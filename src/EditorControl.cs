/*
 * Runs an in-game level editor on a 20-by-15 tile grid stored row-major in two 300-cell arrays:
 * one holds tile types, the other an on/off STM layer. A level is loaded through setAll or
 * setForCodes. A tool set through chooseMe is applied to a cell by hitMe. Each edit rewrites the
 * arrays and calls drawMap, which redraws only the changed tiles and rebuilds every wall segment.
 * Hints live in a list whose slot 0 is the level hint; later slots follow the 328 tiles in grid
 * order. showCode and loadHit move whole levels in and out as compressed strings.
 */
using System.Collections.Generic;
using UnityEngine;

public class EditorControl : MonoBehaviour {
	public LevelDrawing ld;
	public GameObject hoverTile;
	public ShareScreen ss;
	public LoadScreen ls;
	public GameObject theScrollView;

	public Transform pickerHolder;
	public GameObject highlight;
	public UILabel catLabel;

	public int currentLev;

	/// <summary>
	/// Wall segment objects currently on screen. The list is created lazily by clearWalls, so
	/// addWall relies on drawMap having called clearWalls first.
	/// </summary>
	List<GameObject> theWalls;
	/// <summary>
	/// Tile type per cell, indexed x + y * 20. After setMap it is always 300 long: shorter input is
	/// padded with 0 and longer input is cut.
	/// </summary>
	int[] mapAsSheStands;
	/// <summary>
	/// Parallel STM layer with the same indexing. hitMe only writes 0 or 1 here, and drawWithSprite
	/// shows the STM overlay only for 1.
	/// </summary>
	int[] stmAsSheStands;
	/// <summary>
	/// The 300 on-screen tiles, built by the first drawMap. Each tile remembers the values it last
	/// drew, so unchanged cells can be skipped.
	/// </summary>
	TileLabel[] allTheSprites;

	public GameObject tileHolder;

	public UIAtlas theAtlas;

	public UILabel titleLabel;
	public UIInput titleInput;
	public UILabel hintLabel;
	public UIInput hintInput;
	public UILabel authorLabel;
	public UIInput authorInput;
	public UILabel preHint;

	/// <summary>
	/// Currently selected tool type. -1 means none, so a click without Backspace or Delete held
	/// does nothing.
	/// </summary>
	int whatAdding = -1;
	float tileSizeIs;
	float upperLeftX;
	float upperLeftY;
	/// <summary>
	/// Raised while code writes into the input fields, so the change handlers return at once
	/// instead of writing the value back again.
	/// </summary>
	bool setPause = false;
	string titleAsSheStands;
	string authorAsSheStands;

	public UnlockedScreen invalidBar;

  public void labelsLoseControl(){
    titleInput.RemoveFocus ();
    hintInput.RemoveFocus ();
    authorInput.RemoveFocus ();
  }
	/// <summary>
	/// Serialises the level to a compressed string for the share screen. When the game's catNow is
	/// 100, edits first go through editsToLM and the editor's currentLev is written with the flag
	/// false. Otherwise the game's levelNow is written with the flag true.
	/// </summary>
	public void showCode(){

		ss.gameObject.SetActive (true);
		if (ld.gl.catNow == 100) {
			ld.gl.menuC.editsToLM ();
			string newS = ld.lm.writeLevelMade (currentLev, false);
			ss.showShare (LevelParsing.compressIt(newS), 0);
		} else {
			string newS = ld.lm.writeLevelMade (ld.gl.levelNow, true);
			ss.showShare (LevelParsing.compressIt(newS), 0);
		}
		theScrollView.SetActive (false);
    labelsLoseControl ();
	}
	/// <summary>
	/// Closes both the share and load screens, whichever was open, and brings the scroll view back.
	/// </summary>
	public void hideCode(){
		ss.gameObject.SetActive (false);
		ls.gameObject.SetActive (false);
		theScrollView.SetActive (true);
	}
	/// <summary>
	/// Accepts a level only if both the compressed and the decompressed text pass validation;
	/// otherwise the invalid bar is shown. Style 0 overwrites currentLev. Styles 1 and 3 store a
	/// user level at index howManyUserLevels, and only style 1 also calls hideCode. Style 2 stores
	/// a server level with a difficulty and leaves the screens alone. A valid string with any other
	/// style returns without storing or warning.
	/// </summary>
	public void loadHit(string newThing, int theStyle, int theDifficulty = 1, string theAuthor = ""){
		if (LevelParsing.checkValidityOfCompressedString (newThing)) {
			string decompressedVersion = LevelParsing.decompressIt (newThing);
			if (LevelParsing.checkValidityOfDecompressedString (decompressedVersion)) {
				if (theStyle == 0) {
					ld.lm.putLevelMadeText (currentLev, decompressedVersion, false, theAuthor);
					hideCode ();
					ld.gl.menuC.fromLoadScreen ();
				} else if (theStyle == 1) {
					currentLev = ld.lm.howManyUserLevels ();
					ld.lm.putLevelMadeText (currentLev, decompressedVersion, false, theAuthor);
					hideCode ();
					ld.gl.menuC.fromLoadScreen ();
				} else if (theStyle == 2) {
					currentLev = ld.lm.howManyServerLevels ();
					ld.lm.putLevelMadeText (currentLev, decompressedVersion, true, theAuthor);
					ld.lm.putLevelDifficulty (currentLev, theDifficulty);
				} else if (theStyle == 3) {
					currentLev = ld.lm.howManyUserLevels ();
					ld.lm.putLevelMadeText (currentLev, decompressedVersion, false, theAuthor);
					ld.gl.menuC.fromLoadScreen ();
				}
				return;
			}
		}
		invalidBar.showMe ();
	}
	int hintShown = -1;
	List<string> allHints;
	/// <summary>
	/// Puts hint slot which into the hint input and label. Asking for the slot already shown does
	/// nothing. An index past the end falls back to slot 0, so which 3 with three slots shows the
	/// level hint. Slot 0 is headed "Hint:" and any other slot "Sign" plus its number.
	/// </summary>
	public void showHint(int which){
		if (hintShown == which) {
			return;
		}
		if (which >= allHints.Count) {
			showHint (0);
			return;
		}
		hintShown = which;

		setPause = true;
		if (hintShown == 0) {
			preHint.text = "Hint:";
		} else {
			preHint.text = "Sign\n" + hintShown + ":";
		}
		string newStr = allHints [hintShown];
		hintInput.value = newStr;
		hintLabel.text = newStr;
		setPause = false;
	}
	/// <summary>
	/// Stores the title and mirrors it into both label and input. setPause keeps the echo from the
	/// input assignment from re-entering this handler.
	/// </summary>
	public void titleChanged(string newTitle){
		if (setPause) {
			return;
		}
		setPause = true;
		titleAsSheStands = newTitle;
		titleLabel.text = newTitle;
		titleInput.value = newTitle;
		setPause = false;
	}
	public void authorChanged(string newAuthor){
		if (setPause) {
			return;
		}
		Debug.Log ("author is " + newAuthor);
		setPause = true;
		authorAsSheStands = newAuthor;
		authorLabel.text = newAuthor;
		authorInput.value = newAuthor;
		setPause = false;
	}
	/// <summary>
	/// Stores the edit in the slot shown, with ';' and ':' turned into commas. The ';' matters
	/// because getHint joins slots with ';' and setAll splits on it, so a stray ';' would become an
	/// extra slot on reload. hintShown must already be a valid slot, which setAll ensures through
	/// showHint(0).
	/// </summary>
	public void hintChanged(string newHint){
		if (setPause) {
			return;
		}
		setPause = true;
		allHints[hintShown] = purgeTheHint(newHint);
		hintInput.value = purgeTheHintFinal (newHint);
		hintLabel.text = purgeTheHintFinal (newHint);
		setPause = false;
	}
	string purgeTheHint(string inputS){
		inputS = inputS.Replace (';', ',');
		inputS = inputS.Replace (':', ',');
		return inputS;
	}
	string purgeTheHintFinal(string inputS){
		inputS = inputS.Replace (';', ',');
		inputS = inputS.Replace (':', ',');
		return inputS;
	}
	/// <summary>
	/// Returns the live array rather than a copy, so changes a caller makes alter the editor's
	/// state without a redraw.
	/// </summary>
	public int[] getMap(){
		return mapAsSheStands;
	}
	public int[] getSTM(){
		return stmAsSheStands;
	}
	public string getTitle(){
		return titleAsSheStands;
	}
	/// <summary>
	/// Joins all slots with ';'. For example, ["easy", "", "go left"] gives "easy;;go left", which
	/// setAll splits back into the same three slots.
	/// </summary>
	public string getHint(){
		string sRet = string.Empty;
		for (int i = 0; i < allHints.Count; i++) {
			sRet += allHints [i];
			if (i < allHints.Count - 1) {
				sRet += ';';
			}
		}
			return sRet;
	}
	public string getAuthor(){
		return authorAsSheStands;
	}
	public void hoverMe(GameObject theGO){
		hoverTile.transform.position = theGO.transform.position;
		hoverTile.SetActive (true);
	}
	/// <summary>
	/// Hides the marker only if it still sits on this tile. If another tile's hoverMe has already
	/// moved it, the marker stays visible.
	/// </summary>
	public void unhoverMe(GameObject theGO){
		if (hoverTile.transform.position == theGO.transform.position) {
			hoverTile.SetActive (false);
		}
	}
	/// <summary>
	/// Builds 300 tiles at 40-unit spacing under tileHolder. The while loop splits i into column i2
	/// and row i3: i 45 gives column 5, row 2, at local position (-471 + 200, -351 + 80) = (-271,
	/// -271). Border cells (column 0 or 19, row 0 or 14) are deactivated. The starting STM value -1
	/// never matches a stored 0 or 1, so the first drawMap draws every tile.
	/// </summary>
	void createAllTheTiles(){
		tileSizeIs = 46;
		tileSizeIs = 40;
		upperLeftX = -471;
		upperLeftY = -351;
		allTheSprites = new TileLabel[300];
		for (int i = 0; i < allTheSprites.Length; i++) {
			GameObject theGO = (GameObject) Instantiate(Resources.Load("LevelEditor/EditorTile")) as GameObject;
			allTheSprites [i] = theGO.GetComponent<TileLabel> ();
			theGO.transform.parent = tileHolder.transform;
			int i2 = i;
			int i3 = 0;
			while (i2 >= 20) {
				i2 -= 20;
				i3++;
			}
			allTheSprites [i].whatAmINow = 1;
			allTheSprites [i].whatAmINowSTM = -1;
			allTheSprites [i].myX = i2;
			allTheSprites [i].myY = i3;
			allTheSprites [i].theEC = this;
			if (i2 == 0 || i2 == 19 || i3 == 0 || i3 == 14) {
				theGO.SetActive (false);
			}
			theGO.transform.localScale = new Vector3 (1, 1, 1);
			theGO.transform.localPosition = new Vector3 (upperLeftX + i2 * tileSizeIs, upperLeftY + i3 * tileSizeIs, theGO.transform.localPosition.z);
		}
	}
	/// <summary>
	/// Redraws only cells whose type or STM value differs from what the tile last drew, but always
	/// removes and rebuilds every wall. clearWalls must run before createTheWalls, or old segments
	/// pile up under the new ones.
	/// </summary>
	void drawMap(){
		if (allTheSprites == null) {
			createAllTheTiles ();
		}
		clearWalls ();
		for (int i = 0; i < allTheSprites.Length; i++) {
			if (allTheSprites [i].whatAmINow != mapAsSheStands [i] || allTheSprites [i].whatAmINowSTM != stmAsSheStands [i]) {
				allTheSprites [i].whatAmINow = mapAsSheStands [i];
				allTheSprites [i].whatAmINowSTM = stmAsSheStands [i];
				drawWithSprite (allTheSprites [i], mapAsSheStands [i], stmAsSheStands [i]);
			}
		}
		createTheWalls ();
	}
	/// <summary>
	/// Takes the sprite from spriteName, then overrides it for some types. Types 30–33 and 130–133
	/// each share one sprite and differ only by rotation, drawn at depth 14. Types 10–12 are drawn
	/// at depth 13. These overridden types are made pixel-perfect; every other sprite is 45 by 45
	/// at depth 10.
	/// </summary>
	void drawWithSprite(TileLabel theTile, int theImageI, int theImagesStm){
		float theRotat = 0;
		int theDepth = 10;
		theTile.myLabel.text = string.Empty;
		theTile.stmPart.SetActive (theImagesStm==1);
		string theS=string.Empty;
		theS=spriteName(theImageI);
		bool makePixPerf=false;
		if (theImageI == 30) {
			theS = "gunDown";
			theRotat = 90;
			theDepth = 14;
			makePixPerf = true;
		}
		if (theImageI == 31) {
			theS = "gunDown";
			theRotat = 180;
			theDepth = 14;
			makePixPerf = true;
		}
		if (theImageI == 32) {
			theS = "gunDown";
			theRotat = -90;
			theDepth = 14;
			makePixPerf = true;
		}
		if (theImageI == 33) {
			theS = "gunDown";
			theRotat = 0;
			theDepth = 14;
			makePixPerf = true;
		}
		if (theImageI == 130) {
			theS = "mGunDown";
			theRotat = 90;
			theDepth = 14;
			makePixPerf = true;
		}
		if (theImageI == 131) {
			theS = "mGunDown";
			theRotat = 180;
			theDepth = 14;
			makePixPerf = true;
		}
		if (theImageI == 132) {
			theS = "mGunDown";
			theRotat = -90;
			theDepth = 14;
			makePixPerf = true;
		}
		if (theImageI == 133) {
			theS = "mGunDown";
			theRotat = 0;
			theDepth = 14;
			makePixPerf = true;
		}
		if (theImageI == 10) {
			theS = "nanoSmall";
			theDepth = 13;
			makePixPerf = true;
		}
		if (theImageI == 11) {
			theS = "nanoMed";
			theDepth = 13;
			makePixPerf = true;
		}
		if (theImageI == 12) {
			theS = "nanoBig";
			theDepth = 13;
			makePixPerf = true;
		}

		UISpriteData disI = theAtlas.GetSprite (theS);
		// hideAll runs first, so the steps below may show the texture or sprite again for these
		// types.
		if (theImageI==-1||theImageI==-2||theImageI==1 || theImageI==100){
			theTile.hideAll ();
		}
		// These are exactly the types isWallType accepts; their cells show no texture and are
		// outlined by wall segments instead.
		if (theImageI==1 || theImageI==80 || theImageI==81 || theImageI==82 || theImageI==83 || theImageI==84 || theImageI==85 || theImageI==86 || theImageI==87 || theImageI==100)
			theTile.hideTexture ();
		else
			theTile.showTexture ();
		// The sprite appears only when the atlas holds that name and the type is not 1.
		if (disI != null && theImageI != 1){
			theTile.mySprite.spriteName = theS;
			if (makePixPerf) {
				theTile.mySprite.MakePixelPerfect ();
			} else {
				theTile.mySprite.width = 45;
				theTile.mySprite.height = 45;
			}
			theTile.showSprite ();
			theTile.mySprite.depth = theDepth;
			theTile.mySprite.gameObject.transform.localRotation = Quaternion.Euler(new Vector3(0,0,theRotat));
		}else
			theTile.hideSprite ();
	}
	/// <summary>
	/// Adds a segment on every edge where a wall type meets a non-wall type. The check against cell
	/// i2 + 1 uses rotation 0 and skips the last column and the top and bottom rows. The check
	/// against cell i2 + 20 uses rotation 90 and skips the last row and both side columns. These
	/// bounds keep i2 + 1 in the same row and i2 + 20 below 300. If either side is 100, the segment
	/// is gold. For example, type 1 at cell 21 beside 0 at cell 22 gives addWall(21, 0, false).
	/// </summary>
	void createTheWalls(){
		int i, j;
		for(int i2 = 0; i2 < mapAsSheStands.Length; i2++){
			i = i2 % 20;
			j = i2 / 20;
			if (i < 19 && j != 0 && j != 14 && isWallType(mapAsSheStands[i2]) != isWallType(mapAsSheStands[i2+1])){
				bool isGold = false;
				if (mapAsSheStands[i2] == 100||mapAsSheStands[i2 + 1] == 100) {
					isGold = true;
				}
				addWall (i2, 0, isGold);
			}
			if (j<14 && i != 0 && i != 19 && isWallType( mapAsSheStands[i2])!=isWallType(mapAsSheStands[i2+20])){
				bool isGold = false;
				if (mapAsSheStands[i2] == 100||mapAsSheStands[i2 + 20] == 100) {
					isGold = true;
				}
				addWall (i2, 90, isGold);
			}
		}
	}
	bool isWallType(int inputIs){
		if (inputIs == 1)
			return true;
		if (inputIs >= 80 && inputIs <= 87)
			return true;
		if (inputIs == 100)
			return true;
		return false;
	}
	/// <summary>
	/// Offsets the segment half a tile spacing (20 of 40) from the tile centre in the given
	/// direction, so it sits on the shared edge. Depth 11 puts it above plain tiles (10) and below
	/// the depth-13 and depth-14 sprites.
	/// </summary>
	public void addWall(int centerTile, int dirIs, bool goldIfy){
		GameObject tempGO = (GameObject) UnityEngine.Object.Instantiate(Resources.Load("LevelEditor/WallTest")) as GameObject;
		tempGO.transform.parent = tileHolder.transform;
		tempGO.transform.localRotation = Quaternion.Euler(new Vector3(0.0f, 0.0f, (float)dirIs));
		tempGO.transform.localScale = new Vector3(1f,1f, 1f);
		tempGO.GetComponent<UISprite> ().depth = 11;
		if (goldIfy) {
			tempGO.GetComponent<UISprite> ().color = Color.yellow;
		}
		float thisX = 0f;
		float thisY = 0f;
		GameObject parent = allTheSprites [centerTile].gameObject;
		thisX = parent.transform.localPosition.x;
		thisY = parent.transform.localPosition.y;
		float offX = 0f;
		float offY = 0f;
		if (dirIs == 0)
			offX = 20f;
		if (dirIs == 90)
			offY = 20f;
		if (dirIs == 180)
			offX = -20f;
		if (dirIs == 270)
			offY = -20f;
		tempGO.transform.localPosition = new Vector3(thisX+offX, thisY+offY, 0f);
		theWalls.Add (tempGO);
	}
	/// <summary>
	/// Creates the list on first use; otherwise destroys and forgets every segment.
	/// </summary>
	void clearWalls(){
		if (theWalls == null) {
			theWalls = new List<GameObject> ();
		} else {
			while (theWalls.Count > 0) {
				GameObject.Destroy (theWalls [0]);
				theWalls.RemoveAt (0);
			}
		}
	}
	/// <summary>
	/// Loads the same data and text as setAll but shows no hint and draws nothing, so hintShown and
	/// the tiles keep their old state.
	/// </summary>
	public void setForCodes (int[] currSetup, string currTitle, string currHint, string currAuthor, int whichLev, int[] stmSetup){
		setMap (currSetup);
		setSTM (stmSetup);
		setPause = true;
		allHints = new List<string>();
		titleAsSheStands = currTitle;
		authorAsSheStands = currAuthor;
		string[] strs = currHint.Split (';');
		for (int i = 0; i < strs.Length; i++) {
			allHints.Add (strs [i]);
		}
		currentLev = whichLev;
		titleLabel.text = currTitle;
		authorLabel.text = currAuthor;
		titleInput.value = currTitle;
		authorInput.value = currAuthor;
		setPause = false;
	}
	/// <summary>
	/// Pads or trims both layers to 300 cells and splits the hint on ';'. Split always yields at
	/// least one piece, so slot 0 exists. The text fields are then filled while setPause is raised,
	/// slot 0 is shown and the grid is redrawn.
	/// </summary>
	public void setAll(int[] currSetup, string currTitle, string currHint, string currAuthor, int whichLev, int[] stmSetup){
		setMap (currSetup);
		setSTM (stmSetup);
		setPause = true;
		allHints = new List<string>();
		string[] strs = currHint.Split (';');
		for (int i = 0; i < strs.Length; i++) {
			allHints.Add (strs [i]);
		}
		titleAsSheStands = currTitle;
		authorAsSheStands = currAuthor;
		currentLev = whichLev;
		titleLabel.text = currTitle;
		authorLabel.text = currAuthor;
		titleInput.value = currTitle;
		authorInput.value = currAuthor;
		// Cleared so that showHint(0) is not skipped when slot 0 was already showing for the
		// previous level.
		hintShown = -1;
		showHint (0);
		setPause = false;
		drawMap ();
	}
	/// <summary>
	/// Always allocates a fresh array, so arrays returned by earlier getMap calls stop tracking the
	/// editor.
	/// </summary>
	void setMap(int[] currSetup){
		mapAsSheStands = new int[300];
		for (int i = 0; i < mapAsSheStands.Length; i++) {
			if (i < currSetup.Length)
				mapAsSheStands [i] = currSetup [i];
			else
				mapAsSheStands [i] = 0;
		}
	}
	void setSTM(int[] currSetup){
		stmAsSheStands = new int[300];
		for (int i = 0; i < stmAsSheStands.Length; i++) {
			if (i < currSetup.Length)
				stmAsSheStands [i] = currSetup [i];
			else
				stmAsSheStands [i] = 0;
		}
	}
	/// <summary>
	/// Any tool other than 328 switches the hint display back to slot 0.
	/// </summary>
	public void chooseMe(int whichTo){
		whatAdding = whichTo;
		if (whatAdding != 328)
			showHint (0);
	}
	/// <summary>
	/// Applies the selected tool at cell myX + myY * 20. Holding Backspace or Delete erases: with
	/// tool 101 it clears the STM flag; otherwise it writes type 0, even when no tool is chosen.
	/// </summary>
	public void hitMe(int myX, int myY){
		int typeToGo = whatAdding;
		bool clearOut = Input.GetKey (KeyCode.Backspace) || Input.GetKey (KeyCode.Delete);
		if (typeToGo == -1 && !clearOut)
			return;
		if (typeToGo == 101) {
			if (clearOut) {
				stmAsSheStands [myX + myY * 20] = 0;
			} else {
				stmAsSheStands [myX + myY * 20] = 1;
			}
		} else {
			if (clearOut)
				typeToGo = 0;
			
			// Must run before the cell is written, because it reads the old type and ranks the
			// cell from the unchanged map.
			dealWithInfoSign (myX, myY, typeToGo);
			// Only one 2 may exist, so any earlier one is cleared before the new one is written.
			if (typeToGo == 2) {
				clearThis (2);
			}
			// Types 4, 5, 204 and 205 exclude one another, so at most one of the four remains on
			// the map.
			if (typeToGo == 4 || typeToGo == 5 || typeToGo == 204 || typeToGo == 205) {
				clearThis (4);
				clearThis (5);
				clearThis (204);
				clearThis (205);
			}
			mapAsSheStands [myX + myY * 20] = typeToGo;

		}
		drawMap ();
	}
	/// <summary>
	/// Keeps allHints aligned with the 328 tiles. Placing 328 on a cell without one inserts an
	/// empty slot at its rank and shows it. Replacing a 328 removes its slot. Clicking an existing
	/// 328 with 328 just shows its slot. With 328 tiles at cells 30 and 90, placing one at 50 gives
	/// rank 2, so the slot for 90 moves from 2 to 3.
	/// </summary>
	void dealWithInfoSign(int myX, int myY, int newVal){
		int tileNum = myX + myY * 20;
		int oldVal = mapAsSheStands [tileNum];
		if (oldVal == 328) {
			if (newVal == 328) {
				int rank = findHintRank (tileNum);
				showHint (rank);
			} else {
				int rank = findHintRank (tileNum);
				if (allHints.Count > rank) {
					allHints.RemoveAt (rank);
				}
				showHint (0);
			}
		} else {
			if (newVal == 328) {
				int rank = findHintRank (tileNum);
				allHints.Insert (rank, string.Empty);
				showHint (rank);
			} else {
				showHint (0);
			}
		}
	}
	/// <summary>
	/// Counts from 1 because slot 0 is the level hint. Only cells before the given one are counted,
	/// so that cell's own type has no effect.
	/// </summary>
	int findHintRank(int myTileNum){
		int nowAt = 1;
		for (int i = 0; i < myTileNum; i++) {
			if (mapAsSheStands [i] == 328) {
				nowAt++;
			}
		}
		return nowAt;
	}
	/// <summary>
	/// Sets every cell of the given type to 0 without touching hints or redrawing; hitMe redraws
	/// afterwards.
	/// </summary>
	public void clearThis(int whichToClear){
		for(int i=0; i<mapAsSheStands.Length; i++){
			if (mapAsSheStands [i] == whichToClear) {
				mapAsSheStands [i] = 0;
			}
		}
	}
	List<int[]> pickerList;
	void Start () {
		createPickerLists ();
		populateWithTilePickers (0);
	}
	/// <summary>
	/// Creates one array per picker page, in the order of the page names in
	/// populateWithTilePickers. A -1 entry makes no button but still takes a layout slot.
	/// </summary>
	void createPickerLists(){
		pickerList = new List<int[]> ();
		pickerList.Add (new int[]{eTileTypes.blankTile, eTileTypes.wallTile, eTileTypes.goalTile, eTileTypes.spikeTile, eTileTypes.hintTile, eTileTypes.proton_player,eTileTypes.hydrogen_player,  eTileTypes.proton, eTileTypes.hydrogen, eTileTypes.proton_static, eTileTypes.hydrogen_static, eTileTypes.buttonTile, eTileTypes.gateTile, eTileTypes.spikeTile_T0, eTileTypes.spikeTile_T1, eTileTypes.spikeTile_T2, eTileTypes.electronCoin, eTileTypes.hotTile, -1, eTileTypes.oxygen_pos_player,  eTileTypes.oxygen_player, eTileTypes.oxygen_pos, eTileTypes.oxygen, eTileTypes.oxygen_pos_static, eTileTypes.oxygen_static});
		pickerList.Add (new int[]{ eTileTypes.blankTile, eTileTypes.stmRight, eTileTypes.stmDown, eTileTypes.stmLeft, eTileTypes.stmUp, eTileTypes.stmRight_muon, eTileTypes.stmDown_muon, eTileTypes.stmLeft_muon, eTileTypes.stmUp_muon, eTileTypes.stm_quantum, eTileTypes.stm_lvl0, eTileTypes.stm_lvl1, eTileTypes.stm_lvl2, eTileTypes.stm_lvl3});
		pickerList.Add (new int[]{eTileTypes.blankTile, eTileTypes.violetToken, eTileTypes.orangeToken, eTileTypes.violetButton, eTileTypes.nano_small, eTileTypes.nano_med, eTileTypes.nano_large, eTileTypes.microwaveToken, eTileTypes.voToken, eTileTypes.ovToken});
		pickerList.Add (new int[]{ eTileTypes.blankTile, eTileTypes.filter_SR, eTileTypes.filter_SL, eTileTypes.filter_SD, eTileTypes.filter_SU, eTileTypes.filter_MR, eTileTypes.filter_ML, eTileTypes.filter_MD, eTileTypes.filter_MU });
		pickerList.Add (new int[]{ eTileTypes.blankTile, eTileTypes.sblocker_h, eTileTypes.sblocker_h2, eTileTypes.sblocker_o, eTileTypes.sblocker_o2, eTileTypes.sblocker_oh, eTileTypes.sblocker_h2o, eTileTypes.sblocker_he});
	}
	int catShown = 0;
	/// <summary>
	/// Wraps the page index both ways, so -1 becomes the last page and 5 becomes page 0. Buttons
	/// are laid out two to a row: x alternates between -45 and 45, and y drops by 90 after each
	/// right-hand slot. Entries 0, 1 and 2 land at (-45, 149), (45, 149) and (-45, 59).
	/// </summary>
	void populateWithTilePickers(int whichCat){
		clearPickerHolder ();
		if (whichCat >= pickerList.Count)
			whichCat = 0;
		if (whichCat < 0)
			whichCat = pickerList.Count - 1;
		catShown = whichCat;

		// Needs one name per entry of pickerList, or the lookup goes out of range.
		string[] strs = new string[]{ "Basic", "STMs", "Laser", "Filter", "Blocker"};
		catLabel.text = strs [whichCat];

		float rowStep = -90f;
		float xPlace = 0.5f * rowStep;
		float yPlace = 149f;

		float totalYShift = 0f;
		for (int i = 0; i < pickerList [whichCat].Length; i++) {
			if (pickerList [whichCat] [i] != -1) {
				GameObject theGO = (GameObject)Instantiate (Resources.Load ("LevelEditor/PickerButton")) as GameObject;
				TileButton tB = theGO.GetComponent<TileButton> ();

				tB.mySprite.spriteName = spriteName(pickerList[whichCat][i]);
				tB.whatAmINow = pickerList[whichCat][i];
				tB.theEC = this;

				theGO.transform.parent = pickerHolder;
				theGO.transform.localPosition = new Vector3 (xPlace + totalYShift, yPlace, 0);
				theGO.transform.localScale = Vector3.one;
			}
			if (xPlace > 0) {
				yPlace += rowStep;
			}
			xPlace = -xPlace;
		}
	}
	/// <summary>
	/// Also drops the selected tool, so a page change leaves nothing selected.
	/// </summary>
	void clearPickerHolder(){
		highlight.SetActive (false);
		whatAdding = -1;
		for (int i = pickerHolder.childCount - 1; i >= 0; i--) {
			GameObject.Destroy (pickerHolder.GetChild (i).gameObject);
		}
	}
	public void nextHit(){
		populateWithTilePickers (catShown + 1);
	}
	public void prevHit(){
		populateWithTilePickers (catShown - 1);
	}
	/// <summary>
	/// Maps a tile type to its atlas sprite name and returns an empty string for unlisted types.
	/// drawWithSprite supplies its own names for the rotated and sized types.
	/// </summary>
	string spriteName(int fromTile){
			if (fromTile == eTileTypes.blankTile)
				return "blankTile";
			if (fromTile == eTileTypes.wallTile)
				return "wallTile";
			if (fromTile == eTileTypes.goalTile)
				return "goalTile";
			if (fromTile == eTileTypes.spikeTile)
				return "spikeTile";
        if (fromTile == eTileTypes.spikeTile_T0)
            return "spikeTile_t0";
        if (fromTile == eTileTypes.spikeTile_T1)
				return "spikeTile_t1";
			if (fromTile == eTileTypes.spikeTile_T2)
				return "spikeTile_t2";
			if (fromTile == eTileTypes.buttonTile)
				return "buttonTile";
			if (fromTile == eTileTypes.gateTile)
				return "gateTile";
			if (fromTile == eTileTypes.hintTile)
				return "hintTile";
			if (fromTile == eTileTypes.electronCoin)
				return "electronTile";
			if (fromTile == eTileTypes.hotTile)
				return "hotTile";
			if (fromTile == eTileTypes.proton_player)
				return "proton_player";
			if (fromTile == eTileTypes.hydrogen_player)
				return "hydrogen_player";
			if (fromTile == eTileTypes.proton)
				return "proton";
			if (fromTile == eTileTypes.hydrogen)
				return "hydrogen";
			if (fromTile == eTileTypes.proton_static)
				return "proton_static";
			if (fromTile == eTileTypes.hydrogen_static)
				return "hydrogen_static";
			if (fromTile == eTileTypes.oxygen_pos_player)
				return "oxygen_pos_player";
			if (fromTile == eTileTypes.oxygen_player)
				return "oxygen_player";
			if (fromTile == eTileTypes.oxygen_pos)
				return "oxygen_pos";
			if (fromTile == eTileTypes.oxygen)
				return "oxygen";
			if (fromTile == eTileTypes.oxygen_pos_static)
				return "oxygen_pos_static";
			if (fromTile == eTileTypes.oxygen_static)
				return "oxygen_static";
			if (fromTile == eTileTypes.stmRight)
				return "stmRight";
			if (fromTile == eTileTypes.stmDown)
				return "stmDown";
			if (fromTile == eTileTypes.stmLeft)
				return "stmLeft";
			if (fromTile == eTileTypes.stmUp)
				return "stmUp";
			if (fromTile == eTileTypes.stmRight_muon)
				return "stmRight_muon";
			if (fromTile == eTileTypes.stmDown_muon)
				return "stmDown_muon";
			if (fromTile == eTileTypes.stmLeft_muon)
				return "stmLeft_muon";
			if (fromTile == eTileTypes.stmUp_muon)
				return "stmUp_muon";
			if (fromTile == eTileTypes.stm_quantum)
				return "stm_quantum";
			if (fromTile == eTileTypes.stm_lvl0)
				return "stm_lvl0";
			if (fromTile == eTileTypes.stm_lvl1)
				return "stm_lvl1";
			if (fromTile == eTileTypes.stm_lvl2)
				return "stm_lvl2";
			if (fromTile == eTileTypes.stm_lvl3)
				return "stm_lvl3";
			if (fromTile == eTileTypes.sblocker_h) {
				return "sblocker_h";
			}
			if (fromTile == eTileTypes.sblocker_h2) {
				return "sblocker_h2";
			}
			if (fromTile == eTileTypes.sblocker_o) {
				return "sblocker_o";
			}
			if (fromTile == eTileTypes.sblocker_o2) {
				return "sblocker_o2";
			}
			if (fromTile == eTileTypes.sblocker_oh) {
				return "sblocker_oh";
			}
			if (fromTile == eTileTypes.sblocker_h2o) {
				return "sblocker_h2o";
			}
			if (fromTile == eTileTypes.sblocker_he) {
				return "sblocker_he";
			}
			if (fromTile == eTileTypes.violetToken) {
				return "violetToken";
			}
			if (fromTile == eTileTypes.orangeToken) {
				return "orangeToken";
			}
			if (fromTile == eTileTypes.violetButton) {
				return "violetButton";
			}
			if (fromTile == eTileTypes.nano_small) {
				return "nano_small";
			}
			if (fromTile == eTileTypes.nano_med) {
				return "nano_med";
			}
			if (fromTile == eTileTypes.nano_large) {
				return "nano_large";
			}
			if (fromTile == eTileTypes.microwaveToken) {
				return "microwaveToken";
			}
			if (fromTile == eTileTypes.voToken) {
				return "voToken";
			}
			if (fromTile == eTileTypes.ovToken) {
				return "ovToken";
			}
			if (fromTile == eTileTypes.filter_SR) {
				return "filter_SR";
			}
			if (fromTile == eTileTypes.filter_SL) {
				return "filter_SL";
			}
			if (fromTile == eTileTypes.filter_SD) {
				return "filter_SD";
			}
			if (fromTile == eTileTypes.filter_SU) {
				return "filter_SU";
			}
			if (fromTile == eTileTypes.filter_MR) {
				return "filter_MR";
			}
			if (fromTile == eTileTypes.filter_ML) {
				return "filter_ML";
			}
			if (fromTile == eTileTypes.filter_MD) {
				return "filter_MD";
			}
			if (fromTile == eTileTypes.filter_MU) {
				return "filter_MU";
			}
			return string.Empty;
	}
}
