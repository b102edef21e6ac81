/*
 * Runs a two-frame lesson screen that the player taps through. Start shows the first frame and
 * each click on this object shows the next; a click after the last frame calls makeLevel on the gl
 * reference of the Instruction component and destroys this object. Each frame hides both frame
 * roots, turns on its own, then schedules pop-in scale and fade tweens with appear sounds on
 * matching delays, so each line of text and its sound arrive together. The first frame sets a
 * molecule spinning; the second spins it a fixed amount, fades out the molecule image and throws
 * two atoms outward with a destroyed sound.
 */
using UnityEngine;
using System.Collections;

public class Lesson8 : MonoBehaviour 
{
	public GameObject frame1;
	public GameObject frame2;

	public GameObject moleculesText;
	public GameObject vibrateText;
	public GameObject thisIsText;
	public GameObject heatEnergyText;
	public GameObject spinningMolecule;
	public GameObject moleculeImage;
	public GameObject atom1;
	public GameObject atom2;
	public GameObject tooMuchText;
	public GameObject blowApartText;

	public GameObject tapText1;
	public GameObject tapText2;

	/// <summary>
	/// Which frame is showing: 0 before Start, 1 or 2 while a frame is shown, and 3 only on the
	/// call that ends the lesson.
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
	/// Unity sends this only for clicks that hit a collider on this object, so taps advance the
	/// lesson only where that collider is.
	/// </summary>
	void OnMouseDown()
	{
		advanceIt ();
	}
	
