using UnityEngine;

public class rotatingForever : MonoBehaviour {
	float currentRotation;
	float rotationTime = 10.0f;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// One full turn every rotationTime seconds, whatever the frame rate.
		currentRotation += (Time.deltaTime / rotationTime) * 360;
		gameObject.transform.localRotation = Quaternion.Euler(new Vector3(0,0,currentRotation));
	
	}
}
