/*
 * Makes an object bob down by distUpDown and back over 2.55 s while tilting between +rotAmount and
 * -rotAmount over 1.55 s, both eased and looping. Zero inspector values fall back to 0.1 and 10
 * degrees.
 */
using UnityEngine;

public class goalWiggle : MonoBehaviour {
	float centerX;
	float centerY;
	public float distUpDown;
	public float rotAmount;
	void Start()
	{
		if (distUpDown == 0)
		{
			distUpDown = 0.1f;
		}
		if (rotAmount == 0)
		{
			rotAmount = 10.0f;
		}
		centerX = gameObject.transform.position.x;
		centerY = gameObject.transform.position.y;
		
		// Starting at +rotAmount makes the swing symmetric about upright.
		gameObject.transform.localRotation = Quaternion.Euler(new Vector3(0,0,rotAmount));
		iTween.MoveTo(gameObject, iTween.Hash("x",centerX,"y",centerY - distUpDown, "easetype", iTween.EaseType.easeInOutSine,
		                                      "time", 2.55f, "looptype", iTween.LoopType.pingPong));
		iTween.RotateTo(gameObject, iTween.Hash("rotation", new Vector3(0,0,-rotAmount), "islocal", true, 
		                                        "easetype", iTween.EaseType.easeInOutSine,
		                                        "time",1.55f, "looptype", iTween.LoopType.pingPong));
	}

	void Update () {
	
	}
}
