/*
 * Drives a level menu panel: justAppeared disables its button colliders, then the TurnBackOn
 * coroutine re-enables them 0.3 seconds later, dimming Next and Prev when the GameLoop flags say
 * they are unavailable. A collapsible extras panel is moved with iTween, vertically on mobile and
 * horizontally otherwise. The slidingOn flag records the last direction, so TurnBackOn can reopen
 * the panel if it was open. showEditButtons enables or dims the edit and share buttons, and
 * because slideOn reads bEdit.enabled, calling it first changes the desktop slide target.
 */
using UnityEngine;
using System.Collections;

public class LevelMenuC : MonoBehaviour {
	public GameObject extrasGO;
	bool slidingOn;
	public GameObject parentGO;
	public GameLoop gl;
	public BoxCollider b1;
	public BoxCollider b2;
	public BoxCollider bNext;
	public BoxCollider bPrev;
	public BoxCollider b5;
	public BoxCollider b6;
	public BoxCollider b7;
	public BoxCollider bEdit;
	public BoxCollider bEdit2;
	public BoxCollider bShare;
	public UISprite nextSprite;
	public UISprite prevSprite;
	public UISprite moreSprite;

	public GameObject fullNameHolder;
	public GameObject partialNameHolder;
	public GameObject screenOverlay;
	/// <summary>
	/// Half-transparent white, used to dim buttons that are currently disabled.
	/// </summary>
	Color partialWhite = new Color(1f, 1f, 1f, 0.5f);
	// Use this for initialization

	void Start () {
		hideExtras();
	}
	
	/// <summary>
	/// Snaps the panel to the same collapsed positions slideOff tweens to (y -54 on mobile, x 460
	/// otherwise) without animating it.
	/// </summary>
	void hideExtras() {
		if (gl.menuC.isMobile) {
			extrasGO.transform.localPosition = new Vector3(extrasGO.transform.localPosition.x, -54f, extrasGO.transform.localPosition.z);
		}
		else {
			extrasGO.transform.localPosition = new Vector3(460, extrasGO.transform.localPosition.y, extrasGO.transform.localPosition.z);
		}
		slidingOn = false;
		killIt_Shrunk();
		moreSprite.spriteName = "expand_button";
	}

	public void toggleExtras() {
		gl.ac.playButton();
		if (!slidingOn) {
			slideOn();
		}
		else {
			slideOff();
		}
	}

	/// <summary>
	/// Colliders are turned off so taps during the appear transition are ignored; b7 may be
	/// unassigned, and the edit and share colliders are left as they are.
	/// </summary>
	public void justAppeared() {
		b1.enabled = false;
		b2.enabled = false;
		bNext.enabled = false;
		bPrev.enabled = false;
		b5.enabled = false;
		b6.enabled = false;
		if (b7 != null) {
			b7.enabled = false;
		}
		this.gameObject.SetActive(true);
		
		if (fullNameHolder != null) {
			fullNameHolder.SetActive(false);
			partialNameHolder.SetActive(true);
		}
		
		// Started by name, so a StopCoroutine call using the same string can cancel it.
		StartCoroutine("TurnBackOn");
	}
	
	public void showFullName() {
		fullNameHolder.SetActive(true);
		partialNameHolder.SetActive(false);
	}

	public void hideFullName() {
		fullNameHolder.SetActive(false);
		partialNameHolder.SetActive(true);
	}

	public void showOverlay() {
		if (screenOverlay != null) {
			screenOverlay.SetActive(true);
			gl.playing = false;
		}
	}
	
	public void hideOverlay() {
		if (screenOverlay != null) {
			screenOverlay.SetActive(false);
			gl.playing = true;
		}
	}

	/// <summary>
	/// Next and Prev stay disabled from justAppeared unless gl.nextOn or gl.prevOn is set, and
	/// their sprites are dimmed in that case.
	/// </summary>
	IEnumerator TurnBackOn() {
		yield return new WaitForSeconds(0.3f);
		if (slidingOn) {
			slideOn();
		}
		b1.enabled = true;
		b2.enabled = true;
		if (gl.nextOn) {
			bNext.enabled = true;
			nextSprite.color = Color.white;
		}
		else {
			nextSprite.color = partialWhite;
		}
		if (gl.prevOn) {
			bPrev.enabled = true;
			prevSprite.color = Color.white;
		}
		else {
			prevSprite.color = partialWhite;
		}
		b5.enabled = true;
		b6.enabled = true;
		if (b7 != null) {
			b7.enabled = true;
		}
	}


	/// <summary>
	/// Each button's UISprite lives on the collider's own GameObject; bEdit2 is optional and is
	/// shown or hidden as a whole object instead of being dimmed.
	/// </summary>
	public void showEditButtons(bool reallyEdit, bool reallyShare) {
		if (reallyEdit) {
			bEdit.gameObject.GetComponent<UISprite>().color = Color.white;
			bEdit.enabled = true;
			if (bEdit2 != null) {
				bEdit2.gameObject.SetActive(true);
			}
		}
		else {
			bEdit.gameObject.GetComponent<UISprite>().color = partialWhite;
			bEdit.enabled = false;
			if (bEdit2 != null) {
				bEdit2.gameObject.SetActive(false);
			}
		}
		if (reallyShare) {
			bShare.gameObject.GetComponent<UISprite>().color = Color.white;
			bShare.enabled = true;
		}
		else {
			bShare.gameObject.GetComponent<UISprite>().color = partialWhite;
			bShare.enabled = false;
		}
	}
	
	void slideOn() {
		slidingOn = true;
		if (gl.menuC.isMobile) {
			float toWhere = -426f;
			iTween.MoveTo(extrasGO, iTween.Hash("islocal", true, "y", toWhere, "amount", 0,  "easetype",iTween.EaseType.easeOutExpo, "delay", 0f,  "time", 0.5f, "onComplete", "killIt_Expanded", "onCompleteTarget", this.gameObject));
		}
		else {
			float toWhere = 158;
			// With the edit button enabled the panel stops at x 90 instead of 158.
			if (bEdit.enabled) {
				toWhere = 90;
			}
			iTween.MoveTo(extrasGO, iTween.Hash("islocal", true, "x", toWhere, "amount", 0, "easetype",iTween.EaseType.easeOutExpo, "delay", 0f,  "time", 0.5f, "onComplete", "killIt_Expanded", "onCompleteTarget", this.gameObject));
		}
		moreSprite.spriteName = "shrink_button";
	}
	
	void slideOff() {
		slidingOn = false;
		if (gl.menuC.isMobile) {
			iTween.MoveTo(extrasGO, iTween.Hash("islocal", true, "y", -54, "amount", 0, "easetype",iTween.EaseType.easeOutExpo, "delay", 0f,  "time", 0.5f, "onComplete", "killIt_Shrunk", "onCompleteTarget", this.gameObject));
		}
		else {
			iTween.MoveTo(extrasGO, iTween.Hash("islocal", true, "x", 460, "amount", 0, "easetype",iTween.EaseType.easeOutExpo, "delay", 0f,  "time", 0.5f, "onComplete", "killIt_Shrunk", "onCompleteTarget", this.gameObject));
		}
		moreSprite.spriteName = "expand_button";
	}

	/// <summary>
	/// These empty methods are invoked by name by iTween through onComplete and onCompleteTarget,
	/// so renaming them breaks those tweens.
	/// </summary>
	void killIt_Expanded() {

	}
	
	void killIt_Shrunk() {

	}
}
