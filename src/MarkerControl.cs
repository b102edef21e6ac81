/*
 * Shows one of six marker objects for a value in half-unit steps from 0.5 to 3.0, or none for any
 * other value.
 */
using UnityEngine;

public class MarkerControl : MonoBehaviour {

	public GameObject p05;
	public GameObject p10;
	public GameObject p15;
	public GameObject p20;
	public GameObject p25;
	public GameObject p30;
	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
	
	}

	public void setTo(float numE){
		// Doubling turns half-steps into integers: 1.5 gives 3, so only p15 turns on, while 3.3
		// gives 7 and hides all six.
		int theFloatRounded = Mathf.RoundToInt(numE*2f);

		p05.SetActive(theFloatRounded == 1);
		p10.SetActive(theFloatRounded == 2);
		p15.SetActive(theFloatRounded == 3);
		p20.SetActive(theFloatRounded == 4);
		p25.SetActive(theFloatRounded == 5);
		p30.SetActive(theFloatRounded == 6);
	}
}
