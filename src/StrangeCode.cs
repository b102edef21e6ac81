/*
 * Plays a looping tutorial animation. After half a second the cursor moves into place and presses
 * by shrinking and showing spot, then drags spot and proton up, right, down and left by 3 units,
 * releases, moves away and starts over. Each step is a coroutine that waits, launches iTween
 * moves, then starts the next step by name, and step8 calls setStart to begin again. A tap prompt
 * pops in after 2.5 seconds. Clicking this object asks the gl of its Instruction component to make
 * the level, then destroys this object, which also ends the running coroutine chain.
 */
using UnityEngine;
using System.Collections;

public class StrangeCode : MonoBehaviour {

	public GameObject cursor;
	public GameObject proton;
	public GameObject spot;
	public GameObject tapText;

	// Use this for initialization
	void Start () {
		setStart();
		
		// Grows from near zero to its current scale after a 2.5 s delay.
		iTween.ScaleFrom(tapText, iTween.Hash("scale", new Vector3(0.001f,0.001f,1f), "easetype", iTween.EaseType.easeInOutSine, "delay", 2.5f, "time",0.1f));
		iTween.FadeFrom(tapText, iTween.Hash("alpha",1, "amount",0,"easetype", iTween.EaseType.easeInOutSine, "delay", 2.5f, "time",0.1f));
	}

	void setStart(){
		spot.SetActive(false);
		// spot stays hidden until the cursor presses in step2.
		StartCoroutine("step1");
	}
	
	void OnMouseDown(){
		gameObject.GetComponent<Instruction>().gl.makeLevel();
		Destroy(gameObject);
	}
	
	IEnumerator step1(){
		yield return new WaitForSeconds(0.5f);
		iTween.MoveTo(cursor, iTween.Hash("x",2f, "y",-1.6f,"easetype", iTween.EaseType.easeInOutSine, "delay", 0f, "time",0.7f));
		StartCoroutine("step2");
	}
	
	IEnumerator step2(){
		yield return new WaitForSeconds(0.7f);
		iTween.ScaleTo(cursor, iTween.Hash("scale", new Vector3(0.8f,0.8f,0.8f), "easetype", iTween.EaseType.easeInOutSine, "delay", 0f, "time",0.1f));
		spot.SetActive(true);
		StartCoroutine("step3");
	}
	
	IEnumerator step3(){
		yield return new WaitForSeconds(0.4f);
		// Targets are taken from the current positions, so these relative moves rely on the
		// previous tweens having finished. The waits of 0.4 to 0.7 s cover 0.5 s tweens plus
		// proton's 0.1 s delay.
		iTween.MoveTo(cursor, iTween.Hash("x",cursor.transform.position.x, "y",cursor.transform.position.y + 3f,"easetype", iTween.EaseType.easeInOutSine, "delay", 0f, "time",0.5f));
		iTween.MoveTo(spot, iTween.Hash("x",spot.transform.position.x, "y",spot.transform.position.y + 3f,"easetype", iTween.EaseType.easeInOutSine, "delay", 0f, "time",0.5f));
		// proton starts 0.1 s later, so it trails the cursor and spot on every leg.
		iTween.MoveTo(proton, iTween.Hash("x",proton.transform.position.x, "y",proton.transform.position.y + 3f,"easetype", iTween.EaseType.easeInOutSine, "delay", 0.1f, "time",0.5f));
		StartCoroutine("step4");
	}
	
	IEnumerator step4(){
		yield return new WaitForSeconds(0.7f);
		iTween.MoveTo(cursor, iTween.Hash("x",cursor.transform.position.x + 3f, "y",cursor.transform.position.y,"easetype", iTween.EaseType.easeInOutSine, "delay", 0f, "time",0.5f));
		iTween.MoveTo(spot, iTween.Hash("x",spot.transform.position.x + 3f, "y",spot.transform.position.y,"easetype", iTween.EaseType.easeInOutSine, "delay", 0f, "time",0.5f));
		iTween.MoveTo(proton, iTween.Hash("x",proton.transform.position.x + 3f, "y",proton.transform.position.y,"easetype", iTween.EaseType.easeInOutSine, "delay", 0.1f, "time",0.5f));
		StartCoroutine("step5");
	}
	IEnumerator step5(){
		yield return new WaitForSeconds(0.7f);
		iTween.MoveTo(cursor, iTween.Hash("x",cursor.transform.position.x, "y",cursor.transform.position.y - 3f,"easetype", iTween.EaseType.easeInOutSine, "delay", 0f, "time",0.5f));
		iTween.MoveTo(spot, iTween.Hash("x",spot.transform.position.x, "y",spot.transform.position.y - 3f,"easetype", iTween.EaseType.easeInOutSine, "delay", 0f, "time",0.5f));
		iTween.MoveTo(proton, iTween.Hash("x",proton.transform.position.x, "y",proton.transform.position.y - 3f,"easetype", iTween.EaseType.easeInOutSine, "delay", 0.1f, "time",0.5f));
		StartCoroutine("step6");
	}
	
	IEnumerator step6(){
		yield return new WaitForSeconds(0.7f);
		iTween.MoveTo(cursor, iTween.Hash("x",cursor.transform.position.x - 3f, "y",cursor.transform.position.y,"easetype", iTween.EaseType.easeInOutSine, "delay", 0f, "time",0.5f));
		iTween.MoveTo(spot, iTween.Hash("x",spot.transform.position.x - 3f, "y",spot.transform.position.y,"easetype", iTween.EaseType.easeInOutSine, "delay", 0f, "time",0.5f));
		iTween.MoveTo(proton, iTween.Hash("x",proton.transform.position.x - 3f, "y",proton.transform.position.y,"easetype", iTween.EaseType.easeInOutSine, "delay", 0.1f, "time",0.5f));
		StartCoroutine("step7");
	}
	
	IEnumerator step7(){
		yield return new WaitForSeconds(0.7f);
		iTween.ScaleTo(cursor, iTween.Hash("scale", new Vector3(1f,1f,1f), "easetype", iTween.EaseType.easeInOutSine, "delay", 0f, "time",0.1f));
		// Restores full scale, then after 0.1 s moves the cursor 3 right and 6 down, away from the
		// square it just traced.
		iTween.MoveTo(cursor, iTween.Hash("x",cursor.transform.position.x + 3f, "y",cursor.transform.position.y - 6f,"easetype", iTween.EaseType.easeInOutSine, "delay", 0.1f, "time",0.5f));
		spot.SetActive(false);
		StartCoroutine("step8");
	}

	IEnumerator step8(){
		yield return new WaitForSeconds(0.7f);
		// Loops forever: step1 moves the cursor back to (2, -1.6) from wherever step7 left it.
		setStart();
	}
	// Update is called once per frame
	void Update () {
		
	}
}
