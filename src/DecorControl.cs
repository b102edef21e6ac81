/*
 * Shows a decor item's name and sprite, drawing active items in yellow at full alpha and inactive
 * ones in the locked colour from LevelButtonControl at half alpha.
 */
using UnityEngine;

public class DecorControl : MonoBehaviour {

	
	public UILabel myLabel;
	public UISprite mySprite;
	
	public void setIt(string withName, string codeName, bool isActive)
	{
		mySprite.spriteName = codeName;
		mySprite.MakePixelPerfect();
		
		myLabel.text = withName;
		
		if (isActive)
		{
			myLabel.color = Color.yellow;
			mySprite.alpha = 1;
		}
		else
		{
			myLabel.color = LevelButtonControl.lockedBlue;
			mySprite.alpha = 0.5f;
		}
	}
}
