using UnityEngine;

public class SetTapToAdvance : MonoBehaviour
{
	private float xPos = -174;
	// Use this for initialization
	void Start ()
	{
		// Screen width in units where the height is 720. At 16:9 that is 1280, so x = -174 + 640 =
		// 466.
		float howMuchWidth = ((float) Screen.width*1.0f)/((float)Screen.height)*720;
		transform.localPosition = new Vector3 (xPos + 0.5f*howMuchWidth, transform.localPosition.y,0);
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
}
