/*
 * Builds and rebuilds the on-screen board for a 20-by-15 grid of integer tile codes, stored row by
 * row so cell i sits at column i % 20 and row i / 20. EnforceStart creates the helpers and the
 * 300-slot object arrays, and makeLevel or makeFakeLevel then fills currentInfo; makeLevel also
 * fills the STM layer currentInfoSTM. drawLevel instantiates one prefab per tile code, places wall
 * edges and floor, hands the collected button, filter and blocker positions to the tracers, and
 * frames the camera on the box of cells without wall sides. quickRedraw restores a level in place
 * by redrawing only the codes tileNeedsReset selects and resetting the objects it keeps. Each
 * onScreen array slot holds the object drawn for the same cell, and redrawing a cell destroys that
 * object first.
 */
using UnityEngine;
using System.Collections.Generic;


public class LevelDrawing : MonoBehaviour {

	/// <summary>
	/// Level source created in EnforceStart; makeLevel reads both tile layers from it, and
	/// drawIndividualSpot fetches sign hints from it using m_cat and m_lev.
	/// </summary>
	public LevelMaker lm;
	/// <summary>
	/// Collects STM track cells through addSTMChaserTile; drawLevel calls figureItOut only after
	/// every cell has been added.
	/// </summary>
	public AllTheSTMs atSTMs;
	public WireTracer wt;
	public SpectrometerTracer st;
	/// <summary>
	/// Emptied and refilled by drawLevel and reset in quickRedraw, where gun objects are kept
	/// because tileNeedsReset excludes their codes (30–41 and 130–141).
	/// </summary>
	public List<ElectronGun> allTheGuns;
	public List<SpikeT> allTheSpikes;
	public StarBlockerGroups sbGroups;
	public List<StarBlocker> starBlockerList;
	/// <summary>
	/// Set when a code-2 tile is drawn and cleared at the start of drawLevel and quickRedraw;
	/// anyBlockersLeft counts it as an outstanding blocker.
	/// </summary>
	public bool hasStar;

	public List<STMChaser> theSTMChasers;
	
	public Sprite stm_0_off;
	public Sprite stm_0_on;
	public Sprite stm_1_off;
	public Sprite stm_1_on;
	public Sprite stm_2_off;
	public Sprite stm_2_on;
	public Sprite stm_3_off;
	public Sprite stm_3_on;

	public int m_cat;
	public int m_lev;
	
	/// <summary>
	/// Main-layer tile codes, 300 entries, indexed row by row.
	/// </summary>
	public int[] currentInfo;
	/// <summary>
	/// Second layer read by drawIndividualSpotSTM and drawIndividualFloor; a nonzero entry marks an
	/// STM track cell.
	/// </summary>
	public int[] currentInfoSTM;
	
	public GameLoop gl;
	
	/// <summary>
	/// Objects currently drawn per cell for tiles, wall-edge pieces, floor and STM track; the index
	/// matches currentInfo, so a redraw can destroy the old object first.
	/// </summary>
	private GameObject[] onScreen;
	private GameObject[] onScreenWall;
	private GameObject[] onScreenFloor;
	private GameObject[] onScreenSTM;
	/// <summary>
	/// Tints set by setChallengeImages and read when wall edges and floor tiles are created, so
	/// they must be set before those passes run.
	/// </summary>
	private Color wallColor = Color.white;
	private Color floorColor = Color.white;
	public GameObject sideTiles;
	
	/// <summary>
	/// Grid positions of button tiles in draw order; a switch stores the index of the last entry
	/// added here, and the whole list goes to the wire tracer.
	/// </summary>
	private List<Vector2> buttonSpots;
	/// <summary>
	/// One entry per filter: column, row, 1 for a single or 2 for a multiple filter, then a
	/// direction code of 0 for right, 1 for down, 2 for left and 3 for up.
	/// </summary>
	private List<Vector4> filterSpots;
	
	
	public Texture2D floorTexture;
	public bool hasWhiteLaser;
	public bool hasMovingSTM;
	
	/// <summary>
	/// Set when a token of the matching kind is drawn; reset only in drawLevel, so quickRedraw
	/// keeps the earlier values.
	/// </summary>
	public bool oPresent;
	public bool uvPresent;
	public bool stmPresent;

	/// <summary>
	/// Bounding box, in grid units, of cells without wall sides. drawLevel starts it inverted (min
	/// 20, max 0), so the first such cell sets both ends, and the camera is framed on it.
	/// </summary>
	private int minTileX;
	private int maxTileX;
	private int minTileY;
	private int maxTileY;

	/// <summary>
	/// Must run before makeLevel and drawLevel, since both use lm, atSTMs and the object arrays
	/// created here. Each array has 300 slots, one per cell of the 20-by-15 grid.
	/// </summary>
	public void EnforceStart () {
		lm = (LevelMaker) ScriptableObject.CreateInstance ("LevelMaker");
		lm.setLevels (gl);
		sbGroups = ScriptableObject.CreateInstance <StarBlockerGroups>();
		sbGroups.clearIt();
		sbGroups.ld = this;
		
		atSTMs = (AllTheSTMs) ScriptableObject.CreateInstance ("AllTheSTMs");
		atSTMs.setExistence (this);
		
		onScreen = new GameObject[300];
		onScreenWall = new GameObject[300];
		onScreenFloor = new GameObject[300];

		onScreenSTM = new GameObject[300];
	}
	
	/// <summary>
	/// Builds currentInfo from a text code. Only the part after the last colon is used, split on
	/// commas, and entry k fills cell k. Border cells (column 0 or 19, row 0 or 14) are forced to
	/// code 1 whatever the text says. Cells beyond the list, or whose entry does not parse, get 0
	/// because TryParse writes 0 on failure. Example: in "x:0,0,5,7" every entry lands on row 0 and
	/// becomes 1, and cell 21 has no entry, so it gets 0. currentInfoSTM is left untouched.
	/// </summary>
	public void makeFakeLevel (string levelCode) {
		string[] splitLevelCode = levelCode.Split (':');
		string realLevelCode = splitLevelCode [splitLevelCode.Length-1];
		string[] levelStrings = realLevelCode.Split (',');
		
		currentInfo = new int[300];
		int curX = 0;
		int curY = 0;
		// Column and row advance together with i, wrapping to the next row after column 19.
		for (int i=0; i<currentInfo.Length; i++) {
			int curTileType = 0;
			if ((curX==0) || (curX==19) || (curY==0) || (curY==14)) {
				curTileType = 1;
			} else if (i < levelStrings.Length) {
				int.TryParse (levelStrings[i], out curTileType);
			}
			
			currentInfo[i] = curTileType;
			
			curX++;
			if (curX == 20) {
				curX = 0;
				curY++;
			}
		}
	}
	
