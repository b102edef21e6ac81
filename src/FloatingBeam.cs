/*
 * Stretches a sprite between two objects, spot1 and spot2: every frame placeMe centres it on their
 * midpoint, turns it along the line joining them and scales its x by their distance, so it follows
 * them as they move. Its child sprites turn grey while spot1's FloatingOrb has a myLockedState
 * other than 2, and white when it is 2.
 */
using UnityEngine;

public class FloatingBeam : MonoBehaviour {
    public GameObject spot1;
    public GameObject spot2;

    private FloatingOrb orb1is;
    private UISprite mySprite1;
    private UISprite mySprite2;
    private Color whiteCol;
    private Color greyCol;
    /// <summary>
    /// Starts true so that the first Update seeing a state other than 2 greys the sprites; the flag
    /// lets colours be written only when the state crosses to or from 2.
    /// </summary>
    private bool isLit = true;

    // Use this for initialization
    void Start () {
        // Needs at least one child; the second sprite is read only when there are exactly two
        // children, otherwise mySprite2 stays null and is skipped below.
        mySprite1 = transform.GetChild(0).gameObject.GetComponent< UISprite > ();
        if (transform.childCount == 2) {
            mySprite2 = transform.GetChild (1).gameObject.GetComponent< UISprite > ();
        }
        whiteCol = Color.white;
        greyCol = new Color (0.6f, 0.6f, 0.6f);
        placeMe ();
    }

    // Update is called once per frame
    void Update () {
        placeMe ();
        if (orb1is == null) {
            // Fetched lazily so spot1 can be assigned through setMe after Start; if spot1 has no
            // FloatingOrb, Update only repositions the beam.
            orb1is = spot1.GetComponent<FloatingOrb> ();
        }
        if (orb1is == null) {
            return;
        }
        if (orb1is.myLockedState != 2 && isLit) {
            isLit = false;
            mySprite1.color = greyCol;
            if (mySprite2 != null) {
                mySprite2.color = greyCol;
            }
        }
        if (orb1is.myLockedState == 2 && !isLit) {
            isLit = true;
            mySprite1.color = whiteCol;
            if (mySprite2 != null) {
                mySprite2.color = whiteCol;
            }
        }
    }

    public void setMe (GameObject go1, GameObject go2) {
        spot1 = go1;
        spot2 = go2;
        placeMe ();
    }

    public void placeMe () {
        Vector3 pos1 = spot1.transform.localPosition;
        Vector3 pos2 = spot2.transform.localPosition;
        float xDiff = pos1.x - pos2.x;
        float yDiff = pos1.y - pos2.y;
        float xMid = 0.5f * (pos1.x + pos2.x); 
        float yMid = 0.5f * (pos1.y + pos2.y);

        gameObject.transform.localPosition = new Vector3 (xMid, yMid, 0.0f);
        // The angle points from spot2 to spot1: spot1 at (0,0) and spot2 at (169,0) give
        // atan2(0,-169) = pi, a 180 degree turn, and a distance of 169 gives x scale 1.
        float rotAngle = Mathf.Atan2(yDiff, xDiff);
        gameObject.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, (180.0f/Mathf.PI)*rotAngle));
        float dist = Mathf.Sqrt ((xDiff * xDiff) + (yDiff * yDiff));
        gameObject.transform.localScale = new Vector3(dist/169.0f, 1, 1);
    }
}
