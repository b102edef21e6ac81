using UnityEngine;

public class shadowWiggle : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		// Eases through one full turn over 4.55 s and starts again.
		iTween.RotateBy(gameObject, iTween.Hash("amount", new Vector3(0,0,1), "islocal", true, 
		                "easetype", iTween.EaseType.easeInOutSine,
		                "time",4.55f, "looptype", iTween.LoopType.loop));
	}
	

	// Update is called once per frame
	void Update () {
	
	}
}