	private void advanceIt()
	{	
		// Start calls this with 0, so the first frame appears without a tap. Each later click adds
		// one: 1 → 2 shows frame two, and 2 → 3 ends the lesson.
		currentFrame ++;
		
		if (currentFrame > 2)
		{
			gameObject.GetComponent<Instruction>().gl.makeLevel();
			// Destroy only takes effect at the end of the frame, so the return is what stops the
			// frame code below from still running.
			Destroy (this.gameObject);
			return;
		}
		
		
		// Hiding both roots first means only the chosen frame is ever visible.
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
		// The atoms stay hidden in frame one; runFrame2 turns them on before it animates them.
		atom1.SetActive (false);
		atom2.SetActive (false);

		// The delays stagger the pop-ins: the molecule at 0 s, the text at 0.7, 1.3, 2.0 and 2.4
		// s, and the tap prompt at 3 s, each tween lasting 0.1 s. The molecule starts from 0.9
		// scale for a slight pulse, while the text grows from 0.01.
		iTween.ScaleFrom
			(spinningMolecule, iTween.Hash ("scale", new Vector3 (.9f, .9f, 1),"amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 0f, "time", .1f));
		iTween.ScaleFrom
			(moleculesText, iTween.Hash ("scale", new Vector3 (.01f, .01f, 1),"amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", .7f, "time", .1f));		
		iTween.ScaleFrom
			(vibrateText, iTween.Hash ("scale", new Vector3 (.01f, .01f, 1),"amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 1.3f, "time", .1f));
		iTween.ScaleFrom
			(thisIsText, iTween.Hash ("scale", new Vector3 (.01f, .01f, 1),"amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 2f, "time", .1f));
		iTween.ScaleFrom
			(heatEnergyText, iTween.Hash ("scale", new Vector3 (.01f, .01f, 1),"amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 2.4f, "time", .1f));
		iTween.ScaleFrom
			(tapText1, iTween.Hash ("scale", new Vector3 (.01f, .01f, 1),"amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 3f, "time", .1f));

		// Started by name so that doAnimation can stop itself with the same string.
		StartCoroutine ("doAnimation");

		// Each sound waits for the delay of the element it goes with.
		StartCoroutine (playAppear(.7f));
		StartCoroutine (playAppear(.7f));
		StartCoroutine (playAppear(1.3f));
		StartCoroutine (playAppear(2f));
		StartCoroutine (playAppear(2.4f));
		StartCoroutine (playAppear(3f));

		iTween.FadeFrom(spinningMolecule, iTween.Hash("alpha", 1,"amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 0f, "time", .1f));
		iTween.FadeFrom(moleculesText, iTween.Hash("alpha", 1,"amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", .7f, "time", .1f));		
		iTween.FadeFrom(vibrateText, iTween.Hash("alpha", 1,"amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 1.3f, "time", .1f));
		iTween.FadeFrom(thisIsText, iTween.Hash("alpha", 1,"amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 2f, "time", .1f));
		iTween.FadeFrom(heatEnergyText, iTween.Hash("alpha", 1,"amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 2.4f, "time", .1f));
		iTween.FadeFrom(tapText1, iTween.Hash("alpha", 1,"amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 3f, "time", .1f));

	}

	private IEnumerator doAnimation()
	{
		// After a half-second pause, a looping linear turn of -7200° every 10 s begins, which is
		// 20 turns per loop, or two turns per second.
		yield return new WaitForSeconds (.5f);

		iTween.RotateTo
			(spinningMolecule, iTween.Hash ("z", -7200,"easetype", iTween.EaseType.linear, "delay", 0f, "looptype", iTween.LoopType.loop, "time", 10f));

		StopCoroutine ("doAnimation");
	}

	private void runFrame2()
	{
		frame2.SetActive (true);
		// The atoms are turned on here and pop in at 1.9 s. That is the moment the molecule image
		// fades out and the destroyed sound plays, so the molecule appears to split.
		atom1.SetActive (true);
		atom2.SetActive (true);


		iTween.ScaleFrom
			(tooMuchText, iTween.Hash ("scale", new Vector3 (.01f, .01f, 1),"amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", .5f, "time", .1f));
		iTween.ScaleFrom
			(blowApartText, iTween.Hash ("scale", new Vector3 (.01f, .01f, 1),"amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", .7f, "time", .1f));
	
		iTween.ScaleFrom
			(atom1, iTween.Hash ("scale", new Vector3 (.01f, .01f, 1),"amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 1.9f, "time", .1f));
		iTween.ScaleFrom
			(atom2, iTween.Hash ("scale", new Vector3 (.01f, .01f, 1),"amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 1.9f, "time", .1f));
		iTween.ScaleFrom
			(tapText2, iTween.Hash ("scale", new Vector3 (.01f, .01f, 1),"amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 3f, "time", .1f));


		StartCoroutine (playAppear(.5f));
		StartCoroutine (playAppear(.7f));
		StartCoroutine (playAppear(3f));
		StartCoroutine (playMoleculePop(1.9f));
		
		// -2520° over 1.9 s is seven full turns, ending just as the split begins.
		iTween.RotateTo
			(spinningMolecule, iTween.Hash ("z", -2520,"easetype", iTween.EaseType.linear, "delay", 0f,  "time", 1.9f));
		// The target is the atom's world position times 20 in x and y, so the atom flies straight
		// away from the world origin. For example, an atom at (0.3, -0.2) heads for (6, -4) over
		// 0.4 s. An atom at the origin would not move.
		iTween.MoveTo(atom1, iTween.Hash("x", atom1.transform.position.x*20, "y", atom1.transform.position.y*20, "easetype", iTween.EaseType.linear, "delay", 1.9f, "time", .4f));
		iTween.MoveTo(atom2, iTween.Hash("x", atom2.transform.position.x*20, "y", atom2.transform.position.y*20, "easetype", iTween.EaseType.linear, "delay", 1.9f, "time", .4f));						
		
		
		iTween.FadeFrom
			(tooMuchText, iTween.Hash("alpha", 1,"amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", .5f, "time", .1f));
		iTween.FadeFrom
			(blowApartText, iTween.Hash("alpha", 1,"amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", .7f, "time", .1f));
		iTween.FadeTo(moleculeImage, iTween.Hash("alpha", 0,"amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 1.9f, "time", .1f));
		iTween.FadeFrom(atom1, iTween.Hash("alpha", 1,"amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 1.9f, "time", .1f));
		iTween.FadeFrom(atom2, iTween.Hash("alpha", 1,"amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 1.9f, "time", .1f));
		iTween.FadeFrom(tapText2, iTween.Hash("alpha", 1,"amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 3f, "time", .1f));


	}

	private IEnumerator playMoleculePop(float delayIs)
	{
		yield return new WaitForSeconds (delayIs);

		// Once delayIs seconds have passed, the destroyed sound plays through the gl and ac
		// references.
		gameObject.GetComponent<Instruction>().gl.ac.playMoleculeDestroyed();
	}

	private IEnumerator playAppear(float delayIs)
	{
		yield return new WaitForSeconds (delayIs);
		
		gameObject.GetComponent<Instruction>().gl.ac.playAppear();			
	}

}
