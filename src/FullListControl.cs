/*
 * Lays out the level-select grid under orbHolder. makeAllLevels builds it from per-category state
 * lists, and makeAllLevelsMade builds it from the counts and info in mc.gl.ld.lm for user or
 * server levels. Both first call clearIt, which deactivates every shown button, beam, label and
 * decor object and parks it in a pool; the make methods reuse pooled objects before loading new
 * prefabs. Positions come from nextSpot_3's five-column grid. Each build sets the prev, next, load
 * and trash controls and ends by scrolling toward the level remembered for the view chosen by
 * tpc.centerInt.
 */
using UnityEngine;
using System.Collections.Generic;

public class FullListControl : MonoBehaviour {
    public MenuControl mc;
    public GameObject orbHolder;
    public UIWidget bigSize;
    public UIScrollView scrollView;

    /// <summary>
    /// Inactive objects waiting for reuse; the matching public lists hold what is currently shown.
    /// </summary>
    private List<LevelButtonControl> buttonPool;
    private List<FloatingBeam> beamPool;
    private List<UILabel> titlePool;
    private List<DecorControl> decorPool;
    public List<LevelButtonControl> buttonList;
    public List<FloatingBeam> beamList;
    public List<UILabel> titleList;
    public List<DecorControl> decorList;
    public TitlePickerControl tpc;
    public TrashControl tc;
    public UISprite prevButton;
    public UISprite nextButton;
    private BoxCollider prevCollider;
    private BoxCollider nextCollider;
    public GameObject loadButton;
    public GameObject newButton;

    /// <summary>
    /// One-based level numbers to centre on; -1 or any number below 1 leaves the scroll at its
    /// reset position.
    /// </summary>
    public int prevBasicPlayed = -1;
    public int prevChallengePlayed = -1;
    public int prevEditorPlayed = -1;

    /// <summary>
    /// Makes the next centerOnLevel call do nothing and then clears itself, so a rebuild can keep
    /// the current scroll.
    /// </summary>
    public bool blockCentering;

    /// <summary>
    /// Pools and lists are created lazily on the first clearIt.
    /// </summary>
    private bool wasSet;
    /// <summary>
    /// Running distance for nextSpot_2's sine path; makeAllLevels resets it to 0.
    /// </summary>
    private float tickTock = 0;
    private float sinPeriod = 200.0f;
    private float sinAmplitude = 150.0f;

    private void setIt() {
        wasSet = true;
        buttonPool = new List<LevelButtonControl>();
        beamPool = new List<FloatingBeam>();
        titlePool = new List<UILabel>();
        decorPool = new List<DecorControl>();

        buttonList = new List<LevelButtonControl>();
        beamList = new List<FloatingBeam>();
        decorList = new List<DecorControl>();
        titleList = new List<UILabel>();

        prevCollider = prevButton.gameObject.GetComponent<BoxCollider>();
        nextCollider = nextButton.gameObject.GetComponent<BoxCollider>();
    }

    public void loadHit() {
        mc.loadScreen.showLoad("paste text here");
        mc.loadScreen.gameObject.SetActive(true);
    }

    public void trashToggle(bool toWhat) {
        for(int i = 0; i < buttonList.Count; i++) {
            buttonList[i].setTrash(toWhat);
        }
    }

    public void clearIt() {
        // Every build passes through here, so the lists exist before any make method runs.
        if(!wasSet) {
            setIt();
        }
        newButton.SetActive(false);
        // Objects are deactivated, not destroyed, and pooled in list order.
        while(buttonList.Count > 0) {
            buttonPool.Add(buttonList[0]);
            buttonList[0].gameObject.SetActive(false);
            buttonList.RemoveAt(0);
        }
        while(beamList.Count > 0) {
            beamPool.Add(beamList[0]);
            beamList[0].gameObject.SetActive(false);
            beamList.RemoveAt(0);
        }
        while(titleList.Count > 0) {
            titlePool.Add(titleList[0]);
            titleList[0].gameObject.SetActive(false);
            titleList.RemoveAt(0);
        }
        while(decorList.Count > 0) {
            decorPool.Add(decorList[0]);
            decorList[0].gameObject.SetActive(false);
            decorList.RemoveAt(0);
        }
    }

