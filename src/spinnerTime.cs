/*
 * Bobs an object 0.05 units up and down. Counting frames rather than seconds, after every 80 idle
 * frames it spins 5 degrees per frame about y for 36 frames, a half turn, then snaps back to 0.
 */
using UnityEngine;

public class spinnerTime : MonoBehaviour {
	float rotationOfMe;
	private float timePassed;
	float centerY;
	// Use this for initialization
	void Start () {
		centerY = gameObject.transform.position.y;
		
		gameObject.transform.localPosition = new Vector3(0,0.05f,transform.localPosition.z);
		iTween.MoveTo(gameObject, iTween.Hash("y",centerY-0.05f, "easetype", iTween.EaseType.easeInOutSine,
		                                      "time", 1f, "looptype", iTween.LoopType.pingPong));
		// A random start of 0 to 80 frames keeps several spinners out of step.
		timePassed = Mathf.RoundToInt(Random.value * 80.0f);
	}
	
	// Update is called once per frame
	void Update () {
		timePassed++;
		if (timePassed > 80.0f)
		{
			rotationOfMe+= 5.0f;
			transform.localRotation = Quaternion.Euler(new Vector3(0,rotationOfMe,0));
			
			
		}
		if (timePassed > 80.0f + 36.0f)
		{
			timePassed = 0.0f;
			rotationOfMe = 0.0f;
			transform.localRotation = Quaternion.Euler(new Vector3(0,rotationOfMe,0));
		}
	}
}
