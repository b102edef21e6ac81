/*
 * Runs a two-frame lesson scene driven by a counter. Start shows frame 1, the first click shows
 * frame 2, and the second click calls makeLevel on the Instruction component's gl and destroys
 * this object. Both frames live under the one frame1 object and differ only in which protons and
 * texts are switched on, so each run method sets all of those toggles itself. Each frame then
 * queues iTween scale-ins and fade-ins, plus a proton move in frame 2. It also plays appear sounds
 * from coroutines delayed to match the tweens.
 */
using UnityEngine;
using System.Collections;

/*
 * This code manages how lesson 3 goes...
 */

public class Lesson3 : MonoBehaviour
{
	public GameObject frame1;

	public GameObject proton1;
	public GameObject proton2;
	public GameObject proton3;

	public GameObject topText1;
	public GameObject bottomText1a;
	public GameObject bottomText1b;
	public GameObject topText2;

	public GameObject theRing;

	public GameObject tapText;
	
	/// <summary>
	/// 0 before Start, then 1 or 2 for the frame on screen; above 2 the lesson ends.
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
	
	/// <summary>
	/// A click or tap on the object's collider advances one step.
	/// </summary>
	void OnMouseDown ()
	{
		
		
		advanceIt ();
	}
	
	void advanceIt ()

	{
		
		currentFrame++;
		
		// The third call, which is the second tap, ends the lesson; the destroy also stops any
		// sound coroutines still waiting.
		if (currentFrame > 2)
		{
			// we're done! Call for the next level of learning... 
			
		
			
			this.gameObject.GetComponent<Instruction> ().gl.makeLevel ();
			
			Destroy (this.gameObject);
			
		}
		
		else
		{
			// Turns frame1 off before either run method turns it back on, so each frame starts
			// from the same hidden state.
			clearFrames();
			
			if (currentFrame == 1) runFrame1();
			
			if (currentFrame == 2) runFrame2 ();
			
		}
		
		
	}
	
	void clearFrames()
	{
		
		frame1.SetActive(false);
		
	}
	
	void onMoveStart()
	{
		
		
	}



	void runFrame1()
	{
		
		frame1.SetActive(true);

		// Frame 1 shows only proton1 and the first texts. These are set explicitly because frame 2
		// toggles the same objects under the shared frame1.
		proton2.SetActive (false);
		proton3.SetActive (false);

		topText2.SetActive(false);

		topText1.SetActive(true);
		bottomText1a.SetActive(true);
		bottomText1b.SetActive(true);

		
		// animate our objects..
		
		iTween.ScaleFrom(topText1,iTween.Hash("scale", new Vector3(0.01f,0.01f,1f), "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 0.5f,"time",0.1f));
		// The ring grows from 0.9 scale rather than near zero, so it swells slightly instead of
		// popping from nothing.
		iTween.ScaleFrom(theRing,iTween.Hash("scale", new Vector3(0.9f,0.9f,1f), "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 0.5f,"time",0.1f));
		iTween.ScaleFrom(bottomText1a,iTween.Hash("scale", new Vector3(0.01f,0.01f,1f), "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 1.0f,"time",0.1f));
		iTween.ScaleFrom(bottomText1b,iTween.Hash("scale", new Vector3(0.01f,0.01f,1f), "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 1.0f,"time",0.1f));
		
		iTween.ScaleFrom(tapText,iTween.Hash("scale", new Vector3(0.01f,0.01f,1f), "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 1.5f,"time",0.1f));

		// Sounds at 0.5s, 1.0s and 1.5s line up with the ring and topText1, the two bottom texts,
		// and tapText.
		StartCoroutine(playAppear(0.5f));
		StartCoroutine(playAppear(1.0f));
		StartCoroutine(playAppear(1.5f));
		
		iTween.FadeFrom(topText1,iTween.Hash("alpha", 1,"amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 0.5f,"time",0.1f));				
		iTween.FadeFrom(theRing,iTween.Hash("alpha", 1,"amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 0.5f,"time",0.1f));					
		iTween.FadeFrom(bottomText1a,iTween.Hash("alpha", 1,"amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 1.0f,"time",0.1f));
		iTween.FadeFrom(bottomText1b,iTween.Hash("alpha", 1,"amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 1.0f,"time",0.2f));						
		iTween.FadeFrom(tapText,iTween.Hash("alpha", 1,"amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 1.5f,"time",0.2f));
		
	}

	void runFrame2()
	{
		
		frame1.SetActive(true);

		proton2.SetActive (true);
		proton3.SetActive (true);

		topText2.SetActive(true);

		// Hides frame 1's texts, leaving topText2 and all three protons visible.
		topText1.SetActive(false);
		bottomText1a.SetActive(false);
		bottomText1b.SetActive(false);

		
		// animate:

		iTween.ScaleFrom(topText2,iTween.Hash("scale", new Vector3(0.01f,0.01f,1f), "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 0.5f,"time",0.1f));
		
		// The two added protons grow in from 0.8 scale at 1.3s, timed with the 1.3s appear sound
		// below.
		iTween.ScaleFrom(proton2,iTween.Hash("scale", new Vector3(0.8f,0.8f,1f), "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 1.3f,"time",0.1f));
		iTween.ScaleFrom(proton3,iTween.Hash("scale", new Vector3(0.8f,0.8f,1f), "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 1.3f,"time",0.1f));

		iTween.ScaleFrom(tapText,iTween.Hash("scale", new Vector3(0.01f,0.01f,1f), "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 2.5f,"time",0.1f));


		
		StartCoroutine(playAppear(0.5f));
		StartCoroutine(playAppear(1.3f));
		StartCoroutine(playAppear(2.5f));
		
		// Halving x while keeping y slides each added proton halfway toward x = 0, e.g. x = 4 goes
		// to 2, over 0.4s from 2s, after the grow-in has finished.
		iTween.MoveTo(proton2,iTween.Hash("x", proton2.transform.position.x*0.5f,"y",proton2.transform.position.y,"easetype", iTween.EaseType.easeInOutSine, "delay", 2f,"time",0.4f));
		iTween.MoveTo(proton3,iTween.Hash("x", proton3.transform.position.x*0.5f,"y",proton3.transform.position.y,"easetype", iTween.EaseType.easeInOutSine, "delay", 2f,"time",0.4f));

		iTween.FadeFrom(topText2,iTween.Hash("alpha", 1,"amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 0.5f,"time",0.1f));					
		
		iTween.FadeFrom(proton2,iTween.Hash("alpha", 1,"amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 1.3f,"time",0.1f));					
		iTween.FadeFrom(proton3,iTween.Hash("alpha", 1,"amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 1.3f,"time",0.1f));					

		iTween.FadeFrom(tapText,iTween.Hash("alpha", 1,"amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 2.5f,"time",0.1f));					

		
	}


	IEnumerator playPChew(float delayIs)
	{
		// just wait this much...
		yield return new WaitForSeconds (delayIs);
		
		this.gameObject.GetComponent<Instruction> ().gl.ac.playPChew ();
		
	}
	
	
	/// <summary>
	/// Waits delayIs seconds, then plays the appear sound through gl.ac on the Instruction
	/// component of this object.
	/// </summary>
	IEnumerator playAppear(float delayIs)
	{
		// just wait this much...
		yield return new WaitForSeconds (delayIs);
		
		this.gameObject.GetComponent<Instruction> ().gl.ac.playAppear ();
		
	}

}