	/// <summary>
	/// Loads both layers for a category and level; m_cat and m_lev are kept for later hint lookups.
	/// </summary>
	public void makeLevel (int whichCat, int whichLev) {
		m_cat = whichCat;
		m_lev = whichLev;
		currentInfo = lm.fetchLevel (m_cat, m_lev);
		currentInfoSTM = lm.fetchSTM (m_cat, m_lev);
	}
	
	/// <summary>
	/// True only for codes 1 and 52.
	/// </summary>
	private bool isRaised (int typeIs){
		if ((typeIs==1) || (typeIs == 52)) {
			return true;
		} else {
			return false;
		}
	}

	/// <summary>
	/// Used by quickRedraw. Returns false for the codes in noTiles and for the gun ranges 30–41 and
	/// 130–141, whose objects stay on screen and are reset instead. Returns true for every other
	/// code, and that cell is drawn again. Empty cells (0) and code 1 return false, so quickRedraw
	/// leaves them alone.
	/// </summary>
	private bool tileNeedsReset (int myI) {
		//Return true if shouldn't be wiped out
		int typeIs = currentInfo[myI];
		int[] noTiles = {0, 1, 3, 328, 51, 52, 70, 71, 72, 80, 81, 82, 83, 84, 85, 86, 87, 100, 190, 191, 192, 193, 300, 301, 302, 303, 304, 305, 306, 307, 308, 309, 310, 311, 312, 313, 314, 315, 316, 317, 318, 319, 320, 321, 322, 323, 324, 325, 326, 327};

		for (int i=0; i<noTiles.Length; i++) {
			if (typeIs == noTiles[i]) {
				return false;
			}
		}

		if ((typeIs >= 30) && (typeIs <= 41)) {
			return false;
		}

		if ((typeIs >= 130) && (typeIs <= 141)) {
			return false;
		}


		return true;

	}

	
	/// <summary>
	/// Draws the object for one cell of currentInfo, first destroying whatever was there and
	/// unregistering its nucleus, switch or sign from the game loop lists. Codes of 0 or less, code
	/// 1 and codes 103–106 leave the cell empty. Other codes pick a prefab and a depth, and some
	/// also register the new object with the game loop or with this drawer's lists. A code that the
	/// prefab chain does not match returns after the old object is gone, leaving the cell empty.
	/// </summary>
	public void drawIndividualSpot (int i) {
		int typeIs = currentInfo[i];
		
		int ii = i % 20;
		int jj = i / 20;

		// Cells with wall sides stay out of the framing box, so empty interior cells (code 0)
		// count too; a walled border around the board gives columns 1–18 and rows 1–13.
		if (!isWallSidesDrawn (typeIs)) {
			minTileX = Mathf.Min (ii, minTileX);
			minTileY = Mathf.Min (jj, minTileY);
			
			maxTileX = Mathf.Max (ii, maxTileX);
			maxTileY = Mathf.Max (jj, maxTileY);
		}
		
		
		// Unregistering before Destroy keeps the game loop's nArray, sArray and iArray from
		// holding entries for destroyed objects.
		if (onScreen [i] != null) {
			Nucleus nNuc = onScreen[i].GetComponent<Nucleus>();
			
			if (nNuc != null) {
				gl.nArray.Remove (nNuc);
				nNuc.destroyMe ();
			}
			
			Switches ns = onScreen[i].GetComponent<Switches>();
			if (ns != null) {
				gl.sArray.Remove (ns);
			}

			InfoSign nNS = onScreen [i].GetComponent <InfoSign>();
			if (nNS != null) {
				gl.iArray.Remove (nNS);
				nNS.destroyMe ();
			}

			Destroy (onScreen[i]);
			onScreen[i] = null;
		}
		
		float drawPos = 0f;
		string prefabName = "";
		
		if (typeIs > 0) {

			if ((typeIs != 1) && ((typeIs < 103) || (typeIs > 106))) { //Not a wall and not in between wall tile area
				
				int amType = 0;
				int curImage = 0;
				float curZ = 0.2f;
				if (typeIs == (int) eTileTypes.wallTile) {
					curZ = 0.09f;
				} if (typeIs == (int) eTileTypes.goalTile) {
					curZ = -0.42f;
				} if ((typeIs >= 10) && (typeIs <= 41)) {
					curZ = -0.30f;
				} if ((typeIs >= 130) && (typeIs <= 160)) {
					curZ = -0.30f;
				} if (typeIs == 101) {
					curZ = 0.20f;
				} if (typeIs == 102) {
					curZ = -0.30f;
				} 					
				if (((typeIs >= 4) && (typeIs <= 9)) || ((typeIs >= 204) && (typeIs <= 209))) { 
					//molecules
					curZ = -0.35f;
					curZ += gl.nArray.Count * 0.01f;
				} if ((typeIs >= 70) && (typeIs <= 72)) {
					curZ = -0.27f;
				} if ((typeIs >= 80) && (typeIs <= 87)) {
					curZ = -0.29f;
				} if (typeIs == 52) {
					curZ = -0.27f;
				} if ((typeIs >= 300) && (typeIs <= 327)) {
					curZ = -0.27f;
				}

				if (typeIs == 3) {
					curZ = -0.27f;
				}

				if ((typeIs >= 200) && (typeIs <= 203)) {
					curZ = -0.40f;
				}

				// Depth is picked by the eTileTypes category chain below; a code it does not match
				// keeps -5 and is printed.
				curZ = -5f;

				if ((typeIs == eTileTypes.buttonTile) || (typeIs == eTileTypes.violetButton) || (typeIs == eTileTypes.hintTile)
				    || eTileTypes.isItSpike (typeIs) || eTileTypes.isItSTMControl (typeIs)) {
					curZ = eTileTypes.z_switches;
				} else if (eTileTypes.isItSingleFilter (typeIs) || eTileTypes.isItMultipleFilter (typeIs)) {
					curZ = eTileTypes.z_filter;
				} else if (eTileTypes.isItStarBlocker (typeIs) || (typeIs == eTileTypes.gateTile)) {
					curZ = eTileTypes.z_gate_bottom;
				} else if (eTileTypes.isItSTM (typeIs) || eTileTypes.isItSTM_muon (typeIs)) {
					curZ = eTileTypes.z_stm_quantum;
				} else if (eTileTypes.isItMolecule (typeIs)) {
					curZ = eTileTypes.z_molecules;
				} else if ((typeIs == eTileTypes.goalTile) || (eTileTypes.isItToken (typeIs))) {
					curZ = eTileTypes.z_tokens;
				} else if (typeIs == eTileTypes.hotTile) {
					curZ = eTileTypes.z_flame;
				}  else if (eTileTypes.isItNanosphere (typeIs)) {
					curZ = eTileTypes.z_nano;
				} else if (typeIs == eTileTypes.stm_quantum) {
					curZ = eTileTypes.z_floor - 0.30f;
				} else {
					print (typeIs);
				}

				// Each row adds 0.001 to the depth, so objects in different rows never share
				// exactly the same z.
				curZ += jj * 0.001f;
				
				if (typeIs == (int) eTileTypes.goalTile) {
					prefabName = "Tiles/Goal";					
				} else if (typeIs == (int) eTileTypes.spikeTile) {
					prefabName = "Tiles/Spikes";
				} else if (typeIs == (int) eTileTypes.proton_player) {
					prefabName = "Tiles/GenericNucleus";	
				} else if (typeIs == (int) eTileTypes.hydrogen_player) {
					prefabName = "Tiles/GenericNucleus";	
				} else if (typeIs == (int) eTileTypes.proton_static) {
					prefabName = "Tiles/GenericNucleus";	
				} else if (typeIs == (int) eTileTypes.hydrogen_static) {
					prefabName = "Tiles/GenericNucleus";	
				} else if (typeIs == (int) eTileTypes.proton) {
					prefabName = "Tiles/GenericNucleus";	
				} else if (typeIs == (int) eTileTypes.hydrogen) {
					prefabName = "Tiles/GenericNucleus";	
				} else if (typeIs == (int) eTileTypes.oxygen_pos_player) {
					prefabName = "Tiles/GenericNucleus";	
				} else if (typeIs == (int) eTileTypes.oxygen_player) {
					prefabName = "Tiles/GenericNucleus";	
				} else if (typeIs == (int) eTileTypes.oxygen_pos_static) {
					prefabName = "Tiles/GenericNucleus";	
				} else if (typeIs == (int) eTileTypes.oxygen_static) {
					prefabName = "Tiles/GenericNucleus";	
				} else if (typeIs == (int) eTileTypes.oxygen_pos) {
					prefabName = "Tiles/GenericNucleus";	
				} else if (typeIs == (int) eTileTypes.oxygen) {
					prefabName = "Tiles/GenericNucleus";
				} else if (typeIs == (int) eTileTypes.nano_small) {
					// curImage is passed to the component's setIt below; these three codes give 1,
					// 2 and 3 in order.
					prefabName = "Tiles/NanoSpheresV";
					curImage = 1;
				} else if (typeIs == (int) eTileTypes.nano_med) {
					prefabName = "Tiles/NanoSpheresV";
					curImage = 2;
				} else if (typeIs == (int) eTileTypes.nano_large) {
					prefabName = "Tiles/NanoSpheresV";
					curImage = 3;
				} else if (typeIs == 13) {
					prefabName = "Tiles/NanoSpheresH";
					curImage = 1;
				} else if (typeIs == 14) {
					prefabName = "Tiles/NanoSpheresH";
					curImage = 2;
				} else if (typeIs == 15) {
					prefabName = "Tiles/NanoSpheresH";
					curImage = 3;
				} else if (typeIs == 200) {
					prefabName = "Tiles/SlidingBlock";
					curImage = 0;
				} else if (typeIs == 201) {
					prefabName = "Tiles/SlidingBlock";
					curImage = 1;
				} else if (typeIs == 202) {
					prefabName = "Tiles/SlidingBlock";
					curImage = 2;
				} else if (typeIs == 203) {
					prefabName = "Tiles/SlidingBlock";
					curImage = 3;
				} else if (typeIs == eTileTypes.violetToken) {
					prefabName = "Tiles/Tokens/Laser1";
					// Token flags record which laser kinds were drawn; both mixed tokens set both
					// flags.
					uvPresent = true;
				} else if (typeIs == eTileTypes.orangeToken) {
					prefabName = "Tiles/Tokens/Laser2";
					oPresent = true;
				} else if (typeIs == 120) {
					prefabName = "Tiles/Tokens/Laser1p5";
				} else if (typeIs == eTileTypes.voToken) {
					prefabName = "Tiles/Tokens/LaserVO";
					uvPresent = true;
					oPresent = true;
				} else if (typeIs == eTileTypes.ovToken) {
					prefabName = "Tiles/Tokens/LaserOV";
					uvPresent = true;
					oPresent = true;
				} else if (typeIs == 123) {
					prefabName = "Tiles/Tokens/LaserVB";
				} else if (typeIs == 124) {
					prefabName = "Tiles/Tokens/LaserBV";
				} else if (typeIs == 125) {
					prefabName = "Tiles/Tokens/LaserOB";
				} else if (typeIs == 126) {
					prefabName = "Tiles/Tokens/LaserBO";
				} else if (typeIs == 128) {
					prefabName = "Tiles/Tokens/LaserWhite";
					hasWhiteLaser = true;
				} else if (typeIs == eTileTypes.microwaveToken) {
					prefabName = "Tiles/Tokens/LaserMicro";
				} else if (typeIs == (int) eTileTypes.stmRight) {
					// Gun prefabs use curImage 0–3 for the right, up, left and down codes, and
					// amType 0, 1 or 2 for the base codes, codes 34–37 and codes 38–41
					// respectively.
					prefabName = "Tiles/ElectronGun";
					curImage = 0;
				} else if (typeIs == (int) eTileTypes.stmUp) {
					prefabName = "Tiles/ElectronGun";
					curImage = 1;
				} else if (typeIs == (int) eTileTypes.stmLeft) {
					prefabName = "Tiles/ElectronGun";
					curImage = 2;
				} else if (typeIs == (int) eTileTypes.stmDown) {
					prefabName = "Tiles/ElectronGun";
					curImage = 3;
				} else if (typeIs == 34) {
					prefabName = "Tiles/ElectronGun";
					amType = 1;
					curImage = 0;
				} else if (typeIs == 35) {
					prefabName = "Tiles/ElectronGun";
					amType = 1;
					curImage = 1;
				} else if (typeIs == 36) {
					prefabName = "Tiles/ElectronGun";
					amType = 1;
					curImage = 2;
				} else if (typeIs == 37) {
					prefabName = "Tiles/ElectronGun";
					amType = 1;
					curImage = 3;
				} else if (typeIs == 38) {
					prefabName = "Tiles/ElectronGun";
					amType = 2;
					curImage = 0;
				} else if (typeIs == 39) {
					prefabName = "Tiles/ElectronGun";
					amType = 2;
					curImage = 1;
				} else if (typeIs == 40) {
					prefabName = "Tiles/ElectronGun";
					amType = 2;
					curImage = 2;
				} else if (typeIs == 41) {
					prefabName = "Tiles/ElectronGun";
					amType = 2;
					curImage = 3;
				} else if (typeIs == (int) eTileTypes.stm_quantum) {
					prefabName = "Tiles/STMTrack";
					// Track on the main layer registers its cell with atSTMs in the same way as
					// the STM layer does.
					addSTMChaserTile (i);
					stmPresent = true;
				} else if (typeIs == (int) eTileTypes.electronCoin) {
					prefabName = "Tiles/Tokens/ElectronCoin";
				} else if (typeIs == (int) eTileTypes.stmRight_muon) {
					prefabName = "Tiles/ElectronGunM";
					curImage = 0;
					// Muon guns pass drawPos 0.5 to setIt; the other guns pass 0.
					drawPos = 0.5f;
				} else if (typeIs == (int) eTileTypes.stmUp_muon) {
					prefabName = "Tiles/ElectronGunM";
					curImage = 1;
					drawPos = 0.5f;
				} else if (typeIs == (int) eTileTypes.stmLeft_muon) {
					prefabName = "Tiles/ElectronGunM";
					curImage = 2;
					drawPos = 0.5f;
				} else if (typeIs == (int) eTileTypes.stmDown_muon) {
					prefabName = "Tiles/ElectronGunM";
					curImage = 3;	
					drawPos = 0.5f;
				} else if (typeIs == 134) {
					prefabName = "Tiles/ElectronGunM";
					amType = 1;
					curImage = 0;
					drawPos = 0.5f;
				} else if (typeIs == 135) {
					prefabName = "Tiles/ElectronGunM";
					amType = 1;
					curImage = 1;
					drawPos = 0.5f;
				} else if (typeIs == 136) {
					prefabName = "Tiles/ElectronGunM";
					amType = 1;
					curImage = 2;
					drawPos = 0.5f;
				} else if (typeIs == 137) {
					prefabName = "Tiles/ElectronGunM";
					amType = 1;
					curImage = 3;
					drawPos = 0.5f;
				} else if (typeIs == 138) {
					prefabName = "Tiles/ElectronGunM";
					amType = 2;
					curImage = 0;
					drawPos = 0.5f;
				} else if (typeIs == 139) {
					prefabName = "Tiles/ElectronGunM";
					amType = 2;
					curImage = 1;
					drawPos = 0.5f;
				} else if (typeIs == 140) {
					prefabName = "Tiles/ElectronGunM";
					amType = 2;
					curImage = 2;
					drawPos = 0.5f;
				} else if (typeIs == 141) {
					prefabName = "Tiles/ElectronGunM";
					amType = 2;
					curImage = 3;
					drawPos = 0.5f;
				} else if (typeIs == eTileTypes.hintTile) {
					prefabName = "Tiles/InfoSign";
				} else if (typeIs == (int) eTileTypes.buttonTile) {
					prefabName = "Tiles/SwitchATemp";
					// Recorded in draw order so a switch and the wire tracer can refer to the same
					// index.
					buttonSpots.Add (new Vector2((float)ii,(float)jj));
				} else if (typeIs == eTileTypes.gateTile) {
					prefabName = "Tiles/WallA";
				} else if (typeIs == eTileTypes.hotTile) {
					prefabName = "Tiles/Flame_Hot";
				} else if (typeIs == 330) {
					prefabName = "Tiles/Flame_Cold";
				} else if (typeIs == eTileTypes.spikeTile_T0) {
					prefabName = "Tiles/SpikesT";
					amType = 0;
				} else if (typeIs == eTileTypes.spikeTile_T1) {
					prefabName = "Tiles/SpikesT";
					amType = 1;
				} else if (typeIs == eTileTypes.spikeTile_T2) {
					prefabName = "Tiles/SpikesT";
					amType = 2;
				} else if (typeIs == (int) eTileTypes.filter_SR) {
					prefabName = "Filters/SingleRight";
					// Stores column, row, 1 for a single filter and direction 0 for right.
					filterSpots.Add (new Vector4((float)ii, (float)jj, 1f, 0f));
				} else if (typeIs == (int) eTileTypes.filter_SD) {
					prefabName = "Filters/SingleDown";
					filterSpots.Add (new Vector4((float)ii, (float)jj, 1f, 1f));
				} else if (typeIs == (int) eTileTypes.filter_SL) {
					prefabName = "Filters/SingleLeft";
					filterSpots.Add (new Vector4((float)ii, (float)jj, 1f, 2f));
				} else if (typeIs == (int) eTileTypes.filter_SU) {
					prefabName = "Filters/SingleUp";
					filterSpots.Add (new Vector4((float)ii, (float)jj, 1f, 3f));
				} else if (typeIs == (int) eTileTypes.filter_MR) {
					prefabName = "Filters/MultipleRight";
					filterSpots.Add (new Vector4((float)ii, (float)jj, 2f, 0f));
				} else if (typeIs == (int) eTileTypes.filter_MD) {
					prefabName = "Filters/MultipleDown";
					filterSpots.Add (new Vector4((float)ii, (float)jj, 2f, 1f));
				} else if (typeIs == (int) eTileTypes.filter_ML) {
					prefabName = "Filters/MultipleLeft";
					filterSpots.Add (new Vector4((float)ii, (float)jj, 2f, 2f));
				} else if (typeIs == (int) eTileTypes.filter_MU) {
					prefabName = "Filters/MultipleUp";
					filterSpots.Add (new Vector4((float)ii, (float)jj, 2f, 3f));
				} else if (typeIs == eTileTypes.violetButton) {
					prefabName = "Tiles/Laser1Button";
				} else if (typeIs == eTileTypes.stm_lvl0) {
					prefabName = "Tiles/STMButton";
					curImage = 0;
				} else if (typeIs == eTileTypes.stm_lvl1) {
					prefabName = "Tiles/STMButton";
					curImage = 1;
				} else if (typeIs == eTileTypes.stm_lvl2) {
					prefabName = "Tiles/STMButton";
					curImage = 2;
				} else if (typeIs == eTileTypes.stm_lvl3) {
					prefabName = "Tiles/STMButton";
					curImage = 3;
				} else if (typeIs == 100) {
					prefabName = "Tiles/SurfaceCond";
				} else if ((typeIs >= 300) && (typeIs <= 327)) {
					prefabName = "Tiles/StarBlocker";
				} else {
					// The old object was already destroyed above, so an unmatched code leaves the
					// cell empty.
					return;
				}

				
				// Resources.Load looks the prefab up by this path under a Resources folder.
				GameObject bloop = (GameObject) Instantiate (Resources.Load (prefabName));
				onScreen [i] = bloop;

				// Code 52 goes under the switch-off layer and code 53 under the switch-on layer,
				// so toggling those layers shows or hides them; everything else becomes a child of
				// this object.
				if ((typeIs != 52) && (typeIs != 53)) {
					bloop.transform.parent = gameObject.transform;
				} else if (typeIs == 52) {
					bloop.transform.parent = gl.SwitchAOffLayer.transform;
				} else if (typeIs == 53) {
					bloop.transform.parent = gl.SwitchAOnLayer.transform;
				}
				
				// Objects sit at the cell centre, hence the half-cell offset: ii=3, jj=2 gives
				// local (3.5·⅔ + min X, 2.5·⅔ + min Y), which is (2.33 + min X, 1.67 + min Y).
				bloop.transform.localPosition = ijToLocalPosition (ii+0.5f,jj+0.5f,curZ);

				if (typeIs == 2) {
					hasStar = true;
				} else if (((typeIs >= 4) && (typeIs <= 9)) || ((typeIs >= 204) && (typeIs <= 209))) {

					Nucleus nNuc = bloop.GetComponent <Nucleus>();
					nNuc.gl = gl;
					// With a spinning part, that part takes the cell position and the root moves
					// to the local origin.
					if (nNuc.spinningPart != null) {
						nNuc.spinningPart.transform.localPosition = bloop.transform.localPosition;
						bloop.transform.localPosition = new Vector3 (0f, 0f, 0f);
					}
					// The codes come in pairs. 4/5 pass (false, true), 6/7 pass (true, false) and
					// 8/9 pass (false, false), and within each pair only the second argument
					// changes, 0 then 1. Codes 204–209 repeat the pattern with first argument 8
					// and second argument 1 then 2.
					if (typeIs == 4) {
						nNuc.CreateIt (1, 0, false, true);
					} if (typeIs == 5) {
						nNuc.CreateIt (1, 1, false, true);
					} if (typeIs == 6) {
						nNuc.CreateIt (1, 0, true, false);
					} if (typeIs == 7) {
						nNuc.CreateIt (1, 1, true, false);
					} if (typeIs == 8) {
						nNuc.CreateIt (1, 0, false, false);
					} if (typeIs == 9) {
						nNuc.CreateIt (1, 1, false, false);
					} if (typeIs == 204) {
						nNuc.CreateIt (8, 1, false, true);
					} if (typeIs == 205) {
						nNuc.CreateIt (8, 2, false, true);
					} if (typeIs == 206) {
						nNuc.CreateIt (8, 1, true, false);
					} if (typeIs == 207) {
						nNuc.CreateIt (8, 2, true, false);
					} if (typeIs == 208) {
						nNuc.CreateIt (8, 1, false, false);
					} if (typeIs == 209) {
						nNuc.CreateIt (8, 2, false, false);
					}
					// Registered after CreateIt, so the molecule meters set at the end of
					// drawLevel see every nucleus.
					gl.nArray.Add (nNuc);
				} else if ((typeIs >= 10) && (typeIs <= 21)) {
					NanoSphere n = bloop.GetComponent<NanoSphere>();
					n.setIt (ii, jj, this, amType, curImage);
					gl.sphereArray.Add (n);
				} else if ((typeIs >= 200) && (typeIs <= 203)) {
					MovingBlock mb = bloop.GetComponent<MovingBlock>();
					mb.setIt (curImage, ii, jj, curZ, this);
					gl.blockArray.Add (mb);
				} else if ((typeIs >= 30) && (typeIs <= 41)) {
					ElectronGun n = bloop.GetComponent<ElectronGun>();
					allTheGuns.Add (n);
					n.setIt (ii, jj, this, amType, curImage, drawPos);
				} else if ((typeIs >= 130) && (typeIs <= 141)) {
					ElectronGun n = bloop.GetComponent<ElectronGun>();
					allTheGuns.Add (n);
					n.setIt (ii, jj, this, amType, curImage, drawPos);
				} else if (typeIs == 101) {
					addSTMChaserTile (i);
				} else if (typeIs == 328) {
					InfoSign nIS = bloop.GetComponent <InfoSign>();
					nIS.gl = gl;
					// Hint numbers follow draw order, 1 for the first sign, 2 for the second and
					// so on. Code 328 is excluded by tileNeedsReset, so quickRedraw keeps the
					// signs and their numbering.
					string nH = lm.fetchHint (m_cat, m_lev, gl.iArray.Count+1);
					nIS.setIt (nH);
					gl.iArray.Add (nIS);
				} else if (typeIs == 51) {
					Switches ns = bloop.GetComponent <Switches>();
					ns.which = 1;
					ns.isTemp = true;
					// Points at the last entry added to buttonSpots, the list later passed to the
					// wire tracer.
					ns.wireTracerNumber = buttonSpots.Count-1;
					ns.gl = gl;
					gl.sArray.Add (ns);
				} else if (typeIs == 52) {
					// The wall on the off layer shows its bottom part, and an explosion is placed
					// at the same position on the on layer. quickRedraw makes the off layer active
					// and the on layer inactive, so after a reset only the wall shows.
					bloop.transform.FindChild ("WithBottom").gameObject.SetActive (true);
					GameObject mmb = (GameObject) Instantiate (Resources.Load ("Tiles/WallA_explosion"));
					mmb.transform.parent = gl.SwitchAOnLayer.transform;
					mmb.transform.localScale = Vector3.one;
					mmb.transform.localPosition = bloop.transform.localPosition;					
				} else if ((typeIs >= 60) && (typeIs <= 61)) {
					FlamesT f = bloop.GetComponent<FlamesT>();
					f.setIt (ii, jj, this, amType);
				} else if ((typeIs >= 70) && (typeIs <= 72)) {
					SpikeT s = bloop.GetComponent<SpikeT>();
					s.setIt (ii, jj, this, amType);
					allTheSpikes.Add (s);
				} else if ((typeIs >= 190) && (typeIs <= 193)) {
					STMButton s = bloop.GetComponent<STMButton>();
					s.setIt (curImage, atSTMs);
				} else if ((typeIs >= 300) && (typeIs <= 327)) {
					StarBlocker sb = bloop.GetComponent<StarBlocker>();
					sb.setType (typeIs, this, ii, jj);
					// Kept for regrouping in sbGroups.redoItAll and for anyBlockersLeft.
					starBlockerList.Add (sb);
				}
				
				// Every drawn object except molecules, nanospheres and codes 100 and 101 gets a
				// scale punch. The random delay of 0 to 0.3 s staggers the punches so tiles do not
				// pulse together.
				if (typeIs != 1) {
					if ((typeIs < 4) || (typeIs > 9)) {
						if ((typeIs < 204) || (typeIs > 209)) {
							if ((typeIs != 100) && (typeIs != 101)) {
								if ((typeIs < 10) || (typeIs > 21)) {
									float dela = Random.value * 0.3f;
									iTween.PunchScale (bloop, 
													   iTween.Hash ("x", 1f, "y", 1f, "delay", dela));
								}
							}
						}
					}
				}
			}
			
		}
		
	}

