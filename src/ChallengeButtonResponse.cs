/*
 * Configures one challenge button: setIt shows the topic label and loads a matching image from
 * Resources/TopicImages, and a click forwards isEasy to LessonTime.goToOption.
 */
using UnityEngine;

public class ChallengeButtonResponse : MonoBehaviour {

	public UILabel label1;
	public SpriteRenderer s1;
	
	public UITexture t1;
	
	
	public bool isEasy;
	public LessonTime lg;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void setIt(string spriteLabel)
	{
		label1.text = spriteLabel;
		// Labels not listed below, matched case-sensitively, fall back to atomImage.
		string textureLabel = "atomImage";

		
		if (spriteLabel == "atoms")
		{
			textureLabel = "atomImage";
		}
		else if (spriteLabel == "heat")
		{
			textureLabel = "heatImage";
		}
		else if (spriteLabel == "lasers")
		{
			textureLabel = "laser1image";
		}
		else if (spriteLabel == "molecules")
		{
			textureLabel = "moleculeImage";
		}
		else if (spriteLabel == "oxygen")
		{
			textureLabel = "oxygen1Image";
		}
		else if (spriteLabel == "polar")
		{
			textureLabel = "polarImage";
		}
		else if (spriteLabel == "STMs")
		{
			textureLabel = "stm1Image";
		}
		
		
		t1.mainTexture = (Texture)Resources.Load<Texture2D>("TopicImages/" + textureLabel);
		// Resizes the widget to the loaded texture's pixel size.
		t1.MakePixelPerfect();
		
	}
	
	public void onClicked()
	{
		lg.goToOption(isEasy);
	}
}
