/*
 * Runs a three-step tap-through lesson. Start builds a row of 19 LessonLaserBeam children, each
 * holding a reference back to this component, then shows the first frame; each click on the
 * object's collider shows the next. Showing a frame hides all three frame roots, activates one and
 * sets typeOfState. It also schedules staggered scale and fade tweens, with a sound coroutine for
 * each timed element. Clicking past the third frame calls makeLevel on the Instruction component's
 * gl and destroys this object, which also ends any coroutines still waiting.
 */
using UnityEngine;
using UnityEngine.Events;
using System.Collections;
using System.Collections.Generic;
using Vectrosity;

public class Lesson10 : MonoBehaviour {
	public GameObject frame1;
	public GameObject frame2;
	public GameObject frame3;
	public GameObject lasersLookText;
	public GameObject butToTinyText;
	public GameObject bluntToolText;
	public GameObject thinLaser;
	public GameObject thickLaser;
	public GameObject weCanFocusText;
	public GameObject plasmonicsText;
	public GameObject nanosphereText;
	public GameObject laserStuff;
	public GameObject tinyAntText;
	public GameObject thickLaser2;
	public GameObject tapText1;
	public GameObject tapText2;
	public GameObject tapText3;
	
	/// <summary>
	/// Frame on screen, 1 to 3. It is 0 only before Start's first advanceIt, and reaching 4 ends
	/// the lesson.
	/// </summary>
	private int currentFrame;
	
	/// <summary>
	/// Public so the spawned LessonLaserBeam segments can read it. Frame 1 sets 1 and switches to 0
	/// after 3 seconds if still shown, frame 2 sets 3, frame 3 sets 2.
	/// </summary>
	public int typeOfState;
	