	/// <summary>
	/// A zero code means this cell has no STM track: its old track, if any, is removed and nothing
	/// is drawn.
	/// </summary>
	public void drawIndividualSpotSTM (int i) {
		int typeIs = currentInfoSTM[i];
		if (onScreenSTM [i] != null) {
			Destroy (onScreenSTM[i]);
			onScreenSTM[i] = null;
		}
		if (typeIs == 0) {
			return;
		}

		int ii = i % 20;
		int jj = i / 20;

		// Track depth is z_floor minus 0.30, plus the usual 0.001 per row.
		float curZ = eTileTypes.z_floor - 0.30f;
		curZ += jj * 0.001f;

		// Registration happens before figureItOut, which drawLevel calls after this whole pass.
		addSTMChaserTile (i);
		stmPresent = true;

		GameObject bloop = (GameObject) Instantiate (Resources.Load ("Tiles/STMTrack"));
		onScreenSTM [i] = bloop;

		bloop.transform.parent = gameObject.transform;
		
		bloop.transform.localPosition = ijToLocalPosition (ii+0.5f,jj+0.5f,curZ);
	}

	private void addSTMChaserTile (int atI) {
		atSTMs.addTile (atI);
	}

	/// <summary>
	/// Spawns one chaser under this object at the STM depth and keeps it in theSTMChasers, so
	/// drawLevel can destroy it and quickRedraw can reset it. It then passes the cell list to
	/// figureItOut. The list is created here if drawLevel has not already done so.
	/// </summary>
	public void createSTMChaser (List<int> withSpots) {
		GameObject newNano = (GameObject) (Instantiate (Resources.Load ("STMMoving/STM Chaser")) as GameObject);
		newNano.transform.parent = gameObject.transform;
		newNano.transform.localPosition = new Vector3 (0f, 0f, eTileTypes.z_stm_quantum);
		STMChaser ns = newNano.GetComponent<STMChaser>();
		if (theSTMChasers == null) {
			theSTMChasers = new List<STMChaser>();	
		}
		
		theSTMChasers.Add (ns);
		ns.setIt (gl, Vector3.zero);
		ns.figureItOut (withSpots);	
	}
	
