/*
 * Plays a looping demonstration in which a cursor or finger image traces a square and a proton
 * follows it, until a click starts the level. Start places both objects and picks the square size
 * and caption from isNormal. setStart then begins a chain of coroutines, step1 to step8, each
 * waiting before issuing iTween moves and starting the next. step8 calls setStart again, so the
 * chain repeats. Update ends the demo on any left mouse press when gl is set, calling makeLevel
 * and destroying this object.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class NormalCode : MonoBehaviour {
	public GameLoop gl;
	public GameObject cursor; // the leader
	public GameObject proton;
	public GameObject spot;
	public UILabel explainText;

	public GameObject cursorImg;
	public GameObject fingerImg;

	/// <summary>
	/// Side length of the traced square in the units of transform.position: 0.7 when isNormal, 0.5
	/// otherwise, assigned in Start.
	/// </summary>
	private float squareSize = 0.7f;
	/// <summary>
	/// Horizontal offset of the proton from the cursor. It is 0 when isNormal, so the proton lands
	/// on the cursor; otherwise it is captured in step2, so the proton moves alongside at that
	/// distance.
	/// </summary>
	private float xProtonShift;
	private Vector3 cursorToStartSpot;
	public bool isNormal;

	void Start() {
		if (gl != null) {
			gl.menuC.theBFactory.gameObject.SetActive (false);
			gl.menuC.sunbeamsGO.SetActive(true);
		}
		
		// set starting details!
		proton.transform.localPosition = new Vector3(-266, -95, 0f); // same start no matter what...

		cursorToStartSpot = new Vector3(405, -610, 0f);
		cursor.transform.localPosition = cursorToStartSpot;

		if (isNormal) {
			squareSize = 0.7f;
		}
		else {
			squareSize = 0.5f;
		}

		setStart ();

		// Fixed to false, so the finger image and the finger caption are the ones shown.
		bool isCursor = false;

		cursorImg.SetActive (isCursor);
		fingerImg.SetActive (!isCursor);

		if (isNormal) {
			if (isCursor) {
				explainText.text = "the proton comes to the mouse";
			}
			else {
				explainText.text = "the proton comes to your finger";
			}
		}
		else {
			explainText.text = "twins-ies! you move, it moves";
		}
	}

	private void setStart() {
		spot.SetActive (false);

		// step8 comes back here, so each pass of the demo starts with the spot hidden.
		StartCoroutine("step1");
	}

	/// <summary>
	/// Uses the gl of an Instruction component on this object rather than the gl field, then
	/// removes the demo.
	/// </summary>
	void OnMouseDown() {
		gameObject.GetComponent<Instruction> ().gl.makeLevel ();
		Destroy (gameObject);
	}

	private IEnumerator step1 () {
		yield return new WaitForSeconds(0.5f);

		// The isNormal cursor ends at (-0.5, -0.5) times squareSize; the other mode stops further
		// right, at an x of 0.2 times squareSize.
		if (isNormal) {
			iTween.MoveTo(cursor, iTween.Hash("x", -0.5f*squareSize, "y", -0.5f*squareSize, "easetype", iTween.EaseType.easeInOutSine, "delay", 0.0f, "time", 0.7f));
		}
		else {
			iTween.MoveTo(cursor, iTween.Hash("x", 0.2f*squareSize, "y", -0.5f*squareSize, "easetype", iTween.EaseType.easeInOutSine, "delay", 0.0f, "time", 0.7f));
		}

		StartCoroutine("step2");
	}

	private IEnumerator step2 () {
		// Waits 0.8 s, longer than step1's 0.7 s move, so the cursor position read here is its
		// resting point.
		yield return new WaitForSeconds(0.8f);

		if (isNormal) {
			xProtonShift = 0f;
		}
		else {
			xProtonShift = -cursor.transform.position.x + proton.transform.position.x;
		}
		// The cursor shrinks to 0.8 as if pressed, and the spot appears while the proton travels
		// to the cursor.
		iTween.ScaleTo(cursor, iTween.Hash("scale", new Vector3(0.8f, 0.8f, 0.8f),  "easetype", iTween.EaseType.easeInOutSine, "delay", 0.0f, "time", 0.1f));

		spot.SetActive (true);
		iTween.MoveTo(proton, iTween.Hash("x", cursor.transform.position.x+xProtonShift, "y", cursor.transform.position.y,  "easetype", iTween.EaseType.easeInOutSine, "delay", 0.0f, "time", 0.5f));

		StartCoroutine("step3");
	}

	private IEnumerator step3 () {
		yield return new WaitForSeconds(0.6f);

		// Each of steps 3 to 6 moves the cursor along one side of the square (up, right, down,
		// left) from its current position. The proton goes to the same target plus xProtonShift,
		// starting 0.1 s later. The 0.7 s wait covers the 0.6 s the proton needs.
		iTween.MoveTo(cursor, iTween.Hash("x", cursor.transform.position.x, "y", cursor.transform.position.y+squareSize,  "easetype", iTween.EaseType.easeInOutSine, "delay", 0.0f, "time", 0.5f));
		iTween.MoveTo(proton, iTween.Hash("x", cursor.transform.position.x+xProtonShift, "y", cursor.transform.position.y+squareSize,  "easetype", iTween.EaseType.easeInOutSine, "delay", 0.1f, "time", 0.5f));

		StartCoroutine("step4");
	}

	private IEnumerator step4 () {
		yield return new WaitForSeconds(0.7f);
		
		iTween.MoveTo(cursor, iTween.Hash("x", cursor.transform.position.x+squareSize, "y", cursor.transform.position.y,  "easetype", iTween.EaseType.easeInOutSine, "delay", 0.0f, "time", 0.5f));
		iTween.MoveTo(proton, iTween.Hash("x", cursor.transform.position.x+xProtonShift+squareSize, "y", cursor.transform.position.y,  "easetype", iTween.EaseType.easeInOutSine, "delay", 0.1f, "time", 0.5f));
		
		StartCoroutine("step5");
	}
	
	private IEnumerator step5 () {
		yield return new WaitForSeconds(0.7f);
		
		iTween.MoveTo(cursor, iTween.Hash("x", cursor.transform.position.x, "y", cursor.transform.position.y-squareSize,  "easetype", iTween.EaseType.easeInOutSine, "delay", 0f, "time", 0.5f));
		iTween.MoveTo(proton, iTween.Hash("x", cursor.transform.position.x+xProtonShift, "y", cursor.transform.position.y-squareSize,  "easetype", iTween.EaseType.easeInOutSine, "delay", 0.1f, "time", 0.5f));
		
		StartCoroutine("step6");
	}
	
	private IEnumerator step6 () {
		yield return new WaitForSeconds(0.7f);
		
		iTween.MoveTo(cursor, iTween.Hash("x", cursor.transform.position.x-squareSize, "y", cursor.transform.position.y,  "easetype", iTween.EaseType.easeInOutSine, "delay", 0f, "time", 0.5f));
		iTween.MoveTo(proton, iTween.Hash("x", cursor.transform.position.x+xProtonShift-squareSize, "y", cursor.transform.position.y,  "easetype", iTween.EaseType.easeInOutSine, "delay", 0.1f, "time", 0.5f));
		
		StartCoroutine("step7");
	}
	
	private IEnumerator step7 () {
		yield return new WaitForSeconds(0.7f);
		
		iTween.ScaleTo(cursor, iTween.Hash("scale", new Vector3(1f, 1f, 1f),  "easetype", iTween.EaseType.easeInOutSine, "delay", 0.0f, "time", 0.1f));
		// Releases the press and sends the cursor 2 units right and down, out of the square,
		// before the next pass.
		iTween.MoveTo(cursor, iTween.Hash("x", cursor.transform.position.x+2f, "y", cursor.transform.position.y-2f,  "easetype", iTween.EaseType.easeInOutSine, "delay", 0.1f, "time", 0.5f));
		spot.SetActive (false);
		
		StartCoroutine("step8");
	}
	
	private IEnumerator step8 () {
		yield return new WaitForSeconds(0.7f);
		setStart ();
	}

	void Update() {
		if (gl == null) {
			return;
		}

		// Any left press ends the demo; with gl null the demo only loops.
		if (Input.GetMouseButtonDown (0)) {
			gl.makeLevel ();
			Destroy (gameObject);
		}
	}
}
