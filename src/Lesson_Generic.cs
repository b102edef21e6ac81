/*
 * Runs a tap-through lesson in which each direct child of this object except the last is a frame,
 * and that frame's own children are the items shown together on one screen. Start builds the frame
 * lists and shows frame 0, unless preSetIt and postSetIt already did so, which lets text frames be
 * added in between with addTextToFrame. runFrame hides every other frame's items and pops in the
 * current frame's items one after another, then the tapToAdvance prompt. A tap moves to the next
 * frame, and passing the last frame asks gl to make a level and destroys this object.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Lesson_Generic : MonoBehaviour {

	public GameLoop gl;

	List<GameObject> frameList_public;
	List<List<GameObject>> frameList;
	int currentFrame;

	public Transform spotAbove;
	public Transform spotBelow;
	public Transform spotMiddle;

	public GameObject tapToAdvance;

	/// <summary>
	/// Set by postSetIt so that Start does not rebuild the lists and restart frame 0 a second time.
	/// </summary>
	bool wasSet;

	void Start () {
		if (wasSet) { return; }

		if (gl != null) {
			gl.menuC.theBFactory.gameObject.SetActive(false);
			gl.menuC.sunbeamsGO.SetActive(true);
		}
		makeFramePublicList ();
		makeFrameList ();

		runFrame(0);
	}


	void makeFramePublicList () {
		frameList_public = new List<GameObject>();

		// The last child is left out of the frames. Frame parents are switched on here and stay
		// on, because hideAll toggles only their children.
		int howMany = transform.childCount - 1;
		int count = 0;
		while (count < howMany) {
			frameList_public.Add ( transform.GetChild (count).gameObject );
			frameList_public[count].SetActive(true);
			count ++;
		}
		Debug.Log (count);
	}

	void makeFrameList () {
		frameList = new List< List<GameObject> >();
		
		int howManyKids;
		
		int count = 0;
		while (count < frameList_public.Count) {
			frameList.Add ( new List<GameObject>() );

			// Row count of frameList lines up with frameList_public, so a frame index means the
			// same thing in both lists.
			howManyKids = frameList_public[count].transform.childCount;

			int childC = 0;
			while (childC < howManyKids) {
				frameList[count].Add( frameList_public[count].transform.GetChild(childC).gameObject );
				childC ++;
			}
			
			count ++;
		}
		Debug.Log (count);
	}

	void Update ()
	{
	}
	
	void hideAll (int except) {
		for(int i = 0; i < frameList.Count; i++){
			for(int j = 0; j < frameList[i].Count; j ++){
				// Passing an index at or past the frame count hides every item, which runFrame
				// relies on when the lesson ends.
				frameList[i][j].SetActive( i == except);
			}
		}
	}

	void runFrame (int which) {
		//this should run through the different frames

		hideAll(which);

		currentFrame = which;
		// Once past the last frame, every item is already hidden. Without gl the object simply
		// stays in place.
		if(currentFrame >= frameList.Count){
			//finish
			if(gl != null){
				gl.makeLevel();
				GameObject.Destroy(gameObject);
			}
			return;
		}

		// Items are staggered by half a second. With three items they start at 0.1, 0.6 and 1.1
		// seconds, and tapToAdvance starts at 1.6.
		float lag = 0.1f;
		int howMany = frameList[which].Count;
		for(int i = 0; i < howMany; i ++){
			runTweenWithDelay(frameList[which][i], lag);
			lag += 0.5f;
		}

		runTweenWithDelay(tapToAdvance,lag);
	}

	void runTweenWithDelay(GameObject theGO, float delayIs){
		float startingScale = theGO.transform.localScale.x;
		// Each object animates in from half its x scale, applied on all axes, over 0.05 seconds
		// once the delay has passed.
		iTween.ScaleFrom(theGO, iTween.Hash("scale", Vector3.one * startingScale * .5f, "amount", 0, "easetype", iTween.EaseType.easeInOutSine,
		                                        "delay", delayIs, "time", 0.05f));
		
		iTween.FadeFrom(theGO, iTween.Hash("alpha", 1, "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", delayIs, "time", 0.05f));

		// The appear sound is timed to the same delay as the tween.
		StartCoroutine( playAppear(delayIs) );
	}

	IEnumerator playAppear (float delayIs) {
		yield return new WaitForSeconds(delayIs);
		if(gl != null){
			gl.ac.playAppear();
		}
	}

	void OnMouseUpAsButton(){

		advanceIt();
	}

	void advanceIt () {
		if(isChoice){
			return;
		}
		runFrame(currentFrame + 1);
	}

	void addTextToFrame (string[] theStrings, int theParentFrame, int whichYellow) {


		// Adds empty child frames until the requested index exists; makeFrameList later picks them
		// up as frames.
		while(theParentFrame >= frameList_public.Count){
			GameObject temp = new GameObject();
			temp.transform.parent = transform;
			temp.transform.localScale = Vector3.one;
			temp.transform.localPosition = Vector3.zero;
			frameList_public.Add(temp);
		}


		GameObject parent = frameList_public[theParentFrame];

		int howMany = theStrings.Length;
		for (int i = 0; i < howMany; i ++) {
			Color thisColor = Color.white;
			if(whichYellow == i){
				thisColor = Color.yellow;
			}

			// A lone string goes above. With several strings the first goes above and all the rest
			// share the spot below. Only the string at whichYellow is yellow.
			if(howMany == 1){
				SetText(theStrings[i], parent, 1, thisColor);
				continue;
			}

			if(i == 0){
				SetText(theStrings[i], parent, 1, thisColor);
				continue;
			}

			SetText(theStrings[i], parent, -1, thisColor);
		}
	}

	GameObject SetText(string text, GameObject  parent, int aboveBelowMiddle, Color withColor){
		GameObject pod = Instantiate(Resources.Load("TellText")) as GameObject;
		pod.transform.parent = parent.transform;
		pod.transform.localScale = Vector3.one * 0.02f;
		pod.transform.localPosition = Vector3.zero;
		TextMesh tm =  pod.GetComponent<TextMesh>();
		if(aboveBelowMiddle == -1){
			tm.anchor = TextAnchor.UpperCenter;
			// The world position set here replaces the zeroed local position.
			pod.transform.position = spotBelow.position;
		}else if(aboveBelowMiddle == 0){
			tm.anchor = TextAnchor.MiddleCenter;
			pod.transform.position = spotMiddle.position;
		}else{
			tm.anchor = TextAnchor.LowerCenter;
			pod.transform.position = spotAbove.position;
		}
		tm.text = text;
		tm.color = withColor;
		
		float width = GetWidth (tm);
		if (width > 0f) {
			// Rescales the font so the measured width comes to about 500. For example, width 250
			// at size 20 gives size 40.
			tm.fontSize = Mathf.RoundToInt( 500.0f / width * tm.fontSize);
		}
		
		return pod;
	}

	public static float GetWidth (TextMesh mesh) {
		float width = 0;
		foreach (char symbol in mesh.text) {
			CharacterInfo info;
			if (mesh.font.GetCharacterInfo (symbol, out info, mesh.fontSize, mesh.fontStyle)){
				width += info.advance;
			}
		}
		// Characters the font cannot report at this size add nothing to the width.
		return width * mesh.characterSize * 0.1f;
	}

	bool isChoice;

	public void setChallengeButtons (string item1, string item2) {
		cbr1.setIt(item1);
		cbr2.setIt(item2);
	}

	public ChallengeButtonResponse cbr1;
	public ChallengeButtonResponse cbr2;

	public void goToOption(bool isEasy){
		Debug.Log("going to easy: " + isEasy);

		gl.easyHardChoiceMade(isEasy);
		GameObject.Destroy(gameObject);
	}

	/// <summary>
	/// Call before addTextToFrame, then call postSetIt to build the lists and show frame 0.
	/// </summary>
	public void preSetIt () {
		makeFramePublicList ();
	}

	public void postSetIt () {
		makeFrameList ();
		runFrame(0);

		wasSet = true;
	}
}
