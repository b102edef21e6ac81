/*
 * Runs a single-choice survey. hitMe ticks the checkbox whose myEnum equals the given string and
 * clears the rest, and showMe opens the screen only the first time. submitMe logs lastHit and
 * hides the screen.
 */
using UnityEngine;

public class QuestionScreen : MonoBehaviour {
	public bool isVirgin;

	public string lastHit = "null";

	public CheckBoxThing[] cbt;

	// Use this for initialization
	void Start () {
		isVirgin = true;
		// Passing "null" clears every checkmark unless a checkbox uses that string.
		hitMe ("null");
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void showMe() {
		if (!isVirgin) {
			return;
		}
		isVirgin = false;

		gameObject.SetActive (true);
	}

	public void hitMe (string theS) {
		for (int i = 0; i < cbt.Length; i++) {
			if (cbt[i].myEnum == theS) {
				cbt[i].checkmark.SetActive(true);
			}
			else {
				cbt[i].checkmark.SetActive(false);
			}
		}
		lastHit = theS;
	}

	public void submitMe () {
		Debug.Log ("Sent: "+lastHit);
		gameObject.SetActive (false);
	}

	public void closeMe() {
		gameObject.SetActive (false);
	}
}
