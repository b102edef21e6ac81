using UnityEngine;

public class DotControl : MonoBehaviour {
	public GameObject dotOn;
	public GameObject dotOff;
	/// <summary>
	/// Starts true so the drawIt(false) in Start gets past the early return and really hides dotOn.
	/// </summary>
	private bool isOn = true;
	// Use this for initialization
	void Start () {
		drawIt(false);
	}

	public void drawIt(bool iOn)
	{
		if (iOn == isOn) return;//waste no time.  
		isOn = iOn;
		dotOn.SetActive(isOn);
		dotOff.SetActive(!isOn);
	}

}