    public void recenterOnLevel() {
        if (tpc.centerInt == 0) {
            centerOnLevel (prevBasicPlayed);
        } else if (tpc.centerInt == 1) {
            centerOnLevel (prevChallengePlayed);
        } else if (tpc.centerInt == 2) {
            centerOnLevel (prevEditorPlayed);
        } else {
            centerOnLevel(-1);
        }
    }

    public void centerOnLevel (int whichNum) {
        if (blockCentering) {
            blockCentering = false;
            return;
        }
        // ResetPosition runs before the checks, so a rejected number still leaves the view at its
        // reset position.
        scrollView.ResetPosition ();
        // whichNum is one-based: with 5 buttons, 3 gives index 2, and 6 steps back twice to index
        // 4, the last one; anything still past the end, or below 0, stops here.
        whichNum--;
        if (whichNum >= buttonList.Count) {
            whichNum--;
        }
        if (whichNum >= buttonList.Count) {
            return;
        }
        if (whichNum < 0) {
            return;
        }
        // Moves the button toward y = -15: a button at y -590 gives diffY 575, or 460 on desktop,
        // where 0.8 matches orbHolder's desktop scale. Buttons already above -15 give a negative
        // diffY and no move.
        float diffY = -15f - buttonList [whichNum].gameObject.transform.localPosition.y;
        if (!mc.isMobile) {
            diffY *= 0.8f;
        }
        if (diffY < 0) {
            return;
        }
        scrollView.MoveRelative (new Vector3 (0, diffY, 0));
    }

    /// <summary>
    /// Moves by the difference so the scroll view ends at local y atY; together with whatPosition
    /// it can restore a stored scroll.
    /// </summary>
    public void moveToPosition (float atY) {
        scrollView.MoveRelative (new Vector3(0, atY - scrollView.transform.localPosition.y, 0));
    }

    public float whatPosition () {
        return scrollView.transform.localPosition.y;
    }

    /// <summary>
    /// Random-walk step of length radIs at an angle within plus or minus 0.2 pi; if that would put
    /// y above 50 or below -150, the angle is redrawn to point back down or up.
    /// </summary>
    private Vector3 nextSpot(Vector3 prevSpot, float radIs) {
        float angleDelta = 0;
        angleDelta += (1-2*Random.value) * Mathf.PI * 0.2f;
        float nextYVal = prevSpot.y + radIs * Mathf.Sin(angleDelta);
        if(nextYVal > 50) {
            angleDelta = -Random.value * Mathf.PI * 0.2f;
        } else if (nextYVal < -150) {
            angleDelta = Random.value * Mathf.PI * 0.2f;
        }
        return new Vector3(prevSpot.x + radIs*Mathf.Cos(angleDelta), prevSpot.y + radIs*Mathf.Sin(angleDelta), 0.0f);
    }
    /// <summary>
    /// Sine path: y is 150 sin(tickTock / 200) about 0, and x advances by radIs times 0.8 to 1.0,
    /// with the larger step near the sine's crests and troughs.
    /// </summary>
    private Vector3 nextSpot_2(Vector3 prevSpot, float radIs) {
        tickTock += radIs;
        float angleIs = tickTock / sinPeriod;
        float yVal = sinAmplitude * Mathf.Sin (angleIs);
        float xVal = radIs * (0.8f + 0.2f*Mathf.Abs(Mathf.Sin(angleIs)));
        return new Vector3(prevSpot.x + xVal, yVal, 0.0f);
    }
    /// <summary>
    /// Five-column grid: columns at x -380, -190, 0, 190 and 380, and rows from y 100 down by 230
    /// (250 when names are written). whichNum 7 gives column 2, row 1, so (0, -130), or (0, -150)
    /// with names.
    /// </summary>
    private Vector3 nextSpot_3(int whichNum, bool namesWritten) {
        int horDist = 5;
        int diffX = 190;
        int diffY = -230;
        if (namesWritten) {
            diffY = -250;
        }
        float startY = 100;
        float startX = -0.5f * (horDist - 1) * diffX;
        int rowYet = whichNum % horDist;
        int colYet = whichNum / horDist;
        return new Vector3(startX + diffX * rowYet, startY + (diffY * colYet), 0.0f);
    }

