/*
 * Runs a three-step tutorial intro shown before a level. Each step turns on one frame object, pops
 * its captions in with staggered scale and fade tweens, and plays a sound as each caption appears.
 * Start shows the first frame, and each click on this object's collider goes through advanceIt.
 * The click after the third frame asks the Instruction component's gl to build the level, then
 * destroys this object. Frames two and three run looping animations as chains of coroutines. Each
 * link waits, changes what is shown and starts the next link, and each checks that its frame is
 * still active, so leaving the frame ends the chain.
 */
using UnityEngine;
using System.Collections;

public class LessonOrange : MonoBehaviour {

	public GameObject frame1;
	public GameObject frame2;
	public GameObject frame3;

	/// <summary>
	/// Index of the step on screen, 1 to 3; it is 0 only until Start's first advance.
	/// </summary>
	int currentFrame;

	public GameObject f1Orange;
	public GameObject f1LightIs;
	public GameObject f1WeakerThan;
	public GameObject f1Violet;
	public GameObject f1Tap;

	public GameObject f2ItCant;
	public GameObject f2UpTo;
	public GameObject f2OrangeBurst;
	public GameObject f2Tap;

	public GameObject f3ButItCan;
	public GameObject f3FromThe;
	public GameObject f3OrangeBurst;
	public GameObject f3Eat2;
	public GameObject f3Eat3;
	public GameObject f3Tap;
	public GameObject f3AtomHolder;
	/// <summary>
	/// Rest position of the atom group, taken just before it drops so that fallIn can bring it back
	/// to the same spot.
	/// </summary>
	Vector3 whereAtomHolder;

