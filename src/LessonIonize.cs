/*
 * Steps through three tapped frames of a lesson, then calls makeLevel on the gl reference of the
 * Instruction component and destroys itself. Frames one and two pop in text with staggered scale
 * and fade tweens and appear sounds. Frame three adds a repeating sequence run by a chain of
 * coroutines, each started by name from the one before. The chain swaps between the f3NoE, f3Eat1,
 * f3Eat2 and f3PurpleBurst objects, drops f3AtomHolder off the bottom and back in from the top,
 * then starts over. It saves and restores the holder's position and ends once frame3 is no longer
 * active.
 */
using UnityEngine;
using System.Collections;

public class LessonIonize : MonoBehaviour 
{
	public GameObject frame1;
	public GameObject frame2;
	public GameObject frame3;

	/// <summary>
	/// 0 before Start, 1 to 3 for the frames, and 4 on the call that ends the lesson.
	/// </summary>
	private int currentFrame;

	public GameObject f1AddTooMuch;
	public GameObject f1AndYoull;
	public GameObject f1Ionize;
	public GameObject f1Tap;

	public GameObject f2WhichMeans;
	public GameObject f2WillFly;
	public GameObject f2Tap;

	public GameObject f3TwoBursts;
	public GameObject f3AtomHolder;
	public GameObject f3AndYoullLose;
	public GameObject f3PurpleBurst;
	public GameObject f3NoE;
	public GameObject f3Eat1;
	public GameObject f3Eat2;
	
	public GameObject f3Tap;

	/// <summary>
	/// World position of f3AtomHolder, saved in fallOff so that fallIn can put the holder back
	/// after the drop.
	/// </summary>
	private Vector3 whereAtomHolder;
	
	// Use this for initialization
	void Start () 
	{
		currentFrame = 0;
		advanceIt ();
	}
	
	// Update is called once per frame
	void Update () 
	{	
		
		
	}
	
	void OnMouseDown()
	{
		advanceIt ();
	}
	
	private void advanceIt()
	{	
		currentFrame ++;
		
		// There are three frames here, so the fourth call hands off to makeLevel and destroys this
		// object. The return keeps the frame code from running, since Destroy only takes effect at
		// the end of the frame.
		if (currentFrame > 3)
		{
			gameObject.GetComponent<Instruction>().gl.makeLevel();
			Destroy (this.gameObject);
			return;
		}

		
		// Turning off all three roots first leaves only the chosen frame active.
		clearFrames ();
		if(currentFrame == 1) runFrame1();
		if(currentFrame == 2) runFrame2();
		if(currentFrame == 3) runFrame3();
		
		
		
		
	}

	private void clearFrames()
	{
		frame1.SetActive (false);
		frame2.SetActive (false);
		frame3.SetActive (false);
	}

