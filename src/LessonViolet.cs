/*
 * Runs a three-step tutorial intro. Start shows frame 1, each click on this object's collider
 * advances a step, and the click after frame 3 calls makeLevel on the Instruction component's gl
 * and destroys this object. Each frame pops its captions in with staggered scale and fade tweens,
 * each paired with an appear sound. Frame 2 cycles three ring images in a 1.5 s loop. Frame 3
 * loops a laser flash that swaps ring images, then drops and restores the atom group. These loops
 * are coroutine chains that never check which frame is active, so they keep running until this
 * object is destroyed.
 */
using UnityEngine;
using System.Collections;

public class LessonViolet : MonoBehaviour {

	public GameObject frame1;
	public GameObject frame2;
	public GameObject frame3;

	/// <summary>
	/// Index of the step on screen, 1 to 3; it is 0 only until Start's first advance.
	/// </summary>
	int currentFrame;

	public GameObject f1Lasers;
	public GameObject f1Add;
	public GameObject f1Energy;
	public GameObject f1ToTheElectrons;
	public GameObject f1Tap;
	
	public GameObject f2TheMoreEnergy;
	public GameObject f2TheFurtherOut;
	public GameObject f2InnerMost;
	public GameObject f2SecondRing;
	public GameObject f2ThirdRing;
	public GameObject f2Tap;
	
	public GameObject f3Violet;
	public GameObject f3AtomHolder;
	public GameObject f3LaserLightLifts;
	public GameObject f3AnElectronFrom;
	public GameObject f3ToTheSecondRing;
	public GameObject f3LightImg;
	public GameObject f3Ring1Img;
	public GameObject f3Ring2Img;
	public GameObject f3Tap;
	/// <summary>
	/// Overwritten on each drop with the atom group's current position, so any value set on it in
	/// the Inspector is replaced before fallIn reads it.
	/// </summary>
	public Vector3 whereAtomHolder;