	// Use this for initialization
	void Start () {
		// Starting at 0 lets the shared advance path bring up frame 1, so the first frame gets the
		// same reset and animations as the later ones.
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
		// Example: the fourth click raises the count from 3 to 4, which ends the tutorial instead
		// of showing a frame.
		currentFrame++;
		if(currentFrame > 3) {
			//go to the real lesson
			GetComponent<Instruction>().gl.makeLevel();
			// Destroying the object also stops every coroutine still running on this component,
			// including the frame-two and frame-three loops.
			Destroy(this.gameObject);
			return;
		}

		// Hiding all three frames first leaves only the chosen frame active. The coroutine loops
		// test activeSelf on their own frame, so this is what stops the previous frame's loop.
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

	//full-on orange lada!
	void runFrame1() {
		frame1.SetActive(true);

		// ScaleFrom starts each item at 0.01 of its x and y size and grows it back to its own
		// scale in 0.1 s with an overshoot. The delays of 0.3, 0.6, 0.9, 1.2 and 1.5 s reveal the
		// items one after another.
		iTween.ScaleFrom(f1Orange, iTween.Hash("scale", new Vector3(0.01f, 0.01f, 1f),
		                                       "amount", 0,
		                                       "easetype", iTween.EaseType.easeOutBack,
		                                       "delay", 0.3f,
		                                       "time", 0.1f) );
		iTween.ScaleFrom(f1LightIs, iTween.Hash("scale", new Vector3(0.01f, 0.01f, 1f),
		                                        "amount", 0,
		                                        "easetype", iTween.EaseType.easeOutBack,
		                                        "delay", 0.6f,
		                                        "time", 0.1f) );
		iTween.ScaleFrom(f1WeakerThan, iTween.Hash("scale", new Vector3(0.01f, 0.01f, 1f),
		                                           "amount", 0,
		                                           "easetype", iTween.EaseType.easeOutBack,
		                                           "delay", 0.9f,
		                                           "time", 0.1f) );
		
		iTween.ScaleFrom(f1Violet, iTween.Hash("scale", new Vector3(0.01f, 0.01f, 1f),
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
		iTween.FadeFrom(f1Orange, iTween.Hash("alpha", 1,
		                                       "amount", 0,
		                                       "easetype", iTween.EaseType.easeOutBack,
		                                       "delay", 0.3f,
		                                       "time", 0.1f) );
		// The fades use the same delays and 0.1 s time as the scale tweens, so each item fades
		// from alpha 1 to its own alpha while it grows.
		iTween.FadeFrom(f1LightIs, iTween.Hash("alpha", 1,
		                                        "amount", 0,
		                                        "easetype", iTween.EaseType.easeOutBack,
		                                        "delay", 0.6f,
		                                        "time", 0.1f) );
		iTween.FadeFrom(f1WeakerThan, iTween.Hash("alpha", 1,
		                                           "amount", 0,
		                                           "easetype", iTween.EaseType.easeOutBack,
		                                           "delay", 0.9f,
		                                           "time", 0.1f) );
		
		iTween.FadeFrom(f1Violet, iTween.Hash("alpha", 1,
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
		// The burst starts hidden so that the flash loop turns it on first, half a second in.
		frame2.SetActive(true);
		f2OrangeBurst.SetActive(false);

		iTween.ScaleFrom(f2ItCant, iTween.Hash("scale", new Vector3(0.01f, 0.01f, 1f),
		                                       "amount", 0,
		                                       "easetype", iTween.EaseType.easeOutBack,
		                                       "delay", 0.3f,
		                                       "time", 0.1f) );
		iTween.ScaleFrom(f2UpTo, iTween.Hash("scale", new Vector3(0.01f, 0.01f, 1f),
		                                     "amount", 0,
		                                     "easetype", iTween.EaseType.easeOutBack,
		                                     "delay", 0.6f,
		                                     "time", 0.1f) );
		iTween.ScaleFrom(f2Tap, iTween.Hash("scale", new Vector3(0.01f, 0.01f, 1f),
		                                    "amount", 0,
		                                    "easetype", iTween.EaseType.easeOutBack,
		                                    "delay", 0.9f,
		                                    "time", 0.1f) );

		StartCoroutine(playAppear(0.3f));
		StartCoroutine(playAppear(0.6f));
		StartCoroutine(playAppear(0.9f));
		///////////////////////
		iTween.FadeFrom(f2ItCant, iTween.Hash("alpha", 1,
		                                       "amount", 0,
		                                       "easetype", iTween.EaseType.easeOutBack,
		                                       "delay", 0.3f,
		                                       "time", 0.1f) );
		iTween.FadeFrom(f2UpTo, iTween.Hash("alpha", 1,
		                                     "amount", 0,
		                                     "easetype", iTween.EaseType.easeOutBack,
		                                     "delay", 0.6f,
		                                     "time", 0.1f) );
		iTween.FadeFrom(f2Tap, iTween.Hash("alpha", 1,
		                                    "amount", 0,
		                                    "easetype", iTween.EaseType.easeOutBack,
		                                    "delay", 0.9f,
		                                    "time", 0.1f) );

		// Started by name so that it can be stopped by name. The loop stays off for 0.5 s and on
		// for 1 s, playing the orange sound each time it turns on, for as long as frame 2 stays
		// active.
		StartCoroutine("flashOrange2");
	}

	//flash the orange a bit
	IEnumerator flashOrange2() {
		
		yield return new WaitForSeconds(0.5f);
		StopCoroutine("flashOrange2");
		
		// Once a click has moved to another frame, frame2 is inactive, so the chain stops here
		// without showing the burst or starting the next link.
		if(frame2.activeSelf) {
			f2OrangeBurst.SetActive(true);

			// The sound plays only when gl is set; without it the frame still animates, silently.
			if(GetComponent<Instruction>().gl != null) {
				GetComponent<Instruction>().gl.ac.playOrange();
			}

			StartCoroutine("offOrange2");	
		}
	}
	
	IEnumerator offOrange2() {
		
		yield return new WaitForSeconds(1f);
		StopCoroutine("offOrange2");
		
		// This is the off half of the loop; restarting flashOrange2 closes the 1.5 s cycle.
		if(frame2.activeSelf) {
			f2OrangeBurst.SetActive(false);
			StartCoroutine("flashOrange2");	
		}
	}

	void runFrame3() {
		frame3.SetActive(true);
		// Frame 3 starts in its first state, with Eat2 shown and Eat3 and the burst hidden.
		f3Eat2.SetActive(true);
		f3Eat3.SetActive(false);
		f3OrangeBurst.SetActive(false);
				
		iTween.ScaleFrom(f3ButItCan, iTween.Hash("scale", new Vector3(0.01f, 0.01f, 1f),
		                                         "amount", 0,
		                                         "easetype", iTween.EaseType.easeOutBack,
		                                         "delay", 0.3f,
		                                         "time", 0.1f) );
		iTween.ScaleFrom(f3FromThe, iTween.Hash("scale", new Vector3(0.01f, 0.01f, 1f),
		                                        "amount", 0,
		                                        "easetype", iTween.EaseType.easeOutBack,
		                                        "delay", 0.9f,
		                                        "time", 0.1f) );
		iTween.ScaleFrom(f3Tap, iTween.Hash("scale", new Vector3(0.01f, 0.01f, 1f),
		                                    "amount", 0,
		                                    "easetype", iTween.EaseType.easeOutBack,
		                                    "delay", 1.8f,
		                                    "time", 0.1f) );		
		
		StartCoroutine(playAppear(0.3f));
		StartCoroutine(playAppear(0.9f));
		StartCoroutine(playAppear(1.8f));
		///////////////////////
		iTween.FadeFrom(f3ButItCan, iTween.Hash("alpha", 1,
		                                         "amount", 0,
		                                         "easetype", iTween.EaseType.easeOutBack,
		                                         "delay", 0.3f,
		                                         "time", 0.1f) );
		iTween.FadeFrom(f3FromThe, iTween.Hash("alpha", 1,
		                                        "amount", 0,
		                                        "easetype", iTween.EaseType.easeOutBack,
		                                        "delay", 0.9f,
		                                        "time", 0.1f) );
		iTween.FadeFrom(f3Tap, iTween.Hash("alpha", 1,
		                                    "amount", 0,
		                                    "easetype", iTween.EaseType.easeOutBack,
		                                    "delay", 1.8f,
		                                    "time", 0.1f) );
		
		// Starts a 4 s loop. After 1.5 s the burst and Eat3 come on with the orange sound, and 1.5
		// s later the burst goes off. After another 0.5 s the atom group drops, and 0.5 s after
		// that it falls back in from above and the loop returns here.
		StartCoroutine("goToThree");
	}
	
	IEnumerator goToThree() {
		
		yield return new WaitForSeconds(1.5f);
		StopCoroutine("goToThree");
		
		// Same guard as in frame 2: the loop runs only while frame 3 is shown.
		if(frame3.activeSelf) {
			f3Eat2.SetActive(false);
			f3Eat3.SetActive(true);
			f3OrangeBurst.SetActive(true);

			if(GetComponent<Instruction>().gl != null) {
				GetComponent<Instruction>().gl.ac.playOrange();
			}

			StartCoroutine ("endThree");
		}
	}

	IEnumerator endThree() {
		
		yield return new WaitForSeconds(1.5f);
		StopCoroutine("endThree");
		
		if(frame3.activeSelf) {
			f3Eat2.SetActive(false);
			f3Eat3.SetActive(true);
			f3OrangeBurst.SetActive(false);

			StartCoroutine("fallOff");
		}
	}

	IEnumerator fallOff() {
		
		yield return new WaitForSeconds(0.5f);
		StopCoroutine("fallOff");
		
		if(frame3.activeSelf) {
			// The position is read on every pass. The return tween in fallIn takes 0.5 s and the
			// next capture comes 3.5 s later, so the stored value is the rest position and never a
			// point in mid-move.
			whereAtomHolder = f3AtomHolder.transform.position;
			// Only the y key is given, so x and z stay put while the group slides down to y = -7
			// over 0.5 s, easing in with a small pull back first.
			iTween.MoveTo(f3AtomHolder, iTween.Hash("y", -7,
		                                        "easetype", iTween.EaseType.easeInBack,
		                                        "delay", 0.0f,
		                                        "time", 0.5f) );
			
			
			f3Eat2.SetActive(false);
			f3Eat3.SetActive(true);
			f3OrangeBurst.SetActive(false);

			StartCoroutine ("fallIn");
		}
	}

	IEnumerator fallIn() {
		
		yield return new WaitForSeconds(0.5f);
		StopCoroutine("fallOff");
		
		if(frame3.activeSelf) {
			// Snaps the group to y = 7 at its original x and z, then tweens y back to the stored
			// rest height, so the group appears to fall in from above.
			f3AtomHolder.transform.position = new Vector3(whereAtomHolder.x, 7, whereAtomHolder.z);
			iTween.MoveTo(f3AtomHolder, iTween.Hash("y", whereAtomHolder.y,
			                                       "easetype", iTween.EaseType.easeInBack,
			                                       "delay", 0.0f,
			                                       "time", 0.5f) );
			
			
			f3Eat2.SetActive(true);
			f3Eat3.SetActive(false);
			f3OrangeBurst.SetActive(false);

			StartCoroutine("goToThree");
		}
	}

	/// <summary>
	/// Waits delayIs seconds, then calls playPChew on gl.ac if gl is set.
	/// </summary>
	IEnumerator playPChew(float delayIs) {
		yield return new WaitForSeconds(delayIs);
		if(GetComponent<Instruction>().gl != null) {
			GetComponent<Instruction>().gl.ac.playPChew();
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