	/// <summary>
	/// Returns true for codes 1, 80–87, 100, 329 and 330.
	/// </summary>
	public static bool isWallDrawn (int tileType) {
		return ((tileType == 1) || ((tileType >= 80) && (tileType <= 87)) 
		        || (tileType == 100) || ((tileType > 101) && (tileType < 102)) 
		        || (tileType == 329) || (tileType == 330));
	}
	
	/// <summary>
	/// True for code 1 and codes 80–87. These cells are left out of the framing box, get no floor,
	/// and count as solid in the wall-edge patterns.
	/// </summary>
	public static bool isWallSidesDrawn (int tileType) {
		return ((tileType == 1) || ((tileType >= 80) && (tileType <= 87)));
	}

	/// <summary>
	/// Chooses one edge piece for the grid corner shared by cell i, its right neighbour, the cell
	/// in the next row and the diagonal cell, based on which of the four have wall sides.
	/// Neighbours outside the grid count as walls: ii &lt; 19 stops i+1 from wrapping to the next
	/// row's first column, and the length checks cover the last row. Blocks that are all wall or
	/// all open need no edge, and each of the remaining fourteen patterns maps to one prefab. For
	/// example, walls at i and i+1 with the next-row cells open give Horiz1.
	/// </summary>
	public void drawIndividualWallEdge (int i) {
		int ii = i%20;
		int jj = i/20;

		if (onScreenWall [i] != null) {
			Destroy (onScreenWall[i]);
			onScreenWall[i] = null;
		}

		bool willBeSurface = (currentInfo[i] == 100);
		bool myWall = isWallSidesDrawn (currentInfo[i]);
		bool xWall = true;
		if (ii < 19) {
			xWall = isWallSidesDrawn (currentInfo[i+1]);
			if (currentInfo[i+1] == 100) {
				willBeSurface = true;
			}
		}
		bool yWall = true;
		bool xyWall = true;
		if (i + 20 < currentInfo.Length) {
			yWall = isWallSidesDrawn (currentInfo[i+20]);
			if (currentInfo[i+20] == 100) {
				willBeSurface = true;
			}
		}
		if (ii < 19 && i + 20 + 1 < currentInfo.Length) {
			xyWall = isWallSidesDrawn (currentInfo[i+20+1]);
			if (currentInfo[i+20+1] == 100) {
				willBeSurface = true;
			}
		}

		if (myWall && xWall && yWall && xyWall) {
			return;
		}
		if (!myWall && !xWall && !yWall && !xyWall) {
			return;
		}

		string prefabName = string.Empty;


		if (myWall && xWall && !yWall && !xyWall) {
			prefabName = "Walls/Horiz1";
		} else if (!myWall && !xWall && yWall && xyWall) {
			prefabName = "Walls/Horiz2";
		} else if (myWall && !xWall && yWall && !xyWall) {
			prefabName = "Walls/Vert1";
		} else if (!myWall && xWall && !yWall && xyWall) {
			prefabName = "Walls/Vert2";
		} else if (myWall && !xWall && yWall && xyWall) {
			prefabName = "Walls/Two2";
		} else if (!myWall && xWall && !yWall && !xyWall) {
			prefabName = "Walls/Two1";
		} else if (myWall && xWall && yWall && !xyWall) {
			prefabName = "Walls/One2";
		} else if (!myWall && !xWall && !yWall && xyWall) {
			prefabName = "Walls/One1";
		} else if (myWall && xWall && !yWall && xyWall) {
			prefabName = "Walls/Four2";
		} else if (!myWall && !xWall && yWall && !xyWall) {
			prefabName = "Walls/Four1";
		} else if (!myWall && xWall && yWall && xyWall) {
			prefabName = "Walls/Three2";
		} else if (myWall && !xWall && !yWall && !xyWall) {
			prefabName = "Walls/Three1";
		} else if (!myWall && xWall && yWall && !xyWall) {
			prefabName = "Walls/X1";
		} else if (myWall && !xWall && !yWall && xyWall) {
			prefabName = "Walls/X2";
		} else {
			return;
		}

		GameObject oof = (GameObject) Instantiate (Resources.Load (prefabName));
		onScreenWall [i] = oof;
		if (willBeSurface) {
			oof.GetComponent<SpriteRenderer>().color = Color.yellow;
		}

		oof.GetComponent<SpriteRenderer>().color = wallColor;
		
		// Depth uses row jj+1, the row of the corner, at 0.001 per row, offset just below z_walls.
		float curZ = eTileTypes.z_walls - 0.0001f;
		curZ += (jj+1) * 0.001f;

		oof.transform.parent = gameObject.transform;

		// Placed at (ii+1, jj+1), the corner point, rather than the cell centre.
		oof.transform.localPosition = ijToLocalPosition (ii+1.0f,jj+1.0f,curZ);
	}
	
	
	/// <summary>
	/// Converts grid units to local board space: each unit is two thirds of a world unit, measured
	/// from the board minimum in Constants, and z passes through unchanged. Example: (1.5, 0.5)
	/// gives (1.0 + min X, 0.333 + min Y).
	/// </summary>
	public static Vector3 ijToLocalPosition (float i, float j, float withZ) {
		float unitWidth = 0.66666666667f;
		float minX = Constants.kMinXBoard;
		float minY = Constants.kMinYBoard;

		return new Vector3 (i * unitWidth + minX, j * unitWidth + minY, withZ);
	}