	// Use this for initialization
	void Start () {
		// Starting at 0 lets advanceIt bring up frame 1 through the same reset and animation path
		// as the later frames.
		currentFrame = 0;
		advanceIt();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	/// <summary>
	/// Unity calls this when this object's collider is clicked, so the object needs a collider
	/// covering the tap area.
	/// </summary>
	void OnMouseDown() {
		advanceIt();
	}
	
	void advanceIt() {
		currentFrame++;
		// Example: the fourth click raises the count from 3 to 4 and ends the tutorial instead of
		// showing a frame.
		if(currentFrame > 3) {
			//go to the real lesson
			GetComponent<Instruction>().gl.makeLevel();
			// Destroying the object stops every coroutine on this component, which is the only
			// thing that ends the ring and laser loops.
			Destroy(this.gameObject);
			return;
		}
		
		// Only the chosen frame stays visible. The loops here do not watch activeSelf, so this
		// changes what is shown but does not stop them.
		clearFrames();
		
		if(currentFrame == 1) {
			runFrame1();
		}
		
		if(currentFrame == 2) {
			runFrame2();
		}
		
		if(currentFrame == 3) {
			runFrame3();
		}
	}
	
	void clearFrames() {
		frame1.SetActive(false);
		frame2.SetActive(false);
		frame3.SetActive(false);
	}
	
	//full-on zap!
	void runFrame1() {
		frame1.SetActive(true);
		
		// ScaleFrom starts each item at 0.01 of its x and y size and grows it back to its own
		// scale in 0.1 s with an overshoot. The delays of 0.3, 0.6, 0.9, 1.2 and 1.5 s reveal the
		// items one at a time.
		iTween.ScaleFrom(f1Lasers, iTween.Hash("scale", new Vector3(0.01f, 0.01f, 1f),
		                                       "amount", 0,
		                                       "easetype", iTween.EaseType.easeOutBack,
		                                       "delay", 0.3f,
		                                       "time", 0.1f) );
		iTween.ScaleFrom(f1Add, iTween.Hash("scale", new Vector3(0.01f, 0.01f, 1f),
		                                        "amount", 0,
		                                        "easetype", iTween.EaseType.easeOutBack,
		                                        "delay", 0.6f,
		                                        "time", 0.1f) );
		iTween.ScaleFrom(f1Energy, iTween.Hash("scale", new Vector3(0.01f, 0.01f, 1f),
		                                           "amount", 0,
		                                           "easetype", iTween.EaseType.easeOutBack,
		                                           "delay", 0.9f,
		                                           "time", 0.1f) );
		
		iTween.ScaleFrom(f1ToTheElectrons, iTween.Hash("scale", new Vector3(0.01f, 0.01f, 1f),
		                                       "amount", 0,
		                                       "easetype", iTween.EaseType.easeOutBack,
		                                       "delay", 1.2f,
		                                       "time", 0.1f) );
		
		iTween.ScaleFrom(f1Tap, iTween.Hash("scale", new Vector3(0.01f, 0.01f, 1f),
		                                    "amount", 0,
		                                    "easetype", iTween.EaseType.easeOutBack,
		                                    "delay", 1.5f,
		                                    "time", 0.1f) );
		
		// Each delay matches one pop-in delay above, so a sound plays as each item appears.
		StartCoroutine(playAppear(0.3f));
		StartCoroutine(playAppear(0.6f));
		StartCoroutine(playAppear(0.9f));
		StartCoroutine(playAppear(1.2f));
		StartCoroutine(playAppear(1.5f));
		///////////////////////
		iTween.FadeFrom(f1Lasers, iTween.Hash("alpha", 1,
		                                       "amount", 0,
		                                       "easetype", iTween.EaseType.easeOutBack,
		                                       "delay", 0.3f,
		                                       "time", 0.1f) );
		// The fades reuse the delays and 0.1 s time of the scale tweens, so each item fades from
		// alpha 1 to its own alpha while it grows.
		iTween.FadeFrom(f1Add, iTween.Hash("alpha", 1,
		                                        "amount", 0,
		                                        "easetype", iTween.EaseType.easeOutBack,
		                                        "delay", 0.6f,
		                                        "time", 0.1f) );
		iTween.FadeFrom(f1Energy, iTween.Hash("alpha", 1,
		                                           "amount", 0,
		                                           "easetype", iTween.EaseType.easeOutBack,
		                                           "delay", 0.9f,
		                                           "time", 0.1f) );
		
		iTween.FadeFrom(f1ToTheElectrons, iTween.Hash("alpha", 1,
		                                       "amount", 0,
		                                       "easetype", iTween.EaseType.easeOutBack,
		                                       "delay", 1.2f,
		                                       "time", 0.1f) );
		
		iTween.FadeFrom(f1Tap, iTween.Hash("alpha", 1,
		                                    "amount", 0,
		                                    "easetype", iTween.EaseType.easeOutBack,
		                                    "delay", 1.5f,
		                                    "time", 0.1f) );
		
	}
	
	//pop, then pow!!!!
	void runFrame2() {
		frame2.SetActive(true);
		// Frame 2 starts on the innermost ring, and the ring loop moves to the second ring after
		// 0.5 s.
		f2InnerMost.SetActive(true);
		f2SecondRing.SetActive(false);
		f2ThirdRing.SetActive(false);
		
		// The delays here are 0.3, 0.9 and 2.0 s, and the playAppear calls below use the same
		// three values so each sound lines up with its item.
		iTween.ScaleFrom(f2TheMoreEnergy, iTween.Hash("scale", new Vector3(0.01f, 0.01f, 1f),
		                                       "amount", 0,
		                                       "easetype", iTween.EaseType.easeOutBack,
		                                       "delay", 0.3f,
		                                       "time", 0.1f) );
		iTween.ScaleFrom(f2TheFurtherOut, iTween.Hash("scale", new Vector3(0.01f, 0.01f, 1f),
		                                     "amount", 0,
		                                     "easetype", iTween.EaseType.easeOutBack,
		                                     "delay", 0.9f,
		                                     "time", 0.1f) );
		iTween.ScaleFrom(f2Tap, iTween.Hash("scale", new Vector3(0.01f, 0.01f, 1f),
		                                    "amount", 0,
		                                    "easetype", iTween.EaseType.easeOutBack,
		                                    "delay", 2.0f,
		                                    "time", 0.1f) );
		
		StartCoroutine(playAppear(0.3f));
		StartCoroutine(playAppear(0.9f));
		StartCoroutine(playAppear(2.0f));
		///////////////////////
		iTween.FadeFrom(f2TheMoreEnergy, iTween.Hash("alpha", 1,
		                                       "amount", 0,
		                                       "easetype", iTween.EaseType.easeOutBack,
		                                       "delay", 0.3f,
		                                       "time", 0.1f) );
		iTween.FadeFrom(f2TheFurtherOut, iTween.Hash("alpha", 1,
		                                     "amount", 0,
		                                     "easetype", iTween.EaseType.easeOutBack,
		                                     "delay", 0.9f,
		                                     "time", 0.1f) );
		iTween.FadeFrom(f2Tap, iTween.Hash("alpha", 1,
		                                    "amount", 0,
		                                    "easetype", iTween.EaseType.easeOutBack,
		                                    "delay", 2.0f,
		                                    "time", 0.1f) );
		
		// Starts the ring loop. Every 0.5 s it moves from the inner ring to the second, then the
		// third, then back to the inner ring, 1.5 s per cycle, with exactly one ring image shown
		// at a time.
		StartCoroutine("showSecondRing");
	}
	
	IEnumerator showSecondRing() {
		
		yield return new WaitForSeconds(0.5f);
		f2InnerMost.SetActive(false);
		f2SecondRing.SetActive(true);
		f2ThirdRing.SetActive(false);
		StopCoroutine("showSecondRing");
		StartCoroutine("showThirdRing");	
	}
	
	IEnumerator showThirdRing() {
		
		yield return new WaitForSeconds(0.5f);
		f2InnerMost.SetActive(false);
		f2SecondRing.SetActive(false);
		f2ThirdRing.SetActive(true);
		StopCoroutine("showThirdRing");
		StartCoroutine("showFirstRing");	
	}
	
	IEnumerator showFirstRing() {
		
		yield return new WaitForSeconds(0.5f);
		f2InnerMost.SetActive(true);
		f2SecondRing.SetActive(false);
		f2ThirdRing.SetActive(false);
		StopCoroutine("showFirstRing");
		// The loop has no exit test; it keeps restarting until this object is destroyed, even
		// after the player has moved on to frame 3.
		StartCoroutine("showSecondRing");	
	}
	
	void runFrame3() {
		frame3.SetActive(true);
		// Frame 3 starts with ring 1 shown and both ring 2 and the light hidden.
		f3Ring1Img.SetActive(true);
		f3Ring2Img.SetActive(false);
		f3LightImg.SetActive(false);
		
		// Captions pop in at 0.3, 0.6, 0.9, 1.5 and 1.8 s, each matched by a playAppear call with
		// the same delay.
		iTween.ScaleFrom(f3Violet, iTween.Hash("scale", new Vector3(0.01f, 0.01f, 1f),
		                                         "amount", 0,
		                                         "easetype", iTween.EaseType.easeOutBack,
		                                         "delay", 0.3f,
		                                         "time", 0.1f) );
		iTween.ScaleFrom(f3LaserLightLifts, iTween.Hash("scale", new Vector3(0.01f, 0.01f, 1f),
		                                        "amount", 0,
		                                        "easetype", iTween.EaseType.easeOutBack,
		                                        "delay", 0.6f,
		                                        "time", 0.1f) );
		iTween.ScaleFrom(f3AnElectronFrom, iTween.Hash("scale", new Vector3(0.01f, 0.01f, 1f),
		                                    "amount", 0,
		                                    "easetype", iTween.EaseType.easeOutBack,
		                                    "delay", 0.9f,
		                                    "time", 0.1f) );		
		iTween.ScaleFrom(f3ToTheSecondRing, iTween.Hash("scale", new Vector3(0.01f, 0.01f, 1f),
		                                               "amount", 0,
		                                               "easetype", iTween.EaseType.easeOutBack,
		                                               "delay", 1.5f,
		                                               "time", 0.1f) );
		
		iTween.ScaleFrom(f3Tap, iTween.Hash("scale", new Vector3(0.01f, 0.01f, 1f),
		                                    "amount", 0,
		                                    "easetype", iTween.EaseType.easeOutBack,
		                                    "delay", 1.8f,
		                                    "time", 0.1f) );		
		
		StartCoroutine(playAppear(0.3f));
		StartCoroutine(playAppear(0.6f));
		StartCoroutine(playAppear(0.9f));
		StartCoroutine(playAppear(1.5f));
		StartCoroutine(playAppear(1.8f));
		///////////////////////
		iTween.FadeFrom(f3Violet, iTween.Hash("alpha", 1,
		                                         "amount", 0,
		                                         "easetype", iTween.EaseType.easeOutBack,
		                                         "delay", 0.3f,
		                                         "time", 0.1f) );
		iTween.FadeFrom(f3LaserLightLifts, iTween.Hash("alpha", 1,
		                                        "amount", 0,
		                                        "easetype", iTween.EaseType.easeOutBack,
		                                        "delay", 0.6f,
		                                        "time", 0.1f) );
		iTween.FadeFrom(f3AnElectronFrom, iTween.Hash("alpha", 1,
		                                    "amount", 0,
		                                    "easetype", iTween.EaseType.easeOutBack,
		                                    "delay", 0.9f,
		                                    "time", 0.1f) );		
		iTween.FadeFrom(f3ToTheSecondRing, iTween.Hash("alpha", 1,
		                                               "amount", 0,
		                                               "easetype", iTween.EaseType.easeOutBack,
		                                               "delay", 1.5f,
		                                               "time", 0.1f) );
		
		iTween.FadeFrom(f3Tap, iTween.Hash("alpha", 1,
		                                    "amount", 0,
		                                    "easetype", iTween.EaseType.easeOutBack,
		                                    "delay", 1.8f,
		                                    "time", 0.1f) );		
		
		// Starts a loop of about 3.8 s. At 1.3 s the light shows with the violet sound, and at
		// least a frame later ring 2 replaces ring 1. Then 1.5 s later the light goes off, and 0.5
		// s after that the group drops. After another 0.5 s it falls back in with ring 1 shown,
		// and the loop starts over.
		StartCoroutine("fireLaser");
	}
	
	IEnumerator fireLaser() {
		yield return new WaitForSeconds(1.3f);

		// Ring 1 stays visible while the light first appears; showExcitedRing then swaps it for
		// ring 2.
		f3Ring1Img.SetActive(true);
		f3Ring2Img.SetActive(false);
		f3LightImg.SetActive(true);

		if(GetComponent<Instruction>().gl != null) {
			GetComponent<Instruction>().gl.ac.playViolet();
		}
		
		StopCoroutine("fireLaser");
		StartCoroutine("showExcitedRing");
	}
	
	IEnumerator showExcitedRing() {
		
		// A zero-second wait still yields for at least a frame, so ring 2 replaces ring 1 just
		// after the light shows, not at the same moment.
		yield return new WaitForSeconds(0.0f);
		f3Ring1Img.SetActive(false);
		f3Ring2Img.SetActive(true);
		f3LightImg.SetActive(true);
		StopCoroutine("showExcitedRing");
		StartCoroutine("endExcitedRing");	
	}
	
	IEnumerator endExcitedRing() {
		
		yield return new WaitForSeconds(1.5f);
		f3Ring1Img.SetActive(false);
		f3Ring2Img.SetActive(true);
		f3LightImg.SetActive(false);
		StopCoroutine("endExcitedRing");
		StartCoroutine("fallOff");	
	}

	IEnumerator fallOff() {
		
		yield return new WaitForSeconds(0.5f);

		// The position is read on every pass. fallIn's return tween ends 0.5 s after it starts and
		// the next capture comes 3.3 s later, so the stored value is the rest position.
		whereAtomHolder = f3AtomHolder.transform.position;
		// Only the y key is given, so x and z stay put while the group slides to y = -7 over 0.5
		// s.
		iTween.MoveTo(f3AtomHolder, iTween.Hash("y", -7,
		                                        "easetype", iTween.EaseType.easeInBack,
		                                        "delay", 0.0f,
		                                        "time", 0.5f) );
		f3Ring1Img.SetActive(false);
		f3Ring2Img.SetActive(true);
		f3LightImg.SetActive(false);
		StopCoroutine("fallOff");
		StartCoroutine ("fallIn");
	}
	
	IEnumerator fallIn() {
		
		yield return new WaitForSeconds(0.5f);

		// Snaps the group to y = 7 at its stored x and z, then tweens y back to the rest height,
		// so it appears to fall in from above.
		f3AtomHolder.transform.position = new Vector3(whereAtomHolder.x, 7, whereAtomHolder.z);
		iTween.MoveTo(f3AtomHolder, iTween.Hash("y", whereAtomHolder.y,
		                                        "easetype", iTween.EaseType.easeInBack,
		                                        "delay", 0.0f,
		                                        "time", 0.5f) );
		// Resets to ring 1 with no light, the state fireLaser expects when the loop starts again.
		f3Ring1Img.SetActive(true);
		f3Ring2Img.SetActive(false);
		f3LightImg.SetActive(false);
		StopCoroutine("fallOff");
		StartCoroutine("fireLaser");	
	}
	
	/// <summary>
	/// Waits delayIs seconds, then calls playViolet on gl.ac if gl is set.
	/// </summary>
	IEnumerator playLaser(float delayIs) {
		yield return new WaitForSeconds(delayIs);
		if(GetComponent<Instruction>().gl != null) {
			GetComponent<Instruction>().gl.ac.playViolet();
		}
	}
	
	/// <summary>
	/// Waits delayIs seconds, then plays the appear sound. Each call is its own coroutine, so
	/// several can be waiting at once with different delays.
	/// </summary>
	IEnumerator playAppear(float delayIs) {
		yield return new WaitForSeconds(delayIs);
		if(GetComponent<Instruction>().gl != null) {
			GetComponent<Instruction>().gl.ac.playAppear();
		}
	}
	
}
