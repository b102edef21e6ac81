/*
 * Sizes an arrow from one signed length: the line's width takes the magnitude, the head moves to
 * the signed position, and a negative length turns the line by 180 degrees and mirrors the head.
 */
using UnityEngine;

public class ArrowAtom : MonoBehaviour {

	public UITexture mainLine;
	public GameObject heads;
	public void setLength(float lengthIs){

		float localF = 30.0f;

		float lengthP = Mathf.Abs(lengthIs);
		mainLine.width = Mathf.RoundToInt(lengthP);
		heads.transform.localPosition = new Vector3(lengthIs, 0, 0);

		int signB = 1;
		if(lengthIs < 0){ mainLine.transform.localRotation = Quaternion.Euler(new Vector3(0,0,180));signB = -1;
		}else{ mainLine.transform.localRotation = Quaternion.Euler(new Vector3(0,0,0));}

		// With localF at 30, a length of -15 gives a multiplier of 0.5, so the head scales to -0.5
		// on every axis; any length of 30 or more keeps the head at full size.
		float idealResizeMult = lengthP / localF;
		if(idealResizeMult < 1){
			//Don't be bigger than default
			heads.transform.localScale = (Vector3.one) * idealResizeMult * signB;
		}else{
			heads.transform.localScale = (Vector3.one) * signB;
		}
	}

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
}
