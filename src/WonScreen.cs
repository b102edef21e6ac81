/*
 * Drives the level-complete panel. popIt resets the widgets, scales them in with iTween and picks
 * a random cheer. After 0.1 s, writeIt fetches the lesson text for the category and level stored
 * by popIt and starts a typewriter reveal. Update advances that reveal, slides the orb shadow
 * toward holderL while the lesson is showing, and forwards Space or Return to the game's nextHit.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

public class WonScreen : MonoBehaviour {
	public GameObject textToPop;
	public GameObject starBurst;
	public GameObject onwardButton;
	public GameObject tapToLearnText;

	public MenuControl menuC;
	public string[] coolPhrases;
	public UILabel yayText;
	public UILabel knowledgeText;
	public UILabel bylawText;

	public GameObject knowledgeOrb;
	public GameObject orbShadow;
	public GameObject wonBar;
	public GameObject learnMore;

	public GameObject theUIRoot;
	public GameObject holderL;
	public GameObject holderM;
	public GameObject clickText;


	public UIWidget starHolder;

	int howManyCharactersShown;
	float howManyCharactersShownF;
	string whatText;
	bool typing;
	private int categoryIs;
	private int levelIs;
	private bool lessonTextShowing;

	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {


		if (lessonTextShowing){
			// Closes 10% of the remaining x gap each frame and only moves left; a shadow already
			// left of holderL stays where it is.
			float whatDiff = orbShadow.transform.position.x - holderL.transform.position.x;
			if (whatDiff > 0.00001f){
				orbShadow.transform.position = new Vector3(orbShadow.transform.position.x - whatDiff*0.1f, orbShadow.transform.position.y, orbShadow.transform.position.z);

			}
		}
		if (typing){
			// 30*2 gives 60 characters per second, scaled by frame time.
			howManyCharactersShownF += Time.deltaTime*30f*2f;
			howManyCharactersShown = Mathf.RoundToInt(howManyCharactersShownF);
			// A negative count acts as a start delay: from -42 at 60 per second, the first
			// character appears after about 0.7 s.
			if (howManyCharactersShown < 0) {return;}
			
			if (howManyCharactersShown >= whatText.Length){
				typing = false;
				howManyCharactersShown = 0;
				howManyCharactersShownF = 0;
				knowledgeText.text = whatText;
				tapToLearnText.SetActive(true);
			}
			else {
				// The hidden remainder stays in the label behind an NGUI colour code with zero
				// alpha, so the text is already laid out at full length and does not reflow as it
				// is revealed.
				knowledgeText.text = whatText.Substring(0,howManyCharactersShown) + "[ffffff00]" + whatText.Substring(howManyCharactersShown,whatText.Length-howManyCharactersShown);
			}
		}

		if (Input.GetKeyDown(KeyCode.Space) || Input.GetKeyDown (KeyCode.Return)){
			menuC.gl.nextHit();
		}
	}

	public void expandText(string whatLessonText){
		typing = true;
		whatText = whatLessonText;
		howManyCharactersShown = -42*1;
		howManyCharactersShownF = -42*1;
	}

	public void setOrbWiggle(){
		knowledgeOrb.transform.localRotation  = Quaternion.Euler(new Vector3(0,0, 10));
		// Swings between +10 and -10 degrees on a 1.55 s ping-pong. The shadow swings twice as far
		// on a 2.7 s period, so the two drift out of step.
		iTween.RotateTo(knowledgeOrb, iTween.Hash("rotation",new Vector3(0,0, -10),"islocal", true, "easetype", iTween.EaseType.easeInOutSine, "time", 1.55f, "looptype",iTween.LoopType.pingPong));
		orbShadow.transform.localRotation  = Quaternion.Euler(new Vector3(0,0, 20));
		iTween.RotateTo(orbShadow, iTween.Hash("rotation",new Vector3(0,0, -20),"islocal", true, "easetype", iTween.EaseType.easeInOutSine, "time", 2.7f, "looptype",iTween.LoopType.pingPong));
	}
	
	public void popIt(int catIs, int levIs){

		categoryIs = catIs;
		levelIs = levIs;

		setOrbWiggle();
		lessonTextShowing = false;
		tapToLearnText.SetActive(false);

		typing = false;
		// When writeIt runs, expandText replaces this -70 with -42.
		howManyCharactersShown = -70*1;
		howManyCharactersShownF = -70*1;
		whatText = "";
		knowledgeText.text = "";

		// The ScaleFrom tweens below grow each widget from 0.1 to its present scale, so every
		// scale is first reset to 1 in case an earlier pop left it elsewhere.
		onwardButton.transform.localScale = new Vector3(1,1,1);
		textToPop.transform.localScale = new Vector3(1,1,1);
		starBurst.transform.localScale = new Vector3(1,1,1);
		transform.localScale = new Vector3(1,1,1);
		// The shadow starts at holderM, and Update begins sliding it toward holderL once writeIt
		// sets lessonTextShowing.
		orbShadow.transform.position = holderM.transform.position;
		bylawText.gameObject.SetActive(false);
		learnMore.SetActive(false);
		
		iTween.ScaleFrom(gameObject, iTween.Hash("scale", new Vector3(0.1f,0.1f,1f), "amount",0, "easetype", iTween.EaseType.easeInOutSine, "delay", 0f, "time",0.35f));
		iTween.ScaleFrom(textToPop, iTween.Hash("scale", new Vector3(0.1f,0.1f,1f), "amount",0, "easetype", iTween.EaseType.easeInOutSine, "delay", 0.2f, "time",0.35f));
		iTween.ScaleFrom(starBurst, iTween.Hash("scale", new Vector3(0.1f,0.1f,1f), "amount",0, "easetype", iTween.EaseType.easeInOutSine, "delay", 0.2f, "time",0.35f));

		wonBar.transform.localScale = new Vector3(1f,1f,1f);
		knowledgeOrb.transform.localScale = new Vector3(1f,1f,1f);
		orbShadow.transform.localScale = new Vector3(1f,1f,1f);


		iTween.ScaleFrom(knowledgeOrb, iTween.Hash("scale", new Vector3(0.1f,0.1f,1f), "amount",0, "easetype", iTween.EaseType.easeInBounce, "delay", 0.2f, "time",0.3f));
		iTween.ScaleFrom(orbShadow, iTween.Hash("scale", new Vector3(0.1f,0.1f,1f), "amount",0, "easetype", iTween.EaseType.easeInBounce, "delay", 0.2f, "time",0.3f));
		bylawText.text = "Star-of-Wisdom Says:";
		rewriteSuccessText();

		StartCoroutine(pauseWrite());
	}

	IEnumerator pauseWrite(){
		yield return new WaitForSeconds(0.1f);
		writeIt();
	}

	public void writeIt(){
		// popIt clears the flag, so writeIt takes effect once per pop; later calls return early.
		if (lessonTextShowing){return;}
		menuC.gl.ac.playPChew();



		lessonTextShowing = true;
		learnMore.SetActive(true);
		bylawText.gameObject.SetActive(true);
		
		expandText(menuC.gl.ld.lm.fetchLearnedText(categoryIs,levelIs));
	}

	public void rewriteSuccessText(){
		coolPhrases = new string[]{"All Charged Up!", "Nice-o-trope!", "Electr-ON FIRE!", "Use E Force!", "na-NO WAY!", "Up and Atom!", "Molecool!", "Like a Pro-ton!"};
		// With int bounds the upper limit is excluded, so any of the eight phrases can be picked.
		int whatPhrase = UnityEngine.Random.Range(0, coolPhrases.Length);
		string toSay = coolPhrases[whatPhrase];
		yayText.text = toSay;
	}
	
	
}