	/// <summary>
	/// Inverse of ijToLocalPosition with no rounding, so a cell centre returns .5 values and
	/// truncating gives the cell index.
	/// </summary>
	public static Vector2 localPositionToIJ (Vector2 theVec) {
		float unitWidth = 0.66666666667f; 
		float minX = Constants.kMinXBoard;
		float minY = Constants.kMinYBoard;
		float i = (theVec.x - minX)/ unitWidth;
		float j = (theVec.y - minY) / unitWidth;
		return new Vector2(i, j);
	}

	/// <summary>
	/// Skips cells with wall sides. A cell whose own column holds a nonzero STM code one, two or
	/// three rows earlier (i-20, i-40 or i-60) gets an STM screen piece instead of a floor tile.
	/// The bounds checks keep the first rows from reading before index 0. Needs currentInfoSTM to
	/// be set, which makeLevel does and makeFakeLevel does not.
	/// </summary>
	public void drawIndividualFloor (int i) {
		int ii = i%20;
		int jj = i/20;

		if (onScreenFloor [i] != null) {
			Destroy (onScreenFloor[i]);
			onScreenFloor[i] = null;
		}

		
		bool myWall = isWallSidesDrawn (currentInfo[i]);
		if (myWall) {
			return;
		}

		GameObject oof = null;
		if (((i - 20 >= 0) && (currentInfoSTM [i-20] != 0)) || ((i - 40 >= 0) && (currentInfoSTM [i-40] != 0)) || ((i-60 >= 0) && (currentInfoSTM [i-60] != 0))) {
			oof = (GameObject) Instantiate (Resources.Load ("Walls/STMScreen"));
		} else {
			oof = (GameObject) Instantiate (Resources.Load ("Walls/FloorTile"));
			TiledSpriteRenderer sR = oof.GetComponent<TiledSpriteRenderer>();
			sR.color = floorColor;

			// The texture offset shifts with the cell so the floor texture runs on across the
			// board: ii=10, jj=5 gives offsets 0.5 and 0.667. Tiling 0.6668 matches the two-thirds
			// cell width.
			float offx = 1f - ii*1f/20f;
			float offy = 1f - jj*1f/15f;
			sR.SetTiling(new Vector2(0.6668f,0.6668f),sR.sprite, SpriteAlignment.TopLeft, new Vector2(offx,offy));
		}
		
		oof.transform.parent = gameObject.transform;
		oof.transform.localScale = Vector3.one;
		
		Vector3 wan = ijToLocalPosition (ii+0.5f,jj+0.5f,0f);
		// The floor uses the cell centre but a fixed z_floor depth, with no per-row term.
		oof.transform.localPosition = new Vector3 (wan.x, wan.y, eTileTypes.z_floor);
	}


	
	public void drawIndividualSTM (int i, int typeIs) {
		
	}
	