	// Use this for initialization
	void Start () {
		currentFrame = 0;
		typeOfState = 1;
		// The beam row is built once and stays through every frame, because clearFrames only
		// toggles frame1 to frame3 and the beams are parented to this object.
		populateTheLaser();
		advanceIt();

	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void OnMouseDown () {
		advanceIt();
	}
	
	/// <summary>
	/// Moves one frame forward. Start makes the first call, so the third click is the fourth call,
	/// which goes to the level instead of a frame.
	/// </summary>
	void advanceIt () {
		currentFrame ++;
		
		if (currentFrame > 3) {
			gameObject.GetComponent<Instruction>().gl.makeLevel();
			Destroy (gameObject);
		} else {
		
		// Hiding every frame first leaves only the one about to run visible, whichever frame came
		// before.
		clearFrames();
			
		if (currentFrame == 1) {
			runFrame1();
		}
		
		if (currentFrame == 2) {
			runFrame2();
		}
		
		if (currentFrame == 3) {
			runFrame3();
		}
		}
	}
	
	void clearFrames () {
		frame1.SetActive(false);
		frame2.SetActive(false);
		frame3.SetActive(false);
	}
	
	void onMoveStart () {
	}
	
	void runFrame1 () {
		frame1.SetActive(true);
		typeOfState = 1;
		
		// ScaleFrom starts each element at the given scale and grows it back to its editor scale
		// over 0.1 s after its delay. Texts start at 0.01 so they pop in; the lasers start at 0.9
		// so they only swell slightly.
		iTween.ScaleFrom(thinLaser, iTween.Hash("scale", new Vector3(0.9f, 0.9f, 1), "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 0, "time", 0.1f));
		iTween.ScaleFrom(lasersLookText, iTween.Hash("scale", new Vector3(0.01f, 0.01f, 1), "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 0.5f, "time", 0.1f));
		iTween.ScaleFrom(butToTinyText, iTween.Hash("scale", new Vector3(0.01f, 0.01f, 1), "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 1.8f, "time", 0.1f));
		iTween.ScaleFrom(bluntToolText, iTween.Hash("scale", new Vector3(0.01f, 0.01f, 1), "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 2.4f, "time", 0.1f));
		iTween.ScaleFrom(thickLaser, iTween.Hash("scale", new Vector3(0.9f, 0.9f, 1), "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 2.6f, "time", 0.1f));
		iTween.ScaleFrom(tapText1, iTween.Hash("scale", new Vector3(0.01f, 0.01f, 1), "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 3.5f, "time", 0.1f));
		
		// One sound per timed element, matching the tween delays of 0.5, 1.8, 2.4, 2.6 and 3.5 s;
		// thinLaser, at 0 s, gets none. These coroutines are not stopped on the next click, so
		// pending sounds still play after an early tap.
		StartCoroutine(playAppear(0.5f));
		StartCoroutine(playAppear(1.8f));
		StartCoroutine(playAppear(2.4f));
		StartCoroutine(playAppear(2.6f));
		StartCoroutine(playAppear(3.5f));

		// At 3 s, just after thickLaser replaces thinLaser at 2.6 s, the beams switch to state 0
		// unless a click has already left frame 1.
		StartCoroutine(changeToFat(3));
		
		iTween.FadeFrom(thinLaser, iTween.Hash("alpha", 1, "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 0, "time", 0.1f));
		iTween.FadeFrom(lasersLookText, iTween.Hash("alpha", 1, "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 0.5f, "time", 0.1f));
		iTween.FadeFrom(butToTinyText, iTween.Hash("alpha", 1, "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 1.8f, "time", 0.1f));
		iTween.FadeFrom(bluntToolText, iTween.Hash("alpha", 1, "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 2.4f, "time", 0.1f));
		// The thin laser fades out at 2.6 s, the same delay at which the thick one fades in, so
		// one replaces the other.
		iTween.FadeTo(thinLaser, iTween.Hash("alpha", 0, "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 2.6f, "time", 0.1f));
		iTween.FadeFrom(thickLaser, iTween.Hash("alpha", 1, "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 2.6f, "time", 0.1f));
		iTween.FadeFrom(tapText1, iTween.Hash("alpha", 1, "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 3.5f, "time", 0.1f));
	}
	
	void runFrame2 () {
		frame2.SetActive(true);
		typeOfState = 3;
		
		iTween.ScaleFrom(weCanFocusText, iTween.Hash("scale", new Vector3(0.01f, 0.01f, 1), "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 0.3f, "time", 0.1f));
		iTween.ScaleFrom(plasmonicsText, iTween.Hash("scale", new Vector3(0.01f, 0.01f, 1), "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 0.8f, "time", 0.1f));
		iTween.ScaleFrom(tapText2, iTween.Hash("scale", new Vector3(0.01f, 0.01f, 1), "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 2, "time", 0.1f));
		
		// Sounds at 0.3, 0.8 and 2.0 s line up with the three elements scaled in above.
		StartCoroutine(playAppear(0.3f));
		StartCoroutine(playAppear(0.8f));
		StartCoroutine(playAppear(2.0f));

		iTween.FadeFrom(weCanFocusText, iTween.Hash("alpha", 1, "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 0.3f, "time", 0.1f));
		iTween.FadeFrom(plasmonicsText, iTween.Hash("alpha", 1, "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 0.8f, "time", 0.1f));
		iTween.FadeFrom(tapText2, iTween.Hash("alpha", 1, "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 2, "time", 0.1f));
	}
	
	void runFrame3 () {
		frame3.SetActive(true);
		typeOfState = 2;
		
		iTween.ScaleFrom(nanosphereText, iTween.Hash("scale", new Vector3(0.01f, 0.01f, 1), "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 0.3f, "time", 0.1f));
		iTween.ScaleFrom(tinyAntText, iTween.Hash("scale", new Vector3(0.01f, 0.01f, 1), "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 1.4f, "time", 0.1f));
		iTween.ScaleFrom(laserStuff, iTween.Hash("scale", new Vector3(0.9f, 0.9f, 1), "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 2f, "time", 0.1f));
		iTween.ScaleFrom(tapText3, iTween.Hash("scale", new Vector3(0.01f, 0.01f, 1), "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 3, "time", 0.1f));
		
		StartCoroutine(playAppear(0.3f));
		StartCoroutine(playAppear(1.4f));
		StartCoroutine(playAppear(2.0f));
		StartCoroutine(playAppear(3.0f));
		// State is already 2 from the line above; this coroutine sets it to 2 again after 1 s.
		StartCoroutine(changeToWeird(1));
		
		iTween.FadeFrom(nanosphereText, iTween.Hash("alpha", 1, "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 0.3f, "time", 0.1f));
		iTween.FadeFrom(tinyAntText, iTween.Hash("alpha", 1, "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 1.4f, "time", 0.1f));
		// thickLaser2 fades out at 2 s, the same delay at which laserStuff scales and fades in.
		iTween.FadeTo(thickLaser2, iTween.Hash("alpha", 0, "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 2f, "time", 0.1f));
		iTween.FadeFrom(laserStuff, iTween.Hash("alpha", 1, "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 2f, "time", 0.1f));
		iTween.FadeFrom(tapText3, iTween.Hash("alpha", 1, "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 3, "time", 0.1f));
	}
	
	
	/// <summary>
	/// Waits delayIs seconds, then plays the appear sound through the Instruction component on this
	/// object. The component is looked up when the wait ends, not when the coroutine starts.
	/// </summary>
	IEnumerator playAppear (float delayIs) {
		yield return new WaitForSeconds(delayIs);
		gameObject.GetComponent<Instruction>().gl.ac.playAppear();
	}
	
	/// <summary>
	/// Changes the state only if frame 1 is still shown when the wait ends, so a quick tap into
	/// frame 2 keeps frame 2's state 3.
	/// </summary>
	IEnumerator changeToFat (float delayIs) {
		yield return new WaitForSeconds(delayIs);
		if (currentFrame == 1) {
			typeOfState = 0;
		}
	}

	/// <summary>
	/// Has no currentFrame check. It is started only in frame 3, and the next click destroys this
	/// object, which stops it.
	/// </summary>
	IEnumerator changeToWeird (float delayIs) {
		yield return new WaitForSeconds(delayIs);
		typeOfState = 2;
	}
	
	void populateTheLaser () {
		// Width of the beam row scales with the aspect ratio. For 1920x1080: 1920*10/1080 = 17.78,
		// times 1.1 gives a ratio of about 19.56, and smallBit is 19.56/19 ≈ 1.03.
		float ratio = (float)Screen.width * 10 / (float)Screen.height * 1.1f;
		int howManyAre = 19;
		float smallBit = ratio / howManyAre;
		for (int i = 0; i < howManyAre; i++) {
			GameObject exampPonBal = (GameObject) Instantiate(Resources.Load("BonusUI/LessonLaserBeam"));
			LessonLaserBeam exampPonBalScript = exampPonBal.GetComponent<LessonLaserBeam>();
			// Gives each segment this component so it can read typeOfState.
			exampPonBalScript.theL10 = this;
			exampPonBal.transform.parent = gameObject.transform;
			exampPonBal.transform.localScale = new Vector3(1, 1, 1);
			// Segment i sits at -ratio/2 + i*smallBit. In the example above the row runs from
			// -9.78 to about 8.75, so the last segment is one step short of +ratio/2. Each segment
			// is set 0.1 toward negative local z.
			exampPonBal.transform.localPosition = new Vector3(  ((-ratio*0.5f)+(i*smallBit)),    0,     -0.1f);
		}
	}
	
}
