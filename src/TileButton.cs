/*
 * Passes its tile value to the editor control and moves the shared highlight onto this button.
 */
using UnityEngine;

public class TileButton : MonoBehaviour {

	public int whatAmINow;
	public EditorControl theEC;
	public UISprite mySprite;

	public void hitMe() {
		theEC.chooseMe(whatAmINow);
		theEC.highlight.SetActive(true);
		theEC.highlight.transform.localPosition = transform.localPosition;
	}
}
