/*
 * Runs a one-frame lesson scene. Start and each click both go through advanceIt, which bumps a
 * frame counter. It either shows frame 1 or, once past it, calls makeLevel on the Instruction
 * component's gl and destroys this object. Showing frame 1 queues iTween pop-in scales and fades
 * for the texts, a looping jiggle and an outward move for five protons, and sound cues from
 * coroutines delayed to line up with those tweens. The Instruction component must sit on this same
 * GameObject, because both the exit and the sounds look it up there.
 */
using UnityEngine;
using System.Collections;


/*
 * This code managed Lesson 2 - that of electrostatic force...
 */

public class Lesson2 : MonoBehaviour
{
	// setup the connections to visual items we need to be able to access...
	// starting with the frames

	public GameObject frame1;

	/// <summary>
	/// Each proton's move target is computed from its own world position, so where it sits in the
	/// scene decides where it ends up.
	/// </summary>
	public GameObject proton1;
	public GameObject proton2;
	public GameObject proton3;
	public GameObject proton4;
	public GameObject proton5;

	public GameObject lessonText;
	public GameObject jokeText;
	public GameObject eForceYay;

	public GameObject tapText;

	/// <summary>
	/// Step counter: 0 before Start, 1 while frame 1 shows, and any value above 1 ends the lesson.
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
	/// Unity calls this when the object's collider is clicked or tapped, so every tap advances one
	/// step.
	/// </summary>
	void OnMouseDown ()
	{

	
		advanceIt ();
	}

	void advanceIt ()

	{

		currentFrame++;

		// With a single frame, the first tap lands here; Destroy also stops this object's
		// coroutines, so sounds still waiting are dropped on an early tap.
		if (currentFrame > 1)
		{
			// we're done! Call for the next level of learning... 

	

			this.gameObject.GetComponent<Instruction> ().gl.makeLevel ();

			Destroy (this.gameObject);

		}

		else
		{
			// Each step starts with every frame hidden, then shows the one it needs.
			clearFrames();
			
			if (currentFrame == 1) runFrame1();
			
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

		// the text an animations...

		iTween.ScaleFrom(lessonText,iTween.Hash("scale", new Vector3(0.01f,0.01f,1f), "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 0.5f,"time",0.1f));
		iTween.ScaleFrom(tapText,iTween.Hash("scale", new Vector3(0.01f,0.01f,1f), "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 2.5f,"time",0.1f));
		iTween.ScaleFrom(jokeText,iTween.Hash("scale", new Vector3(0.01f,0.01f,1f), "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 2.5f,"time",0.1f));
		iTween.ScaleFrom(eForceYay,iTween.Hash("scale", new Vector3(0.1f,0.1f,1f), "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 1.5f,"time",0.2f));

		

		// Sounds match the tweens: appear at 0.5s with lessonText and at 2.5s with tapText and
		// jokeText, chew at 1.5s with eForceYay and the proton move.
		StartCoroutine(playPChew(1.5f));
		StartCoroutine(playAppear(0.5f));
		StartCoroutine(playAppear(2.5f));
		
		// animate the protons to show they are charged and want to move... make them jiggle
		
		iTween.ShakeScale(proton1,iTween.Hash("x", 0.2f ,"y", 0.2f,"looptype", "loop", "easetype", iTween.EaseType.easeInOutSine, "delay", 0f,"time",0.1f));
		iTween.ShakeScale(proton2,iTween.Hash("x", 0.2f ,"y", 0.2f,"looptype", "loop", "easetype", iTween.EaseType.easeInOutSine, "delay", 0f,"time",0.1f));
		iTween.ShakeScale(proton3,iTween.Hash("x", 0.2f ,"y", 0.2f,"looptype", "loop", "easetype", iTween.EaseType.easeInOutSine, "delay", 0f,"time",0.1f));
		iTween.ShakeScale(proton4,iTween.Hash("x", 0.2f ,"y", 0.2f,"looptype", "loop", "easetype", iTween.EaseType.easeInOutSine, "delay", 0f,"time",0.1f));
		iTween.ShakeScale(proton5,iTween.Hash("x", 0.2f ,"y", 0.2f,"looptype", "loop", "easetype", iTween.EaseType.easeInOutSine, "delay", 0f,"time",0.1f));
		
		// Multiplying the position by 15 pushes each proton straight away from the world origin,
		// e.g. (0.2, -0.1) goes to (3, -1.5) over 0.6s from 1.5s, while the looping shake keeps
		// running.
		iTween.MoveTo(proton1,iTween.Hash("x", proton1.transform.position.x*15f,"y",proton1.transform.position.y*15f,"easetype", iTween.EaseType.easeInOutSine, "delay", 1.5f,"time",0.6f));
		iTween.MoveTo(proton2,iTween.Hash("x", proton2.transform.position.x*15f,"y",proton2.transform.position.y*15f,"easetype", iTween.EaseType.easeInOutSine, "delay", 1.5f,"time",0.6f));
		iTween.MoveTo(proton3,iTween.Hash("x", proton3.transform.position.x*15f,"y",proton3.transform.position.y*15f,"easetype", iTween.EaseType.easeInOutSine, "delay", 1.5f,"time",0.6f));
		iTween.MoveTo(proton4,iTween.Hash("x", proton4.transform.position.x*15f,"y",proton4.transform.position.y*15f,"easetype", iTween.EaseType.easeInOutSine, "delay", 1.5f,"time",0.6f));
		iTween.MoveTo(proton5,iTween.Hash("x", proton5.transform.position.x*15f,"y",proton5.transform.position.y*15f,"easetype", iTween.EaseType.easeInOutSine, "delay", 1.5f,"time",0.6f));
		
		iTween.FadeFrom(lessonText,iTween.Hash("alpha", 1,"amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 0.5f,"time",0.1f));				
		iTween.FadeFrom(tapText,iTween.Hash("alpha", 1,"amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 2.5f,"time",0.1f));					
		iTween.FadeFrom(jokeText,iTween.Hash("alpha", 1,"amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 2.5f,"time",0.1f));				


		iTween.FadeFrom(eForceYay,iTween.Hash("alpha", 1,"amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 1.5f,"time",0.2f));					
		
	}

	IEnumerator playPChew(float delayIs)
	{
		// just wait this much...
		yield return new WaitForSeconds (delayIs);
		
		this.gameObject.GetComponent<Instruction> ().gl.ac.playPChew ();
		
	}


	IEnumerator playAppear(float delayIs)
	{
		// just wait this much...
		yield return new WaitForSeconds (delayIs);
		
		this.gameObject.GetComponent<Instruction> ().gl.ac.playAppear ();
		
	}

}
