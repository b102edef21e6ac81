/*
 * One square level tile in the list built by FullListControl. setIt stores its category, level
 * index and shown number, and sets the label, checkmark, lock and colours. It also draws the
 * thumbnail from the level setup and picks random drift values around the tile's current position,
 * so it must run after the tile is placed. A tap either deletes the level in trash mode or opens
 * it through flc.mc.levelHit.
 */
using UnityEngine;

public class LevelButtonControl : MonoBehaviour {
    private FullListControl flc;
    public UILabel myLabel;
    public GameObject highlight;
    public UISprite checkmark;
    public GameObject lockGO;
    public UISprite myCircle; 
    public static Color lockedBlue = new Color(68/255.0f, 146/255.0f, 1f);

    private int myCat;
    private int myLev;
    private int fullNum;
    public float movingAxis;
    private float aroundIs;
    public float amplitudeX;
    public float amplitudeY;
    public float timeAround;
    public float currentTime;
    public Vector2 centerPos;
    public int directionIs;
    public DrawThumb dThumb;
    private bool trashOn;
    public GameObject trashMark;

    public void setIt (int cat, int lev, int num, FullListControl theFLC, bool highLit, bool checkmarked) {
        myCat = cat;
        myLev = lev;
        fullNum = num;
        flc = theFLC;
        trashOn = false;
        bool locked = (!highLit && !checkmarked);
        // Categories of 100 and up show the fetched title and are never locked; below 100 the
        // number is shown, and the tile is locked unless it is highlit or checkmarked.
        if (cat < 100) {
            myLabel.text = fullNum + string.Empty;
        } else {
            string[] nms = flc.mc.gl.ld.lm.fetchListOfTitlesMade (lev,1,(cat == 200));
            myLabel.text = nms [0];
            locked = false;
        }
        highlight.SetActive(false);
        checkmark.gameObject.SetActive (checkmarked);
        if (checkmarked) {
            myCircle.color = Color.yellow;
        } else {
            myCircle.color = Color.white;
        }
        gameObject.GetComponent<BoxCollider>().enabled = !locked;
        lockGO.gameObject.SetActive(locked);
        if (locked) {
            myLabel.color = lockedBlue;
        } else {
            myLabel.color = Color.white;
        }
        movingAxis = Random.value * Mathf.PI;
        amplitudeX = 5.0f * Random.value + 2;
        amplitudeY = 5.0f * Random.value + 2;
        timeAround = 8.0f * Random.value + 8;     // seconds it takes to go 360
        directionIs = 1;
        if (Random.value < 0.5f) {
            directionIs = -1;
        }
        dThumb.drawIt (flc.mc.gl.ld.lm.fetchLevelSetup (cat, lev).thumbnail);
        // Taken from the position FullListControl set before calling setIt.
        centerPos = new Vector2(gameObject.transform.localPosition.x, gameObject.transform.localPosition.y);
        setTrash (flc.tc.isOn ());
    }

    /// <summary>
    /// Deleting sets blockCentering so the rebuild keeps the scroll, then rebuilds the user list
    /// and saves.
    /// </summary>
    public void takeAction() {
        if (trashOn) {
            flc.mc.gl.ld.lm.deleteMadeLevel (myLev);
            flc.blockCentering = true;
            flc.makeAllLevelsMade (false);
            flc.mc.gl.ld.lm.saveWhatsMade();
            return;
        }
        flc.mc.levelHit(myCat, myLev);
    }

    public void setTrash(bool toWhat) {
        // Only category 100 tiles can enter trash mode; the checkmark is hidden by alpha while the
        // trash mark shows.
        trashOn = toWhat && myCat == 100;
        if (trashOn) {
            trashMark.SetActive (true);
            checkmark.alpha = 0;
        } else {
            trashMark.SetActive (false);
            checkmark.alpha = 1;
        }
    }
}
