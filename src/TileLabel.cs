/*
 * One editor grid cell: forwards clicks with its grid coordinates and hovers with itself to the
 * editor control, and shows a sprite, a tinted slice of its texture, or nothing by setting colors.
 */
using UnityEngine;

public class TileLabel : MonoBehaviour {

	public int whatAmINow;
	public int whatAmINowSTM;

	public GameObject stmPart;

	public UISprite mySprite;
	public UITexture myTexture;
	public UILabel myLabel;

	public int myX;
	public int myY;

	public EditorControl theEC;

	public void hitMeClick() {
		theEC.hitMe(myX, myY);
	}

	public void hoverMe() {
		theEC.hoverMe(gameObject);
	}

	public void unhoverMe() {
		theEC.unhoverMe(gameObject);
	}

	public void hideAll() {
		mySprite.color = Color.clear;
		myTexture.color = Color.clear;
	}

	public void showSprite() {
		mySprite.color = Color.white;
	}

	public void hideSprite() {
		mySprite.color = Color.clear;
	}

	Color randCol() {
		// Each channel falls between 0.9 and 1.0, giving a slight random tint close to white.
		return new Color(Random.value*0.10f + 0.9f, Random.value*0.10f + 0.9f, Random.value*0.10f + 0.9f);
	}

	public void showTexture() {
		// Example: myX = 2 gives 92/1023, about 0.09 of the width, and myY = 3 gives 138/768,
		// about 0.18 of the height.
		float fractX = ((float) myX*46)/(1023f);
		float fractY = ((float) myY*46)/(768f);

		myTexture.color = randCol();

		// Width and height are one 46-pixel tile, so each cell shows its own part of the texture.
		float fractW = 46f/1023f;
		float fractH = 46f/768f;

		myTexture.uvRect = new Rect(fractX, fractY, fractW, fractH);
	}

	public void hideTexture() {
		myTexture.color = Color.clear;
	}
}
