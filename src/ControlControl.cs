/*
 * At Start, shows either the mouse or the finger pair of instruction textures with matching label
 * text, depending on whether Unity reports a mobile platform; the two pairs are never shown
 * together.
 */
using UnityEngine;

public class ControlControl : MonoBehaviour {

	public	UILabel fingerLabel;
	
		
	public GameObject fingerTexture_A;
	public GameObject fingerTexture_B;
	
	
	public GameObject mouseTexture_A;	
	public GameObject mouseTexture_B;
	
	// Use this for initialization
	void Start () {
		if (!Application.isMobilePlatform)
		{
			fingerLabel.text = "To Mouse";
			fingerTexture_A.SetActive(false);
			fingerTexture_B.SetActive(false);
			
			mouseTexture_A.SetActive(true);
			mouseTexture_B.SetActive(true);
		}
		else
		{
			fingerLabel.text = "To Finger";
			fingerTexture_A.SetActive(true);
			fingerTexture_B.SetActive(true);
			
			mouseTexture_A.SetActive(false);
			mouseTexture_B.SetActive(false);
		}
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
