/*
 * Shows a single animated lesson frame and hands over to the level on the first click. Start shows
 * the frame, scheduling staggered scale-in and fade-in tweens, a sound coroutine per timed element
 * and a sideways move for three electrons. Any click on the object's collider then calls makeLevel
 * on the Instruction component's gl and destroys this object, even mid-animation. Destroying the
 * object also ends any sound coroutines still waiting.
 */
using UnityEngine;
using UnityEngine.Events;
using System.Collections;
using System.Collections.Generic;
using Vectrosity;

public class Lesson4 : MonoBehaviour {
	public GameObject frame1;
	public GameObject electron1;
	public GameObject electron2;
	public GameObject electron3;
	public GameObject stm;
	public GameObject bigGun;
	public GameObject bottomText1;
	public GameObject bottomText2;
	public GameObject littleGun;
	public GameObject bigGunLine;
	public GameObject tapText;
	
	/// <summary>
	/// 0 before Start, 1 while the frame shows. A click takes it to 2, which ends the lesson.
	/// </summary>
	private int currentFrame;
	
	// Use this for initialization
	void Start () {
		currentFrame = 0;
		advanceIt();
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void OnMouseDown () {
		advanceIt();
	}
	
	void advanceIt () {
		currentFrame ++;
		
		// There is only one frame, so the first click always leaves.
		if (currentFrame > 1) {
			gameObject.GetComponent<Instruction>().gl.makeLevel();
			Destroy (gameObject);
		} else {
		
		clearFrames();
			
		if (currentFrame == 1) {
			runFrame1();
		}
		
		}
	}
	
	void clearFrames () {
		frame1.SetActive(false);
	}
	
	void onMoveStart () {
	}
	
	void runFrame1 () {
		frame1.SetActive(true);
		
		// Elements appear in order from 0.5 s to 4.6 s. Each ScaleFrom grows from the given scale
		// back to its editor scale in 0.1 s; stm and the electrons start at 0.9, bigGunLine at
		// 0.1, and the rest at 0.01.
		iTween.ScaleFrom(stm, iTween.Hash("scale", new Vector3(0.9f, 0.9f, 1), "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 0.5f, "time", 0.1f));
		iTween.ScaleFrom(bigGun, iTween.Hash("scale", new Vector3(0.01f, 0.01f, 1), "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 0.9f, "time", 0.1f));
		iTween.ScaleFrom(bigGunLine, iTween.Hash("scale", new Vector3(0.1f, 0.1f, 1), "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 1.4f, "time", 0.1f));
		iTween.ScaleFrom(bottomText1, iTween.Hash("scale", new Vector3(0.01f, 0.01f, 1), "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 2f, "time", 0.1f));
		iTween.ScaleFrom(bottomText2, iTween.Hash("scale", new Vector3(0.01f, 0.01f, 1), "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 2.4f, "time", 0.1f));
		iTween.ScaleFrom(littleGun, iTween.Hash("scale", new Vector3(0.01f, 0.01f, 1), "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 4.2f, "time", 0.1f));
		iTween.ScaleFrom(electron1, iTween.Hash("scale", new Vector3(0.9f, 0.9f, 1), "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 2.8f, "time", 0.1f));
		iTween.ScaleFrom(electron2, iTween.Hash("scale", new Vector3(0.9f, 0.9f, 1), "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 3.2f, "time", 0.1f));
		iTween.ScaleFrom(electron3, iTween.Hash("scale", new Vector3(0.9f, 0.9f, 1), "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 3.6f, "time", 0.1f));
		iTween.ScaleFrom(tapText, iTween.Hash("scale", new Vector3(0.01f, 0.01f, 1), "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 4.6f, "time", 0.1f));
		
		// Each sound coroutine runs on its own timer, so the order of these calls doesn't affect
		// when the sounds play.
		StartCoroutine(playAppear(0.5f));
		StartCoroutine(playAppear(0.9f));
		StartCoroutine(playAppear(1.4f));
		StartCoroutine(playAppear(2.0f));
		StartCoroutine(playAppear(2.4f));
		StartCoroutine(playAppear(4.2f));
		StartCoroutine(playAppear(2.6f));
		StartCoroutine(playAppear(2.8f));
		StartCoroutine(playAppear(3.2f));
		StartCoroutine(playAppear(3.6f));
		// Each electron appears and starts sliding 20 units right in world x over 1 s, with the
		// same delay. The target is computed from its position at frame start, not when the move
		// begins.
		iTween.MoveTo(electron1, iTween.Hash("x", electron1.transform.position.x+20, "easetype", iTween.EaseType.easeInOutSine, "delay", 2.8f, "time", 1));
		iTween.MoveTo(electron2, iTween.Hash("x", electron2.transform.position.x+20, "easetype", iTween.EaseType.easeInOutSine, "delay", 3.2f, "time", 1));
		iTween.MoveTo(electron3, iTween.Hash("x", electron3.transform.position.x+20, "easetype", iTween.EaseType.easeInOutSine, "delay", 3.6f, "time", 1));
		
		// Each fade uses the same delay as that element's ScaleFrom, so size and alpha change
		// together.
		iTween.FadeFrom(stm, iTween.Hash("alpha", 1, "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 0.5f, "time", 0.1f));
		iTween.FadeFrom(bigGun, iTween.Hash("alpha", 1, "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 0.9f, "time", 0.1f));
		iTween.FadeFrom(bigGunLine, iTween.Hash("alpha", 1, "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 1.4f, "time", 0.1f));
		iTween.FadeFrom(bottomText1, iTween.Hash("alpha", 1, "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 2f, "time", 0.1f));
		iTween.FadeFrom(bottomText2, iTween.Hash("alpha", 1, "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 2.4f, "time", 0.1f));
		iTween.FadeFrom(littleGun, iTween.Hash("alpha", 1, "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 4.2f, "time", 0.1f));
		iTween.FadeFrom(electron1, iTween.Hash("alpha", 1, "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 2.8f, "time", 0.1f));
		iTween.FadeFrom(electron2, iTween.Hash("alpha", 1, "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 3.2f, "time", 0.1f));
		iTween.FadeFrom(electron3, iTween.Hash("alpha", 1, "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 3.6f, "time", 0.1f));
		iTween.FadeFrom(tapText, iTween.Hash("alpha", 1, "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 4.6f, "time", 0.1f));
	}
	
	/// <summary>
	/// Waits delayIs seconds, then plays the PChew sound through the Instruction component.
	/// Destroying the object before the wait ends cancels it.
	/// </summary>
	IEnumerator playPChew (float delayIs) {
		yield return new WaitForSeconds(delayIs);
		gameObject.GetComponent<Instruction>().gl.ac.playPChew();
	}
	
	/// <summary>
	/// Waits delayIs seconds, then plays the appear sound through the Instruction component looked
	/// up at that moment.
	/// </summary>
	IEnumerator playAppear (float delayIs) {
		yield return new WaitForSeconds(delayIs);
		gameObject.GetComponent<Instruction>().gl.ac.playAppear();
	}
	
}
