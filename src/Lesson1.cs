/*
 * Runs a tap-driven intro sequence on a Unity object. Start shows the first frame, and every
 * OnMouseDown calls advanceIt, which increments currentFrame, hides all frame roots through
 * clearFrames and activates the matching one with staggered iTween scale and fade pop-ins. Each
 * runFrame method pairs its tween delays with playAppear coroutines, which wait the same delay and
 * then call playAppear on gl.ac through the sibling Instruction component. Frames two to five also
 * point beingChanged at one magText mesh, and Update redraws it every rendered frame from
 * writeANumber, turning random characters into zeros one position at a time. Once currentFrame
 * passes 5, advanceIt calls makeLevel and destroys this GameObject.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Needs an Instruction component on the same GameObject for the sound cues and the final hand-off,
/// and a collider so that Unity delivers OnMouseDown.
/// </summary>
public class Lesson1 : MonoBehaviour {

	//^^^^^^^^^^^^^v frame 1 prefabs
	public ParticleSystem thePS;
	
	/// <summary>
	/// Frame roots like this one are switched with SetActive by clearFrames and the runFrame
	/// methods, so every root must be assigned, since clearFrames touches each one on every
	/// advance.
	/// </summary>
	public GameObject frame1;
	/// <summary>
	/// runFrame1 gives this object no tween, unlike the two fields after it.
	/// </summary>
	public GameObject youAreSmall;
	public GameObject youAreSmall1;
	public GameObject youAreSmall2;
	public GameObject tapToCont;
	//^^^^^^^^^^^^^^^^^^^^^^^^^^^^

	//^^^^^^^^^^^^^^^^^ frame2 prefabs
	public GameObject frame2;
	public GameObject cellImage;
	public GameObject cellNotYou;
	public GameObject cellYouAre;
	public GameObject cellSmaller;
	public GameObject cellEnhance;
	//^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^
	
	//^^^^^^^^^^^^^^^^^ frame3 prefabs
	public GameObject frame3;
	public GameObject moleculeImage;
	public GameObject moleculeNotYou;
	public GameObject moleculeYouAre;
	public GameObject moleculeSmaller;
	public GameObject moleculeEnhance;
	//^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^
	
	//^^^^^^^^^^^^^^^^^ frame4 prefabs
	public GameObject frame4;
	public GameObject atomImage;
	public GameObject atomNotYou;
	public GameObject atomYouAre;
	public GameObject atomSmaller;
	public GameObject atomEnhance;
	//^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^
	
	//^^^^^^^^^^^^^^^^^ frame5 prefabs
	public GameObject frame5;
	public GameObject protonImage;
	public GameObject protonIsYou;
	public GameObject protonYouAre;
	public GameObject protonAProton;
	public GameObject protonLine1;
	public GameObject protonLine2;
	public GameObject protonLine3;
	public GameObject protonPositive;
	public GameObject protonTiny;
	public GameObject protonHeroic;
	public GameObject protonTap;
	//^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^

	//^^^^^^^^^^^^^^^^^ frame6 prefabs
	public GameObject frame6;
	public GameObject today;
	public GameObject youWill;
	public GameObject bondB;
	public GameObject bondO;
	public GameObject bondN;
	public GameObject bondD;
	public GameObject endTap;
	//^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^


	//^^^^^^^^^^^^^^^^^ frame8 prefabs
	public GameObject frame8;
	public GameObject f8waitText;
	public GameObject f8neverBeen;
	public GameObject f8thenYou;
	public GameObject f8crystalText;
	public GameObject f8orbItself;
	public GameObject f8orbShadow;
	public GameObject f8bubble1;
	public GameObject f8bubble2;
	public GameObject f8bubble3;
	public GameObject f8tap;
	//^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^

	public TextMesh magText1;
	/// <summary>
	/// runFrame2 to runFrame5 assign magText1 to magText4 in that order to beingChanged, one mesh
	/// per frame.
	/// </summary>
	public TextMesh magText2;
	public TextMesh magText3;
	public TextMesh magText4;


	/// <summary>
	/// The mesh that Update rewrites; while it is null nothing is redrawn, which is the state
	/// during frame 1 and after runFrame6 or runFrame8 clear it.
	/// </summary>
	TextMesh beingChanged;
	/// <summary>
	/// 1-based index of the frame on screen; Start sets 0 and advances it to 1 straight away.
	/// </summary>
	int currentFrame;
	/// <summary>
	/// How many leading positions of the number are shown as settled zeros; once it exceeds
	/// numberLength, Update stops and the text stays as last written.
	/// </summary>
	int numberTickDown;
	/// <summary>
	/// Positions after the fixed x1 prefix, commas included, that writeANumber generates; Start
	/// sets 15, but each frame that sets beingChanged overwrites it first.
	/// </summary>
	int numberLength;
	/// <summary>
	/// Countdown in Update calls, not seconds, until numberTickDown next rises; it starts at 30 and
	/// reloads with 6, and no runFrame method resets it, so a later frame resumes from wherever the
	/// previous count left it.
	/// </summary>
	int timeToNextCorrect;

	/// <summary>
	/// advanceIt runs before the counters are set; that order causes no harm because runFrame1
	/// leaves beingChanged null, so Update does nothing until frame 2.
	/// </summary>
	void Start () {
		currentFrame = 0;
		advanceIt();

		timeToNextCorrect = 30;
		numberLength = 15;
		numberTickDown = 0;
	}

	/// <summary>
	/// Builds the prefix followed by howManyDigits characters, walking the position index down from
	/// howManyDigits to 1. Positions divisible by four become commas, the first howManyCorrect
	/// positions become 0, and the rest get a fresh random value on each call. Commas also use up a
	/// correct count, so 4 digits with 2 correct gives x1,0 plus two random characters, and 9
	/// digits all correct gives x10,000,000.
	/// </summary>
	string writeANumber(int howManyDigits, int howManyCorrect)
	{
		string targetNumber;
		targetNumber = "Magnification: x1";
		while (howManyDigits > 0)
		{
			// True only when the index is a multiple of four; for 6, 6/4 is 1.5, which Mathf.Round
			// makes 2, and 8 is not 6, so no comma is written.
			if (howManyDigits == 4 * Mathf.Round(howManyDigits/4f))
			{
				targetNumber += ",";
			}
			else if (howManyCorrect > 0)
			{
				targetNumber += "0";
			}
			else
			{
				// Flooring Random.value times ten gives the random character; it changes on every
				// call, which makes the unsettled positions flicker as Update redraws.
				int howMany = Mathf.FloorToInt(Random.value*10);
				targetNumber = targetNumber + string.Empty + howMany;
			}
			howManyDigits --;
			// Decremented at every position, commas included, so the settled prefix counts commas
			// as positions.
			howManyCorrect --;
		}
		
		return targetNumber;
	}

	/// <summary>
	/// Redraws the active magnification text once per rendered frame, so the flicker and the
	/// settling pace follow the frame rate. From the initial 30, the first position settles on the
	/// 31st call and each further one 6 calls later, so frame 2 (length 4) shows its final x1,000
	/// from its 50th call.
	/// </summary>
	void Update () {
		if (beingChanged == null)
		{
			return;
		}
		// Past this point the text was last written fully settled, so further redraws are skipped
		// and it stays fixed.
		if (numberTickDown > numberLength)
		{
			return;
		}
		beingChanged.text = writeANumber(numberLength, numberTickDown);
		// The check runs before the decrement, so reloading with 6 gives six calls until the next
		// rise.
		if (timeToNextCorrect <= 0)
		{
			numberTickDown ++;
			timeToNextCorrect = 6;
		}
		timeToNextCorrect --;
	}

	/// <summary>
	/// Unity calls this on a click or tap on this object's collider; it advances even while the
	/// current frame's tweens run, and earlier sound coroutines keep running and still fire after
	/// the frame changes.
	/// </summary>
	void OnMouseDown () {
		advanceIt();
	}

	/// <summary>
	/// The end check runs before any frame setup, so the tap after frame 5 goes straight to
	/// makeLevel and Destroy with no clearFrames call; if the Instruction component is missing,
	/// GetComponent returns null and the .gl access throws.
	/// </summary>
	void advanceIt()
	{
		currentFrame ++;
		if (currentFrame > 5)
		{
			// makeLevel runs before Destroy takes effect; Unity defers the destruction to the end
			// of the current frame, so this component is still usable during the call.
			gameObject.GetComponent<Instruction>().gl.makeLevel();
			Destroy(gameObject);
		}
		else
		{
			// Hides every frame root first so only the one activated below stays visible.
			clearFrames();
			if (currentFrame == 1)
			{
				runFrame1();
			}
			if (currentFrame == 2)
			{
				runFrame2();
			}
			if (currentFrame == 3)
			{
				runFrame3();
			}
			if (currentFrame == 4)
			{
				runFrame4();
			}
			if (currentFrame == 5)
			{
				runFrame5();
			}
			if (currentFrame == 6)
			{
				runFrame8();
			}
		}
	}

    /// <summary>
    /// Turns off all seven frame roots; one unassigned reference makes its SetActive throw, which
    /// stops the advance before a new frame is shown.
    /// </summary>
    void clearFrames()
	{
		frame1.SetActive(false);
		frame2.SetActive(false);
		frame3.SetActive(false);
		frame4.SetActive(false);
		frame5.SetActive(false);
		frame6.SetActive(false);
		frame8.SetActive(false);
	}

	/// <summary>
	/// Pops in the two text halves and the tap prompt at 0.3, 0.7 and 1.5 seconds; each ScaleFrom
	/// starts from a near-zero scale and returns to the placed scale, and the matching FadeFrom
	/// uses the same delay and 0.05 s so size and fade land together.
	/// </summary>
	void runFrame1()
	{
		frame1.SetActive(true);
		
		iTween.ScaleFrom(youAreSmall1, iTween.Hash("scale", new Vector3(0.01f, 0.01f, 1), "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 0.3f, "time", 0.05f));
		iTween.ScaleFrom(youAreSmall2, iTween.Hash("scale", new Vector3(0.01f, 0.01f, 1), "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 0.7f, "time", 0.05f));
		iTween.ScaleFrom(tapToCont, iTween.Hash("scale", new Vector3(0.01f, 0.01f, 1), "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 1.5f, "time", 0.05f));
		// Coroutine delays must be kept equal to the tween delays by hand; changing one without
		// the other puts the sound out of step with the pop-in.
		StartCoroutine(playAppear(0.3f));
		StartCoroutine(playAppear(0.7f));
		StartCoroutine(playAppear(1.5f));

		iTween.FadeFrom(youAreSmall1, iTween.Hash("alpha", 1, "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 0.3f, "time", 0.05f));
		iTween.FadeFrom(youAreSmall2, iTween.Hash("alpha", 1, "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 0.7f, "time", 0.05f));
		iTween.FadeFrom(tapToCont, iTween.Hash("alpha", 1, "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 1.5f, "time", 0.05f));
	}

	/// <summary>
	/// Starts the magnification count on magText1 with 4 positions, which settle to x1,000, while
	/// the cell image grows over 0.65 s and four captions pop in between 1 and 2.6 seconds.
	/// </summary>
	void runFrame2()
	{
		frame2.SetActive(true);

		// Setting beingChanged, numberLength and numberTickDown together restarts the count for
		// this frame; timeToNextCorrect is left as it is.
		beingChanged = magText1;
		numberLength = 4;
		numberTickDown = 0;
		
		iTween.ScaleFrom(cellImage, iTween.Hash("scale", new Vector3(0.1f, 0.1f, 1), "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 0f, "time", 0.65f));
		iTween.ScaleFrom(cellNotYou, iTween.Hash("scale", new Vector3(0.01f, 0.01f, 1), "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 1f, "time", 0.1f));
		iTween.ScaleFrom(cellYouAre, iTween.Hash("scale", new Vector3(0.01f, 0.01f, 1), "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 1.6f, "time", 0.1f));
		iTween.ScaleFrom(cellSmaller, iTween.Hash("scale", new Vector3(0.01f, 0.01f, 1), "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 2f, "time", 0.1f));
		iTween.ScaleFrom(cellEnhance, iTween.Hash("scale", new Vector3(0.1f, 0.1f, 1), "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 2.6f, "time", 0.1f));
		StartCoroutine(playAppear(1f));
		StartCoroutine(playAppear(1.6f));
		StartCoroutine(playAppear(2f));
		StartCoroutine(playAppear(2.6f));
		
		iTween.FadeFrom(cellImage, iTween.Hash("alpha", 1, "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 0f, "time", 0.55f));
		iTween.FadeFrom(cellNotYou, iTween.Hash("alpha", 1, "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 1f, "time", 0.1f));
		iTween.FadeFrom(cellYouAre, iTween.Hash("alpha", 1, "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 1.6f, "time", 0.1f));
		iTween.FadeFrom(cellSmaller, iTween.Hash("alpha", 1, "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 2f, "time", 0.1f));
		iTween.FadeFrom(cellEnhance, iTween.Hash("alpha", 1, "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 2.6f, "time", 0.1f));
		// The looping shake starts with no delay, ahead of the caption's 2.6 s pop-in; its
		// amplitude is 0.05 here and doubles in each of the next two counted frames, to 0.1 and
		// then 0.2.
		iTween.ShakePosition(cellEnhance, iTween.Hash("x", 0.05f, "y", 0.05f, "looptype", "loop", "easetype", iTween.EaseType.easeInOutSine, "delay", 0f, "time", 0.1f));

	}

	/// <summary>
	/// Same layout as runFrame2 for the molecule frame, using magText2 and 9 positions, which
	/// settle to x10,000,000.
	/// </summary>
	void runFrame3()
	{
		frame3.SetActive(true);

		beingChanged = magText2;
		numberLength = 9;
		numberTickDown = 0;

		iTween.ScaleFrom(moleculeImage, iTween.Hash("scale", new Vector3(0.1f, 0.1f, 1), "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 0f, "time", 0.65f));
		iTween.ScaleFrom(moleculeNotYou, iTween.Hash("scale", new Vector3(0.01f, 0.01f, 1), "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 1f, "time", 0.1f));
		iTween.ScaleFrom(moleculeYouAre, iTween.Hash("scale", new Vector3(0.01f, 0.01f, 1), "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 1.6f, "time", 0.1f));
		iTween.ScaleFrom(moleculeSmaller, iTween.Hash("scale", new Vector3(0.01f, 0.01f, 1), "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 2f, "time", 0.1f));
		iTween.ScaleFrom(moleculeEnhance, iTween.Hash("scale", new Vector3(0.1f, 0.1f, 1), "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 2.6f, "time", 0.1f));
		StartCoroutine(playAppear(1f));
		StartCoroutine(playAppear(1.6f));
		StartCoroutine(playAppear(2f));
		StartCoroutine(playAppear(2.6f));

		iTween.FadeFrom(moleculeImage, iTween.Hash("alpha", 1, "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 0f, "time", 0.55f));
		iTween.FadeFrom(moleculeNotYou, iTween.Hash("alpha", 1, "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 1f, "time", 0.1f));
		iTween.FadeFrom(moleculeYouAre, iTween.Hash("alpha", 1, "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 1.6f, "time", 0.1f));
		iTween.FadeFrom(moleculeSmaller, iTween.Hash("alpha", 1, "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 2f, "time", 0.1f));
		iTween.FadeFrom(moleculeEnhance, iTween.Hash("alpha", 1, "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 2.6f, "time", 0.1f));
		
		iTween.ShakePosition(moleculeEnhance, iTween.Hash("x", 0.1f, "y", 0.1f, "looptype", "loop", "easetype", iTween.EaseType.easeInOutSine, "delay", 0f, "time", 0.1f));
	}

	/// <summary>
	/// Atom version of the counted frame: magText3 with 10 positions settles to x100,000,000, and
	/// the captions come slightly earlier, from 0.8 to 2.4 seconds.
	/// </summary>
	void runFrame4()
	{
		frame4.SetActive(true);

		beingChanged = magText3;
		numberLength = 10;
		numberTickDown = 0;

		iTween.ScaleFrom(atomImage, iTween.Hash("scale", new Vector3(0.1f, 0.1f, 1), "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 0f, "time", 0.65f));
		iTween.ScaleFrom(atomNotYou, iTween.Hash("scale", new Vector3(0.01f, 0.01f, 1), "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 0.8f, "time", 0.1f));
		iTween.ScaleFrom(atomYouAre, iTween.Hash("scale", new Vector3(0.01f, 0.01f, 1), "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 1.5f, "time", 0.1f));
		iTween.ScaleFrom(atomSmaller, iTween.Hash("scale", new Vector3(0.01f, 0.01f, 1), "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 1.9f, "time", 0.1f));
		iTween.ScaleFrom(atomEnhance, iTween.Hash("scale", new Vector3(0.1f, 0.1f, 1), "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 2.4f, "time", 0.1f));
		StartCoroutine(playAppear(0.8f));
		StartCoroutine(playAppear(1.5f));
		StartCoroutine(playAppear(1.9f));
		StartCoroutine(playAppear(2.4f));
		
		iTween.FadeFrom(atomImage, iTween.Hash("alpha", 1, "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 0f, "time", 0.55f));
		iTween.FadeFrom(atomNotYou, iTween.Hash("alpha", 1, "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 0.8f, "time", 0.1f));
		iTween.FadeFrom(atomYouAre, iTween.Hash("alpha", 1, "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 1.5f, "time", 0.1f));
		iTween.FadeFrom(atomSmaller, iTween.Hash("alpha", 1, "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 1.9f, "time", 0.1f));
		iTween.FadeFrom(atomEnhance, iTween.Hash("alpha", 1, "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 2.4f, "time", 0.1f));

		iTween.ShakePosition(atomEnhance, iTween.Hash("x", 0.2f, "y", 0.2f, "looptype", "loop", "easetype", iTween.EaseType.easeInOutSine, "delay", 0f, "time", 0.1f));
	}

	/// <summary>
	/// Last counted frame: magText4 with 17 positions settles to x10,000,000,000,000 while eleven
	/// elements pop in between 0 and 3.7 seconds. There is no shake here, and the next tap ends the
	/// sequence in advanceIt.
	/// </summary>
	void runFrame5()
	{
		frame5.SetActive(true);

		beingChanged = magText4;
		numberLength = 17;
		numberTickDown = 0;

		iTween.ScaleFrom(protonImage, iTween.Hash("scale", new Vector3(0.1f, 0.1f, 1), "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 0f, "time", 0.65f));
		iTween.ScaleFrom(protonIsYou, iTween.Hash("scale", new Vector3(0.01f, 0.01f, 1), "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 0.8f, "time", 0.05f));
		iTween.ScaleFrom(protonYouAre, iTween.Hash("scale", new Vector3(0.01f, 0.01f, 1), "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 1.3f, "time", 0.05f));
		// protonYouAre and protonAProton share the 1.3 s delay, so one playAppear call covers
		// both.
		iTween.ScaleFrom(protonAProton, iTween.Hash("scale", new Vector3(0.01f, 0.01f, 1), "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 1.3f, "time", 0.05f));
		iTween.ScaleFrom(protonLine1, iTween.Hash("scale", new Vector3(0.1f, 0.1f, 1), "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 1.9f, "time", 0.05f));
		iTween.ScaleFrom(protonPositive, iTween.Hash("scale", new Vector3(0.01f, 0.01f, 1), "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 2.2f, "time", 0.05f));
		iTween.ScaleFrom(protonLine2, iTween.Hash("scale", new Vector3(0.1f, 0.1f, 1), "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 2.5f, "time", 0.05f));
		iTween.ScaleFrom(protonTiny, iTween.Hash("scale", new Vector3(0.01f, 0.01f, 1), "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 2.8f, "time", 0.05f));
		iTween.ScaleFrom(protonLine3, iTween.Hash("scale", new Vector3(0.1f, 0.1f, 1), "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 3.1f, "time", 0.05f));
		iTween.ScaleFrom(protonHeroic, iTween.Hash("scale", new Vector3(0.01f, 0.01f, 1), "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 3.4f, "time", 0.05f));
		iTween.ScaleFrom(protonTap, iTween.Hash("scale", new Vector3(0.01f, 0.01f, 1), "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 3.7f, "time", 0.05f));
		// Sounds are scheduled for five of the delays; the image and the objects at 1.9, 2.5, 3.1
		// and 3.7 s appear without one.
		StartCoroutine(playAppear(0.8f));
		StartCoroutine(playAppear(1.3f));
		StartCoroutine(playAppear(2.2f));
		StartCoroutine(playAppear(2.8f));
		StartCoroutine(playAppear(3.4f));
		
		iTween.FadeFrom(protonImage, iTween.Hash("alpha", 1, "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 0f, "time", 0.55f));
		iTween.FadeFrom(protonIsYou, iTween.Hash("alpha", 1, "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 0.8f, "time", 0.05f));
		iTween.FadeFrom(protonYouAre, iTween.Hash("alpha", 1, "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 1.3f, "time", 0.05f));
		iTween.FadeFrom(protonAProton, iTween.Hash("alpha", 1, "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 1.3f, "time", 0.05f));
		iTween.FadeFrom(protonLine1, iTween.Hash("alpha", 1, "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 1.9f, "time", 0.05f));
		iTween.FadeFrom(protonPositive, iTween.Hash("alpha", 1, "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 2.2f, "time", 0.05f));
		iTween.FadeFrom(protonLine2, iTween.Hash("alpha", 1, "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 2.5f, "time", 0.05f));
		iTween.FadeFrom(protonTiny, iTween.Hash("alpha", 1, "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 2.8f, "time", 0.05f));
		iTween.FadeFrom(protonLine3, iTween.Hash("alpha", 1, "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 3.1f, "time", 0.05f));
		iTween.FadeFrom(protonHeroic, iTween.Hash("alpha", 1, "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 3.4f, "time", 0.05f));
		iTween.FadeFrom(protonTap, iTween.Hash("alpha", 1, "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 3.7f, "time", 0.05f));
		
	}

	/// <summary>
	/// Shows today and youWill, then flies the four bond letters in from ten units off their placed
	/// positions, B from the left, O from below, N from above and D from the right, before endTap
	/// appears at 3.1 s. It clears beingChanged so the magnification redraw stops.
	/// </summary>
	void runFrame6()
	{
		frame6.SetActive(true);

		beingChanged = null;
		
		iTween.ScaleFrom(today, iTween.Hash("scale", new Vector3(0.01f, 0.01f, 1), "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 0.3f, "time", 0.05f));
		iTween.ScaleFrom(youWill, iTween.Hash("scale", new Vector3(0.01f, 0.01f, 1), "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 0.8f, "time", 0.05f));
		// The MoveTo targets are read from the current positions here, before the offsets below
		// are applied, so each letter tweens back to where it was placed; doing the offsets first
		// would make the letters tween to the shifted positions and stay there.
		iTween.MoveTo(bondB, iTween.Hash("x", bondB.transform.position.x, "y", bondB.transform.position.y, "easetype", iTween.EaseType.easeInOutSine, "delay", 1.3f, "time", 0.55f));
		iTween.MoveTo(bondO, iTween.Hash("x", bondO.transform.position.x, "y", bondO.transform.position.y, "easetype", iTween.EaseType.easeInOutSine, "delay", 1.6f, "time", 0.55f));
		iTween.MoveTo(bondN, iTween.Hash("x", bondN.transform.position.x, "y", bondN.transform.position.y, "easetype", iTween.EaseType.easeInOutSine, "delay", 1.9f, "time", 0.55f));
		iTween.MoveTo(bondD, iTween.Hash("x", bondD.transform.position.x, "y", bondD.transform.position.y, "easetype", iTween.EaseType.easeInOutSine, "delay", 2.2f, "time", 0.55f));
		
		// Each letter moves 10 units on one axis only; z is kept because the MoveTo hash sets just
		// x and y.
		bondB.transform.position = new Vector3(bondB.transform.position.x -10, bondB.transform.position.y, bondB.transform.position.z);
		bondO.transform.position = new Vector3(bondO.transform.position.x, bondO.transform.position.y -10, bondO.transform.position.z);
		bondN.transform.position = new Vector3(bondN.transform.position.x, bondN.transform.position.y +10, bondN.transform.position.z);
		bondD.transform.position = new Vector3(bondD.transform.position.x +10, bondD.transform.position.y, bondD.transform.position.z);
		
		iTween.ScaleFrom(endTap, iTween.Hash("scale", new Vector3(0.01f, 0.01f, 1), "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 3.1f, "time", 0.05f));
		
		iTween.FadeFrom(today, iTween.Hash("alpha", 1, "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 0.3f, "time", 0.05f));
		iTween.FadeFrom(youWill, iTween.Hash("alpha", 1, "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 0.8f, "time", 0.05f));
		iTween.FadeFrom(endTap, iTween.Hash("alpha", 1, "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 3.1f, "time", 0.05f));
	}

	/// <summary>
	/// Shows captions at 0.1, 0.7, 2 and 2.7 s, the orb and its shadow together at 3.5 s, three
	/// bubbles half a second apart from 4.5 s, and the tap prompt at 6.6 s. Unlike runFrame5, every
	/// pop-in here has a sound, with the orb and shadow sharing the one at 3.5 s, and beingChanged
	/// is cleared as in runFrame6.
	/// </summary>
	void runFrame8()
	{
		frame8.SetActive(true);
		
		beingChanged = null;
		
		iTween.ScaleFrom(f8waitText, iTween.Hash("scale", new Vector3(0.01f, 0.01f, 1), "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 0.1f, "time", 0.05f));
		iTween.ScaleFrom(f8neverBeen, iTween.Hash("scale", new Vector3(0.01f, 0.01f, 1), "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 0.7f, "time", 0.05f));
		iTween.ScaleFrom(f8thenYou, iTween.Hash("scale", new Vector3(0.01f, 0.01f, 1), "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 2f, "time", 0.05f));
		iTween.ScaleFrom(f8crystalText, iTween.Hash("scale", new Vector3(0.01f, 0.01f, 1), "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 2.7f, "time", 0.05f));
		iTween.ScaleFrom(f8orbItself, iTween.Hash("scale", new Vector3(0.1f, 0.1f, 1), "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 3.5f, "time", 0.05f));
		iTween.ScaleFrom(f8orbShadow, iTween.Hash("scale", new Vector3(0.1f, 0.1f, 1), "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 3.5f, "time", 0.05f));
		iTween.ScaleFrom(f8bubble1, iTween.Hash("scale", new Vector3(0.1f, 0.1f, 1), "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 4.5f, "time", 0.05f));
		iTween.ScaleFrom(f8bubble2, iTween.Hash("scale", new Vector3(0.1f, 0.1f, 1), "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 5f, "time", 0.05f));
		iTween.ScaleFrom(f8bubble3, iTween.Hash("scale", new Vector3(0.1f, 0.1f, 1), "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 5.5f, "time", 0.05f));
		iTween.ScaleFrom(f8tap, iTween.Hash("scale", new Vector3(0.01f, 0.01f, 1), "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 6.6f, "time", 0.05f));
		
		StartCoroutine(playAppear(0.1f));
		StartCoroutine(playAppear(0.7f));
		StartCoroutine(playAppear(2f));
		StartCoroutine(playAppear(2.7f));
		StartCoroutine(playAppear(3.5f));
		StartCoroutine(playAppear(4.5f));
		StartCoroutine(playAppear(5f));
		StartCoroutine(playAppear(5.5f));
		StartCoroutine(playAppear(6.6f));
		
		iTween.FadeFrom(f8waitText, iTween.Hash("alpha", 1, "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 0.1f, "time", 0.05f));
		iTween.FadeFrom(f8neverBeen, iTween.Hash("alpha", 1, "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 0.7f, "time", 0.05f));
		iTween.FadeFrom(f8thenYou, iTween.Hash("alpha", 1, "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 2f, "time", 0.05f));
		iTween.FadeFrom(f8crystalText, iTween.Hash("alpha", 1, "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 2.7f, "time", 0.05f));
		iTween.FadeFrom(f8orbItself, iTween.Hash("alpha", 1, "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 3.5, "time", 0.05f));
		iTween.FadeFrom(f8orbShadow, iTween.Hash("alpha", 1, "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 3.5f, "time", 0.05f));
		iTween.FadeFrom(f8bubble1, iTween.Hash("alpha", 1, "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 4.5f, "time", 0.05f));
		iTween.FadeFrom(f8bubble2, iTween.Hash("alpha", 1, "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 5f, "time", 0.05f));
		iTween.FadeFrom(f8bubble3, iTween.Hash("alpha", 1, "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 5.5f, "time", 0.05f));
		iTween.FadeFrom(f8tap, iTween.Hash("alpha", 1, "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 6.6f, "time", 0.05f));
		
	}
	
	/// <summary>
	/// Waits delayIs seconds of scaled game time, then calls playAppear on gl.ac; the Instruction
	/// component is looked up when the wait ends, not when the coroutine starts.
	/// </summary>
	IEnumerator playAppear(float delayIs) {
		yield return new WaitForSeconds (delayIs);
		gameObject.GetComponent<Instruction>().gl.ac.playAppear();
	}
	
}
