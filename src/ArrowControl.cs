/*
 * Each frame, reads a slider centered on 0.5 into PhysicsCalc.microMult and lets it spring back
 * toward the middle whenever it is not held with the left mouse button; setLengths passes one
 * length to every arrow.
 */
using UnityEngine;
using System.Collections.Generic;

public class ArrowControl: MonoBehaviour {

	public GameLoop gl;
	public List<ArrowAtom> arrowList;
	public UISlider microwaveSlider;
	private bool microwaveHeld;

	// Use this for initialization
	void Start () {	
	}
	// Update is called once per frame
	void Update () {
		// Holding ends once the button is released, and only grabMicro sets it again.
		microwaveHeld = microwaveHeld && Input.GetMouseButton(0);
		float got = microwaveSlider.value - 0.5f;
		if(!microwaveHeld){
			// The offset from center shrinks by 5% per frame, so 0.4 becomes 0.38 and then 0.361.
			got *= 0.95f;
			microwaveSlider.value = got + 0.5f;
		}

		PhysicsCalc.microMult = got;
	}

	public void grabMicro(){
		microwaveHeld = true;
	}

	public void setLengths(float lengthTo){
		for(int i = 0; i < arrowList.Count; i+= 1){
			arrowList[i].setLength(lengthTo);
		}
	}
}