	/// <summary>
	/// Restarts the current level without rebuilding it. The game loop, STM trail and STM helper
	/// are cleared, the switch layers go back to the off state, and only the cells tileNeedsReset
	/// selects are drawn again. Kept objects (guns, spikes, star blockers, switches, signs and
	/// chasers) are reset through their own resetMe or quickReset, and the blocker groups are
	/// rebuilt from the kept list. drawLevel must have run first, since theSTMChasers and the other
	/// lists are created there.
	/// </summary>
	public void quickRedraw () {
		gl.quickClear ();
		
		gl.stmTrail.clearSystem ();

		atSTMs.clearAll ();
		atSTMs.resetButtons ();

		// Cleared here and set again when a code-2 tile is redrawn below.
		hasStar = false;

		gl.SwitchAOnLayer.SetActive (false);
		gl.SwitchAOffLayer.SetActive (true);

		for (int i=0; i<currentInfo.Length; i++) {
			if (tileNeedsReset (i)) {
				drawIndividualSpot(i);
			}
		}

		for (int i=0; i<allTheGuns.Count; i++) {
			allTheGuns[i].resetMe();
		}

		for (int i=0; i<allTheSpikes.Count; i++) {
			allTheSpikes[i].resetMe();
		}

		for (int i=0; i<starBlockerList.Count; i++) {
			starBlockerList[i].resetMe();
		}


		// Regrouping comes after every blocker's reset, so the groups are built from the restored
		// state.
		sbGroups.redoItAll (starBlockerList);

		for (int i=0; i<gl.sArray.Count; i++) {
			gl.sArray[i].resetMe();
		}


		for (int i=0; i<gl.iArray.Count; i++) {
			gl.iArray[i].resetMe();
		}
		for (int i=0; i<theSTMChasers.Count; i++) {
			theSTMChasers[i].quickReset();
		}

		// Play resumes only after all resets, with the star blockers flagged for checking.
		gl.playing = true;	
		gl.shouldCheckStarBlockers = true;
		
		print ("just redrew it all");
	}
	
	
	/// <summary>
	/// Full build of the level held in currentInfo and currentInfoSTM. Colours come first, then
	/// every list this drawer fills is emptied, then the four draw passes run and the collected
	/// positions are handed on. The handoffs at the end depend on the lists that the tile pass
	/// fills.
	/// </summary>
	public void drawLevel () {
		// Challenge colours apply only to categories under 100. This call must come before the
		// wall and floor passes, which read the tints.
		setChallengeImages (LevelData.isChallenge && (gl.catNow < 100));

		hasMovingSTM = false;
		hasWhiteLaser = false;
		stmPresent = false;
		uvPresent = false;
		oPresent = false;

		if (theSTMChasers == null) {
			theSTMChasers = new List<STMChaser>();
		}

		// Destroys each chaser object from the previous level before its entry is removed; an
		// entry whose object is already gone is just dropped.
		while (theSTMChasers.Count > 0) {
			if ((theSTMChasers [0] != null) && (theSTMChasers [0].gameObject != null)) {
				Destroy (theSTMChasers[0].gameObject);
			}
			theSTMChasers.RemoveAt (0);
		}

		atSTMs.clearAll ();
		atSTMs.clearButtons ();

		if (allTheGuns == null) {
			allTheGuns = new List<ElectronGun>();
		} else {
			// Reused when present and created otherwise; the lists fill again during the tile
			// pass.
			allTheGuns.RemoveRange (0,allTheGuns.Count);
		}

		if (allTheSpikes == null) {
			allTheSpikes = new List<SpikeT>();
		} else {
			allTheSpikes.RemoveRange (0,allTheSpikes.Count);
		}

		if (starBlockerList == null) {
			starBlockerList = new List<StarBlocker>();
		} else {
			starBlockerList.RemoveRange (0,starBlockerList.Count);
		}

		hasStar = false;

		// Removes the previous level's code-52 walls and their explosions from both switch layers.
		gl.clearAllChildren (gl.SwitchAOnLayer);
		gl.clearAllChildren (gl.SwitchAOffLayer);

		buttonSpots = new List<Vector2>();
		filterSpots = new List<Vector4>();

		// Inverted start values: the first cell without wall sides replaces both ends of each
		// range.
		minTileX = 20;
		maxTileX = 0;
		minTileY = 20;
		maxTileY = 0;


		// first the tiles, then wall edges, then floor
		for (int i=0; i<currentInfo.Length; i++) {
			drawIndividualSpot(i);
		}

		for (int i=0; i<currentInfo.Length; i++) {
			drawIndividualWallEdge (i);
		}
		for (int i=0; i<currentInfo.Length; i++) {
			drawIndividualFloor (i);
		}

		//then STM test tiles
		for (int i=0; i<currentInfoSTM.Length; i++) {
			drawIndividualSpotSTM (i);
		}

		// These handoffs run after all passes, so the tracers, blocker groups and STM helper see
		// complete lists.
		wt.clearIt ();
		wt.setTheButtons (buttonSpots);
		st.clearIt ();
		st.makeSpectroList (filterSpots);
		sbGroups.redoItAll (starBlockerList);
		atSTMs.figureItOut ();

		// Runs once nArray holds every nucleus drawn above.
		for (int i=0; i<gl.nArray.Count; i++) {
			gl.nArray[i].myMolecule.setMeter ();
		}
		
		// Span of the framing box in cells; a walled 20-by-15 board gives 18 by 13.
		int wiDR = maxTileX - minTileX + 1;
		int heDR = maxTileY - minTileY + 1;

		float tSX;
		float tSY;
		if (gl.menuC.isMobile) {
			tSX = 9.5f;
			tSY = 7f;
		} else {
			tSX = 9.5f;
			tSY = 6.5f;
		}
		// Shift that moves the box centre to (tSX, tSY). For columns 1–18 and rows 1–13 the centre
		// is (9.5, 7), so the shift is (0, 0) on mobile and (0, -0.5) on desktop.
		float nXS = tSX - 0.5f * (maxTileX + minTileX);
		float nYS = tSY - 0.5f * (maxTileY + minTileY);
		dealWithCamSize (wiDR, heDR, nXS, nYS);

	}

