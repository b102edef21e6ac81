/*
 * Shows a notice at full opacity for 30 frames, then fades the label and optional sprite and
 * deactivates itself.
 */
using UnityEngine;

public class UnlockedScreen : MonoBehaviour {

	public UILabel labelIs;
	public UISprite spriteIs;

	float colorIs;
	float colorDiff = 0.03f;
	Color currColor;
	int timeLeft;


	public void showMe(){
		colorIs = 1;
		setColor ();
		timeLeft = 30;
		gameObject.SetActive (true);
	}

	void setColor(){
		currColor = new Color(1,1,1, colorIs);
		labelIs.color = currColor;
		if (spriteIs!=null){spriteIs.color = currColor;}
	}
	// Use this for initialization
	void Start () {
	}

	// Update is called once per frame
	void Update () {
		if (timeLeft>0){
			timeLeft--;
		}
		else if (colorIs > 0){
			// Starting from 1, it takes 34 frames at 0.03 each to reach zero or below, and the
			// frame after that hides the object.
			colorIs-=colorDiff;
			setColor();
		}
		else {gameObject.SetActive(false);}
	}
}
