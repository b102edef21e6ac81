using UnityEngine;

public class HiddenFromScreen : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// The half width of a view 2 units tall; objects outside it start out disabled.
		float wLimit = -0.5f*Screen.width*2.0f/Screen.height;
		
		if (transform.position.x < wLimit || transform.position.x > -wLimit)
		{
			gameObject.SetActive(false);
		}
	}
	
	
	// Update is called once per frame
	void Update () {
	
	}
}