	/// <summary>
	/// Sets the background colour, the colour mode of both background factory parts and the floor
	/// tint for challenge or normal play; the wall tint is white in both cases.
	/// </summary>
	public void setChallengeImages (bool isOn) {
		if (isOn) {
			gl.menuC.backgroundCam.backgroundColor = new Color(0.15294118f, 0.14117648f, 0.3372549f);
			gl.menuC.theBFactory.bps1.setColor(false);
			gl.menuC.theBFactory.bps2.setColor(false);
			floorColor = new Color(0.7f,0.7f,0.7f);
			wallColor = Color.white;
		} else {
			gl.menuC.backgroundCam.backgroundColor = new Color(0f, 0.19607843f, 0.47058824f);
			gl.menuC.theBFactory.bps1.setColor(true);
			gl.menuC.theBFactory.bps2.setColor(true);
			floorColor = Color.white;
			wallColor = Color.white;
		}
	}

	/// <summary>
	/// True while hasStar is set or any star blocker still reports isStillHere; false with no star
	/// and an empty blocker list.
	/// </summary>
	public bool anyBlockersLeft () {
		if (hasStar) {
			return true;
		}
		for (int i=0; i<starBlockerList.Count; i++) {
			if (starBlockerList[i].isStillHere) {
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Fits the framing box into the tracking camera. The target area is 13 high by 18 wide, or
	/// aspect times 13 wide if that is more; desktop instead uses 10.5 high when the meter is shown
	/// and 11.5 otherwise, nudging the vertical shift. The scale is the smaller of the width and
	/// height ratios, clamped to 0.7–1.5, and the orthographic size is 5 divided by it. Example: 18
	/// by 13 cells at a 16:9 aspect on mobile gives ratios 23.1/18 = 1.28 and 13/13 = 1.0, so the
	/// scale is 1.0 and the size is 5.
	/// </summary>
	private void dealWithCamSize (int widRep, int heightRep, float tileShiftX, float tileShiftY) {
		float rat = gl.trackingCam.aspect;

		float maHeig = 13f;
		float maWid = 18f;
		if (gl.menuC.isMobile) {
			maWid = Mathf.Max (maWid, rat * maHeig);
		} else {
			maWid = Mathf.Max (maWid, rat * maHeig);
			if (gl.theMeter.gameObject.activeSelf) {
				maHeig = 10.5f;
				tileShiftY +=0.3f;
			} else {
				maHeig = 11.5f;
				tileShiftY -= 0.2f;
			}
		}

		// On desktop with the meter shown, 13 rows give 10.5/13 = 0.81, so the size becomes about
		// 6.2 and the view zooms out.
		float maYDist = maHeig * 1f / heightRep;
		float maXDist = maWid * 1f / widRep;

		float sCal = Mathf.Min (maXDist, maYDist);
		// A small board is capped at scale 1.5 (size 3.33), and a large one stops shrinking at 0.7
		// (size about 7.1).
		sCal = Mathf.Max (0.7f, sCal);
		sCal = Mathf.Min (1.5f, sCal);

		gl.trackingCam.orthographicSize = 5f/sCal;

		// The shifts are in cells; two thirds converts them to world units, and the camera moves
		// opposite the shift at z -10.
		tileShiftX *= 0.66666666667f;
		tileShiftY *= 0.66666666667f;

		gl.trackingCam.transform.position = new Vector3 (-tileShiftX, -tileShiftY, -10f); 
	}


}