    /// <summary>
    /// fromList[i] holds the states of category i's levels. Each named category takes one grid slot
    /// even when it is empty, but its decor tile is placed only when it has levels, and is lit when
    /// its first state is above 0. Buttons fill the following slots and are numbered by levYet
    /// across all categories: a first category of 3 levels puts its decor at slot 0 and its levels
    /// at slots 1 to 3.
    /// </summary>
    public void makeAllLevels(List<List<int>> fromList) {
        clearIt();
        if (mc.isMobile) {
            orbHolder.transform.localScale = 1.0f * Vector3.one;
        } else {
            orbHolder.transform.localScale = 0.8f * Vector3.one;
        }
        int itemYet = 0;
        tickTock = 0;

        //0 = not played yet, 1 = reward close, 2 = completed
        int levYet = 0;
        string[] typeNames = new string[]{ "Atoms", "Molecules", "Lasers", "Heat", "Oxygen", "Polar", "STM" };
        string[] decorImages = new string[]{ "atomImage", "moleculeImage", "laser1image", "heatImage", "oxygen1Image", "polarImage", "stm1Image" };

        nextCollider.enabled = true;
        prevCollider.enabled = false;
        nextButton.alpha = 1;
        prevButton.alpha = 0.2f;
        loadButton.SetActive(false);
        tc.gameObject.SetActive(false);
        if (LevelData.isChallenge) {
            prevCollider.enabled = true;
            prevButton.alpha = 1;
            // Challenge names run to 11 entries ending in an empty one, so category 10, and any
            // category beyond the array, gets no header slot.
            typeNames = new string[]{ "Atoms", "Molecules", "Lasers", "Heat", "Oxygen", "Polar", "Nanospheres", "Muons", "Contest", "STM", string.Empty };
            decorImages = new string[]{ "atomImage", "moleculeImage", "laser2image", "heatImage", "oxygen1Image", "polarImage", "nanoImage", "muonImage", "contestImage", "stm1Image", string.Empty };
        }
        Vector2 startBox = nextSpot_3 (itemYet, false);
        for(int i = 0; i < fromList.Count; i++) {
            if (i < typeNames.Length && typeNames[i] != string.Empty) {
                itemYet++;
                if (fromList [i].Count > 0) {
                    DecorControl mt = makeDecor ();
                    int stateIs = fromList [i] [0];
                    mt.setIt (typeNames [i], decorImages [i], (stateIs > 0));
                    decorList.Add (mt);
                    mt.transform.localPosition = startBox;
                }
                startBox = nextSpot_3(itemYet, false);
            }
            for(int j = 0; j < fromList[i].Count; j++) {
                itemYet++;
                levYet++;
                int stateIs = fromList[i][j];

                LevelButtonControl cp = makeLevelButton();
                buttonList.Add(cp);
                cp.transform.localPosition = startBox;
                startBox = nextSpot_3(itemYet, false);
                // States 1 and 2 become the highLit and checkmarked flags; 0 or any other value
                // makes a locked button.
                cp.setIt(i, j, levYet, this, stateIs==1, stateIs==2);
            }
        }
        recenterOnLevel();
    }

    /// <summary>
    /// Server-list controls: only prev is usable, and load and trash are hidden.
    /// </summary>
    public void serverButtonSettings() {
        prevButton.alpha = 1;
        nextButton.alpha = 0.2f;
        prevCollider.enabled = true;
        nextCollider.enabled = false;
        loadButton.SetActive (false);
        tc.gameObject.SetActive(false);
    }

    public void addBlankLevel() {
        mc.gl.ld.lm.addBlank();
        // Stores the count from before the rebuild; recenterOnLevel uses it only when
        // tpc.centerInt is 2.
        prevEditorPlayed = buttonList.Count;
        makeAllLevelsMade(false);
    }