	private void runFrame1()
	{
		frame1.SetActive (true);

		// The lines appear at 0.3, 0.6 and 0.9 s and the tap prompt at 1.2 s. Each scales up from
		// 0.01 over 0.1 s with a matching fade.
		iTween.ScaleFrom
			(f1AddTooMuch, iTween.Hash ("scale", new Vector3 (.01f, .01f, 1),"amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", .3f, "time", .1f));
		iTween.ScaleFrom
			(f1AndYoull, iTween.Hash ("scale", new Vector3 (.01f, .01f, 1),"amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", .6f, "time", .1f));
		iTween.ScaleFrom
			(f1Ionize, iTween.Hash ("scale", new Vector3 (.01f, .01f, 1),"amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", .9f, "time", .1f));
		iTween.ScaleFrom
			(f1Tap, iTween.Hash ("scale", new Vector3 (.01f, .01f, 1),"amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 1.2f, "time", .1f));
	
		StartCoroutine (playAppear(.3f));
		StartCoroutine (playAppear(.6f));
		StartCoroutine (playAppear(.9f));
		StartCoroutine (playAppear(1.2f));

		iTween.FadeFrom(f1AddTooMuch, iTween.Hash("alpha", 1,"amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", .3f, "time", .1f));
		iTween.FadeFrom(f1AndYoull, iTween.Hash("alpha", 1,"amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", .6f, "time", .1f));		
		iTween.FadeFrom(f1Ionize, iTween.Hash("alpha", 1,"amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", .9f, "time", .1f));
		iTween.FadeFrom(f1Tap, iTween.Hash("alpha", 1,"amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 1.2f, "time", .1f));

	}

	private void runFrame2()
	{
		frame2.SetActive (true);

		iTween.ScaleFrom
			(f2WhichMeans, iTween.Hash ("scale", new Vector3 (.01f, .01f, 1),"amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", .3f, "time", .1f));
		iTween.ScaleFrom
			(f2WillFly, iTween.Hash ("scale", new Vector3 (.01f, .01f, 1),"amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", .6f, "time", .1f));
		iTween.ScaleFrom
			(f2Tap, iTween.Hash ("scale", new Vector3 (.01f, .01f, 1),"amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", .9f, "time", .1f));

		
		StartCoroutine (playAppear(.3f));
		StartCoroutine (playAppear(.6f));
		StartCoroutine (playAppear(.9f));

		iTween.FadeFrom(f2WhichMeans, iTween.Hash("alpha", 1,"amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", .3f, "time", .1f));
		iTween.FadeFrom(f2WillFly, iTween.Hash("alpha", 1,"amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", .6f, "time", .1f));		
		iTween.FadeFrom(f2Tap, iTween.Hash("alpha", 1,"amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", .9f, "time", .1f));
		
	}

	private void runFrame3()
	{
		frame3.SetActive (true);

		// Sets the atom to its first look, with only f3Eat1 on, so the loop starts from the same
		// state each time this runs.
		f3NoE.SetActive(false);
		f3Eat1.SetActive (true);
		f3Eat2.SetActive (false);
		f3PurpleBurst.SetActive(false);

		iTween.ScaleFrom
			(f3TwoBursts, iTween.Hash ("scale", new Vector3 (.01f, .01f, 1),"amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", .3f, "time", .1f));
		iTween.ScaleFrom
			(f3AndYoullLose, iTween.Hash ("scale", new Vector3 (.01f, .01f, 1),"amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", .6f, "time", .1f));
		// The tap prompt waits until 1.8 s, after the first burst has shown at 0.7 s.
		iTween.ScaleFrom
			(f3Tap, iTween.Hash ("scale", new Vector3 (.01f, .01f, 1),"amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 1.8f, "time", .1f));
	
		StartCoroutine (playAppear(.3f));
		StartCoroutine (playAppear(.6f));
		StartCoroutine (playAppear(1.8f));

		iTween.FadeFrom(f3TwoBursts, iTween.Hash("alpha", 1,"amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", .3f, "time", .1f));
		iTween.FadeFrom(f3AndYoullLose, iTween.Hash("alpha", 1,"amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", .6f, "time", .1f));		
		iTween.FadeFrom(f3Tap, iTween.Hash("alpha", 1,"amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 1.8f, "time", .1f));

		// Started by name so that each step can stop itself by name. One pass of the chain takes
		// 0.7 × 4 + 0.5 + 0.5 = 3.8 s before it returns to showExcitedRing1.
		StartCoroutine ("showExcitedRing1");
	}

	private IEnumerator showExcitedRing1()
	{
		// The sequence runs like this. At 0.7 s the burst shows with f3Eat2. 0.7 s later the burst
		// hides, and after another 0.7 s it shows again with f3NoE. 0.7 s after that it hides. 0.5
		// s later the holder drops, and 0.5 s after that it falls back in with f3Eat1.
		yield return new WaitForSeconds (.7f);

		StopCoroutine ("showExcitedRing1");

		// Every step checks this after its wait: if frame3 has been turned off, the chain ends
		// here and no next step starts.
		if (frame3.activeSelf == false) yield break;

		f3NoE.SetActive(false);
		f3Eat1.SetActive (false);
		f3Eat2.SetActive (true);
		f3PurpleBurst.SetActive(true);
		// The sound is skipped when gl is null, but the visual steps still run.
		if(gameObject.GetComponent<Instruction>().gl!=null) gameObject.GetComponent<Instruction>().gl.ac.playViolet();
		StartCoroutine ("endExcitedRing1");
	}

	private IEnumerator endExcitedRing1()
	{
		yield return new WaitForSeconds (.7f);
		
		StopCoroutine ("endExcitedRing1");

		if (frame3.activeSelf == false) yield break;

		f3NoE.SetActive(false);
		f3Eat1.SetActive (false);
		f3Eat2.SetActive (true);
		f3PurpleBurst.SetActive(false);

		StartCoroutine ("showExcitedRing2");
	}

	private IEnumerator showExcitedRing2()
	{
		yield return new WaitForSeconds (.7f);
		
		StopCoroutine ("showExcitedRing2");

		if (frame3.activeSelf == false) yield break;

		f3NoE.SetActive(true);
		f3Eat1.SetActive (false);
		f3Eat2.SetActive (false);
		f3PurpleBurst.SetActive(true);
		if(gameObject.GetComponent<Instruction>().gl!=null) gameObject.GetComponent<Instruction>().gl.ac.playViolet();

		StartCoroutine ("endExcitedRing2");
	}

	private IEnumerator endExcitedRing2()
	{
		yield return new WaitForSeconds (.7f);
		
		StopCoroutine ("endExcitedRing2");

		if (frame3.activeSelf == false) yield break;

		f3NoE.SetActive(true);
		f3Eat1.SetActive (false);
		f3Eat2.SetActive (false);
		f3PurpleBurst.SetActive(false);

		StartCoroutine ("fallOff");
	}

	private IEnumerator fallOff()
	{
		yield return new WaitForSeconds (.5f);
		
		StopCoroutine ("fallOff");

		if(frame3.activeSelf==false) yield break;

		// Captured every pass, just before the drop, so fallIn has the resting position to return
		// to.
		whereAtomHolder = f3AtomHolder.transform.position;

		// Drops to world y = -7 over 0.5 s with easeInExpo, which starts slow and speeds up. x and
		// z are left as they are.
		iTween.MoveTo
			(f3AtomHolder, iTween.Hash ("y", -7,"easetype", iTween.EaseType.easeInExpo, "delay", 0f,  "time", .5f));

		f3NoE.SetActive(true);
		f3Eat1.SetActive (false);
		f3Eat2.SetActive (false);
		f3PurpleBurst.SetActive(false);

		StartCoroutine ("fallIn");
	}

	private IEnumerator fallIn()
	{
		yield return new WaitForSeconds (.5f);
		
		StopCoroutine ("fallOff");

		if(frame3.activeSelf==false) yield break;

		// Jumps to y = 7 at the saved x and z, then tweens down to the saved y, so the atom seems
		// to fall in from above.
		f3AtomHolder.transform.position  = new Vector3(whereAtomHolder.x, 7, whereAtomHolder.z);
		
		iTween.MoveTo
			(f3AtomHolder, iTween.Hash ("y", whereAtomHolder.y,"easetype", iTween.EaseType.easeInExpo, "delay", 0f,  "time", .5f));

		// Back to the look set by runFrame3, ready for showExcitedRing1 to begin the next pass.
		f3NoE.SetActive(false);
		f3Eat1.SetActive (true);
		f3Eat2.SetActive (false);
		f3PurpleBurst.SetActive(false);

		StartCoroutine ("showExcitedRing1");
	}


	private IEnumerator playPChew(float delayIs)
	{
		yield return new WaitForSeconds (delayIs);

		if(gameObject.GetComponent<Instruction>().gl!=null) gameObject.GetComponent<Instruction>().gl.ac.playPChew();
	}
	
	private IEnumerator playAppear(float delayIs)
	{
		yield return new WaitForSeconds (delayIs);
		
		// The sound is skipped when gl is null; the wait still keeps the call timed to its tween.
		if(gameObject.GetComponent<Instruction>().gl!=null) gameObject.GetComponent<Instruction>().gl.ac.playAppear();			
	}

}
