/*
 * Places four corner objects at the screen corners once at startup. It treats 5 world units as the
 * half-height and scales the half-width by the screen's aspect ratio.
 */
using UnityEngine;

public class AlignMenuBar : MonoBehaviour {

    public GameObject upperLeft;
    public GameObject upperRight;
    public GameObject lowerLeft;
    public GameObject lowerRight;

	// Use this for initialization
	void Start () {
        float wid = Screen.width;
        float hei = Screen.height;
        float ratio = wid / hei;
        float scrHei = 5.0f;
        // Example: a 1920x1080 screen gives a ratio of about 1.778, so the corners sit at x =
        // ±8.89 and y = ±5, all at z = -2.
        float scrWid = ratio * 5.0f;
        upperLeft.transform.position = new Vector3(-scrWid, scrHei, -2.0f);
        upperRight.transform.position = new Vector3(scrWid, scrHei, -2.0f);
        lowerLeft.transform.position = new Vector3(-scrWid, -scrHei, -2.0f);
        lowerRight.transform.position = new Vector3(scrWid, -scrHei, -2.0f);
    }

    // Update is called once per frame
    void Update () {
	
	}
}
