/*
 * Plays a lesson as a series of child frames, showing one at a time and moving to the next on each
 * mouse click. Start hides the game loop's factory object, shows the sunbeams, builds the frame
 * lists and shows frame 0. Stepping past the last frame has the game loop make a level and
 * destroys this object. When isChoice is set, clicks are ignored and goToOption ends the lesson
 * with the easy or hard pick instead.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class LessonTime : MonoBehaviour {

	public GameLoop gl;

	List<GameObject> frameList_public;
	List<List<GameObject>> frameList;

	int currentFrame;

	public GameObject tapToAdvance;

	public ChallengeButtonResponse cbr1;
	public ChallengeButtonResponse cbr2;

	public bool isChoice;

	// Use this for initialization
	void Start () {
		if (gl != null) {
			gl.menuC.theBFactory.gameObject.SetActive (false);
			gl.menuC.sunbeamsGO.SetActive (true);
		}
		makeFramePublicList ();
		makeFrameList ();
		runFrame (0);
	}

	void makeFramePublicList() {
		frameList_public = new List<GameObject> ();
		// The last child is left out, so hideAll never toggles it.
		var cnt = transform.childCount - 1;
		var i = 0;
		for (i=0; i<cnt; i++) {
			frameList_public.Add (transform.GetChild (i).gameObject);
			frameList_public [i].SetActive (true);
		}
		Debug.Log (i);
	}

	void makeFrameList() {
		frameList = new List<List<GameObject>> ();
		int cnt;
		int i = 0;
		for(i=0; i<frameList_public.Count; i++ ) {
			frameList.Add(new List<GameObject> ());
			cnt = frameList_public [i].transform.childCount;
			for (int j = 0; j < cnt; j++) {
				frameList [i].Add (frameList_public [i].transform.GetChild (j).gameObject);
			}
		}
		Debug.Log (i);
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonDown (0)) {
			advanceIt ();
		}
	}

	void hideAll(int except) {

		for (int i = 0; i < frameList_public.Count; i++) {
			frameList_public [i].SetActive ((i == except));
		}
	}

	void runFrame(int which) {
		hideAll (which);
		currentFrame = which;
		// With three frames, runFrame(3) hides all of them before ending; without gl, later clicks
		// keep raising currentFrame.
		if (currentFrame >= frameList.Count) {
			if (gl != null) {
				gl.makeLevel ();
				Destroy (this.gameObject);
			}
			return;
		}

	}

	void advanceIt() {
		if (isChoice) {
			return;
		}
		runFrame (currentFrame + 1);
	}

	public void setChallengeButtons(string item1, string item2) {
		cbr1.setIt (item1);
		cbr2.setIt (item2);
	}

	public void goToOption(bool isEasy) {
		Debug.Log ("going to easy: " + isEasy);
		gl.easyHardChoiceMade (isEasy);
		Destroy (this.gameObject);
	}
}