    /// <summary>
    /// User levels are category 100 and server levels 200, the codes LevelButtonControl uses to
    /// fetch titles and allow trashing. Rows are spaced for written names, and for user levels the
    /// new-level button takes the slot after the last level.
    /// </summary>
    public void makeAllLevelsMade(bool isServer) {
        clearIt();
        if (mc.isMobile) {
            orbHolder.transform.localScale = 1.0f * Vector3.one;
        } else {
            orbHolder.transform.localScale = 0.8f * Vector3.one;
        }
        prevButton.alpha = 1;
        nextButton.alpha = 1;
        if (isServer) {
            nextButton.alpha = 0.2f;
        }
        prevCollider.enabled = true;
        nextCollider.enabled = !isServer;
        loadButton.SetActive(!isServer);
        tc.gameObject.SetActive(!isServer);
        //0 = not played yet, 1 = reward close, 2 = completed
        int itemYet = 0;
        Vector2 startBox = nextSpot_3 (itemYet, true);
        int howManyLevels = mc.gl.ld.lm.howManyUserLevels ();
        int typeIs = 100;
        if (isServer) {
            howManyLevels = mc.gl.ld.lm.howManyServerLevels();
            typeIs = 200;
        }
        for (int i = 0; i < howManyLevels; i++) {
            itemYet += 1;
            // Only infoIs[0] is read: 1 highlights the button and 2 checkmarks it.
            int[] infoIs = mc.gl.ld.lm.fetchInfoMade (i, 1, isServer);
            LevelButtonControl lbc = makeLevelButton();
            buttonList.Add(lbc);
            lbc.transform.localPosition = startBox;
            startBox = nextSpot_3(itemYet, true);
            lbc.setIt(typeIs, i, itemYet, this, infoIs[0] == 1, infoIs[0] == 2);
        }
        if (!isServer) {
            newButton.SetActive(true);
            newButton.transform.localPosition = startBox;
        }
        recenterOnLevel ();
    }

    /// <summary>
    /// Takes the first pooled button and reactivates it, or else instantiates the prefab under
    /// orbHolder at unit scale; the caller positions it.
    /// </summary>
    private LevelButtonControl makeLevelButton() {
        if (buttonPool.Count > 0) {
            LevelButtonControl cp = buttonPool [0];
            cp.gameObject.SetActive(true);
            buttonPool.RemoveAt (0);
            return cp;
        }
        GameObject gm = Instantiate (Resources.Load("MenuItems/OrbFull_Square")) as GameObject;
        LevelButtonControl cp2 = gm.GetComponent<LevelButtonControl>();
        gm.transform.parent = orbHolder.transform;
        gm.transform.localScale = Vector3.one;
        return cp2;
    }

    private DecorControl makeDecor() {
        if (decorPool.Count > 0) {
            DecorControl tm = decorPool [0];
            tm.gameObject.SetActive (true);
            decorPool.RemoveAt (0);
            return tm;
        }
        GameObject gm = Instantiate (Resources.Load ("MenuItems/DecorThing")) as GameObject;
        DecorControl tm2 = gm.GetComponent<DecorControl> ();
        gm.transform.parent = orbHolder.transform;
        gm.transform.localScale = Vector3.one;
        return tm2;
    }

    /// <summary>
    /// Same pooling as makeLevelButton, but the label text is cleared both on reuse and on
    /// creation.
    /// </summary>
    private UILabel makeTheme() {
        if (titlePool.Count > 0) {
            UILabel tt = titlePool [0];
            tt.gameObject.SetActive (true);
            titlePool.RemoveAt (0);
            tt.text = string.Empty;
            return tt;
        }
        GameObject gm = Instantiate (Resources.Load ("MenuItems/ThemeLabel")) as GameObject;
        UILabel tt2 = gm.GetComponent<UILabel> ();
        tt2.text = string.Empty;
        gm.transform.parent = orbHolder.transform;
        gm.transform.localScale = Vector3.one;
        return tt2;
    }
}
