/*
 * Runs a two-frame lesson that the player taps through. Start shows frame one and each click on
 * this object's collider moves on; the click after frame two calls makeLevel on the gl reference
 * of the Instruction component and destroys this object. Each frame turns on only its own root,
 * then schedules pop-in scale and fade tweens with appear sounds queued on the same delays.
 */
using UnityEngine;
using System.Collections;

public class Lesson9 : MonoBehaviour 
{
	public GameObject frame1;
	public GameObject frame2;

	public GameObject muonText;
	public GameObject areLikeText;
	public GameObject heavyElectronsText;
	public GameObject muon1;
	public GameObject electron1;

	public GameObject muonsStick;
	public GameObject toANuc;

	public GameObject hydroE;
	public GameObject hydroM;

	public GameObject tapText1;
	public GameObject tapText2;

	/// <summary>
	/// 0 before Start, 1 or 2 while a frame is shown, and 3 on the call that ends the lesson.
	/// </summary>
	private int currentFrame;
	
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
		// The first call comes from Start, so currentFrame goes from 0 to 1 without a tap.
		currentFrame ++;
		
		if (currentFrame > 2)
		{
			// Hands off to makeLevel first. The return keeps the frame code from running on this
			// object, which stays alive until the end of the frame.
			gameObject.GetComponent<Instruction>().gl.makeLevel();
			Destroy (this.gameObject);
			return;
		}
		
		
		// Turning off both roots before running a frame keeps the frames from overlapping.
		clearFrames ();
		if(currentFrame == 1) runFrame1();
		if (currentFrame == 2) runFrame2 ();




	}
	
	private void clearFrames()
	{
		frame1.SetActive (false);
		frame2.SetActive (false);
		
	}
	
	private void onMoveStart()
	{
		
	}
	
	private void runFrame1()
	{
		frame1.SetActive (true);

		// The text lines pop in at 0.3, 0.6 and 0.9 s. The electron pops in at 1.3 s and the muon
		// at 1.9 s, both from 0.9 scale, and the tap prompt at 2.1 s. Each tween takes 0.1 s.
		iTween.ScaleFrom
			(muonText, iTween.Hash ("scale", new Vector3 (.01f, .01f, 1),"amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", .3f, "time", .1f));
		iTween.ScaleFrom
			(areLikeText, iTween.Hash ("scale", new Vector3 (.01f, .01f, 1),"amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", .6f, "time", .1f));		
		iTween.ScaleFrom
			(heavyElectronsText, iTween.Hash ("scale", new Vector3 (.01f, .01f, 1),"amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", .9f, "time", .1f));
		iTween.ScaleFrom
			(electron1, iTween.Hash ("scale", new Vector3 (.9f, .9f, 1),"amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 1.3f, "time", .1f));
		iTween.ScaleFrom
			(muon1, iTween.Hash ("scale", new Vector3 (.9f, .9f, 1),"amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 1.9f, "time", .1f));
		iTween.ScaleFrom
			(tapText1, iTween.Hash ("scale", new Vector3 (.01f, .01f, 1),"amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 2.1f, "time", .1f));

		// One appear sound per element, each on that element's delay, so the six calls line up
		// with the six tweens.
		StartCoroutine (playAppear(.3f));
		StartCoroutine (playAppear(.6f));
		StartCoroutine (playAppear(.9f));
		StartCoroutine (playAppear(1.3f));
		StartCoroutine (playAppear(1.9f));
		StartCoroutine (playAppear(2.1f));

		iTween.FadeFrom(muonText, iTween.Hash("alpha", 1,"amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", .3f, "time", .1f));
		iTween.FadeFrom(areLikeText, iTween.Hash("alpha", 1,"amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", .6f, "time", .1f));		
		iTween.FadeFrom(heavyElectronsText, iTween.Hash("alpha", 1,"amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", .9f, "time", .1f));
		iTween.FadeFrom(electron1, iTween.Hash("alpha", 1,"amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 1.3f, "time", .1f));
		iTween.FadeFrom(muon1, iTween.Hash("alpha", 1,"amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 1.9f, "time", .1f));
		iTween.FadeFrom(tapText1, iTween.Hash("alpha", 1,"amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 2.1f, "time", .1f));


	}
	
	private void runFrame2()
	{
		frame2.SetActive (true);


		// Both hydro objects share the 0.3 s delay, so they appear together, and two appear sounds
		// are queued at 0.3 s to match.
		iTween.ScaleFrom
			(hydroE, iTween.Hash ("scale", new Vector3 (.9f, .9f, 1),"amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", .3f, "time", .1f));
		iTween.ScaleFrom
			(hydroM, iTween.Hash ("scale", new Vector3 (.9f, .9f, 1),"amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", .3f, "time", .1f));
		// The text follows at 1 s and 1.3 s, then the tap prompt at 2 s.
		iTween.ScaleFrom
			(muonsStick, iTween.Hash ("scale", new Vector3 (.01f, .01f, 1),"amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 1f, "time", .1f));
		iTween.ScaleFrom
			(toANuc, iTween.Hash ("scale", new Vector3 (.01f, .01f, 1),"amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 1.3f, "time", .1f));
		iTween.ScaleFrom
			(tapText2, iTween.Hash ("scale", new Vector3 (.01f, .01f, 1),"amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 2f, "time", .1f));

		StartCoroutine (playAppear(.3f));
		StartCoroutine (playAppear(.3f));
		StartCoroutine (playAppear(1f));
		StartCoroutine (playAppear(1.3f));
		StartCoroutine (playAppear(2f));

		iTween.FadeFrom(hydroE, iTween.Hash("alpha", 1,"amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", .3f, "time", .1f));
		iTween.FadeFrom(hydroM, iTween.Hash("alpha", 1,"amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", .3f, "time", .1f));
		iTween.FadeFrom(muonsStick, iTween.Hash("alpha", 1,"amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 1f, "time", .1f));	
		iTween.FadeFrom(toANuc, iTween.Hash("alpha", 1,"amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 1.3f, "time", .1f));
		iTween.FadeFrom(tapText2, iTween.Hash("alpha", 1,"amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 2f, "time", .1f));

	}

	private IEnumerator playPChew(float delayIs)
	{
		yield return new WaitForSeconds (delayIs);
		
		// Waits delayIs seconds, then plays the PChew sound through the gl and ac references.
		gameObject.GetComponent<Instruction>().gl.ac.playPChew();
	}

	private IEnumerator playAppear(float delayIs)
	{
		yield return new WaitForSeconds (delayIs);
		
		// The wait is what times each sound to its tween: the sound plays delayIs seconds after
		// the coroutine starts.
		gameObject.GetComponent<Instruction>().gl.ac.playAppear();			
	}

}
