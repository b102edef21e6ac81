/*
 * Plays a looping drag hint: a cursor and a spot slide to fixed local points, the cursor shrinks
 * as if pressed, both move up-right together, then the cursor lifts and returns while the spot
 * hides. Each step is a coroutine that waits, starts iTween moves or scales, and then launches the
 * next step by name. The last step calls setStart again, so the loop runs until the coroutines are
 * stopped or the object is disabled.
 */
using UnityEngine;
using System.Collections;

public class FingerDrag : MonoBehaviour {

	public GameObject cursor;
	public GameObject spot;

	// Use this for initialization
	void Start () {

	}

	/// <summary>
	/// Start is empty, so the loop only begins when this is called. Both objects are snapped to the
	/// same points step1 tweens to, so step1's 0.7 s move acts as a pause.
	/// </summary>
	public void setStart() {
		spot.SetActive (false);
		// The string must match the step method's name exactly, or that link of the chain will not
		// start.
		StartCoroutine ("step1");
		cursor.transform.localPosition = new Vector3 (2.88f, -6.80f, cursor.transform.localPosition.z);
		spot.transform.localPosition = new Vector3 (1.88f, -5.54f, spot.transform.localPosition.z);

	}

	IEnumerator step1() {
		yield return new WaitForSeconds (0.1f);
		iTween.MoveTo(cursor, iTween.Hash("x", 2.88f, "y", -6.80f, "easetype", iTween.EaseType.easeInOutSine, "delay", .0f, "time", 0.7f, "islocal", true));
		iTween.MoveTo(spot, iTween.Hash("x", 1.88f, "y", -5.54f, "easetype", iTween.EaseType.easeInOutSine, "delay", .0f, "time", 0.7f, "islocal", true));
		StartCoroutine ("step2");
	}

	IEnumerator step2() {
		yield return new WaitForSeconds (0.7f);

		iTween.ScaleTo (cursor, iTween.Hash ("scale", new Vector3(0.8f, 0.8f, 0.8f), "easetype", iTween.EaseType.easeInOutSine, "delay", .0f, "time", 0.1f));
		spot.SetActive (true);
		StartCoroutine ("step3");
	}

	IEnumerator step3() {
		yield return new WaitForSeconds (0.6f);
		// Targets are read from world position when this runs, with no islocal flag, unlike step1.
		// Cursor and spot move together by (+2, +1).
		iTween.MoveTo(cursor, iTween.Hash("x", cursor.transform.position.x + 2f, "y", cursor.transform.position.y + 1f, "easetype", iTween.EaseType.easeInOutSine, "delay", .0f, "time", 0.5f));
		iTween.MoveTo(spot, iTween.Hash("x", spot.transform.position.x + 2f, "y", spot.transform.position.y + 1f, "easetype", iTween.EaseType.easeInOutSine, "delay", .0f, "time", 0.5f));
		StartCoroutine ("step7");
	}

	IEnumerator step7() {
		yield return new WaitForSeconds (0.7f);
		iTween.ScaleTo (cursor, iTween.Hash ("scale", new Vector3(1f, 1f, 1f), "easetype", iTween.EaseType.easeInOutSine, "delay", .0f, "time", 0.1f));
		iTween.MoveTo(cursor, iTween.Hash("x", cursor.transform.position.x - 2f, "y", cursor.transform.position.y - 1f, "easetype", iTween.EaseType.easeInOutSine, "delay", .1f, "time", 0.5f));
		spot.SetActive (false);
		// The spot is hidden, then snapped back by the same offset rather than tweened.
		spot.transform.position = new Vector3(spot.transform.position.x - 2f, spot.transform.position.y - 1f, spot.transform.position.z);
		StartCoroutine ("step8");
	}

	IEnumerator step8() {
		yield return new WaitForSeconds (0.7f);
		// One pass takes about 0.1 + 0.7 + 0.6 + 0.7 + 0.7 = 2.8 s before it restarts.
		setStart ();
	}

	// Update is called once per frame
	void Update () {
	
	}
}
