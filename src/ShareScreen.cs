using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public class ShareScreen : MonoBehaviour {
	public string initialText;
	public string initialLink;

	public UILabel bitlyLabel;
	public UIInput bitlyInput;

	private bool allowEdit = true;

	public UILabel theTitle;
	public UILabel instructionsLabel;
	public UILabel subTitleText;

	public UILabel theCurrentLevel;
	public UIInput theCurrentInput;

	public UnlockedScreen copyBar;

	public EditorControl ec;
	public MenuControl mc;
	public string myString;
	private int styleIs; // can pass on to edit/try it out...

	public GameObject copyLong_Browser_Cover;
	public GameObject copyLink_Browser_Cover;
	public BoxCollider longCollider;
	public BoxCollider linkCollider;
	public BoxCollider inputCollider1;
	public BoxCollider inputCollider2;

	public void createBitly() {
		shortenLink (initialText);
	}
	
	public void writeLong() {
		string wholeLink = string.Empty;
		if (isRALRENOR ()) {
			wholeLink = "http://www.gamestudio.example/bondbreaker.html?lvl=" + initialText;
		} else {
			wholeLink = "http://www.university.example/games/bondbreaker?lvl=" + initialText;
		}

		initialLink = wholeLink;
		bitlyLabel.text = wholeLink;
		bitlyInput.value = wholeLink;
	}

	private bool isRALRENOR () {
		#if UNITY_WEBPLAYER
		string loadUrl = Application.absoluteURL;
		if ( loadUrl.Substring(0, Math.Min(loadUrl.Length, 39)) == "university.example/games/bondbreaker/index.html" ) {
			return false;
		}
		else {
			return true;
		}
		#else
		return false;
		#endif
	}

	public void editLong() {
		if (!allowEdit) {
			return;
		}
		allowEdit = false;
		theCurrentLevel.text = "[Bond Breaker: " + initialText + "]";
		theCurrentInput.value = "[Bond Breaker: " + initialText + "]";
		allowEdit = true;
	}
	
	public void editLink() {
		if (!allowEdit) {
			return;
		}
		allowEdit = false;
		bitlyInput.value = initialLink;
		bitlyLabel.text = initialLink;
		allowEdit = true;
	}

	public void copyLong() {
		TextEditor te = new TextEditor();
		te.text = theCurrentLevel.text;
		te.SelectAll();
		
		te.Copy();
		copyBar.showMe ();
	}

	public void copyLink() {
		TextEditor te = new TextEditor();
		te.text = bitlyLabel.text;
		te.SelectAll();
		
		te.Copy();
		copyBar.showMe ();
	}

	public void twitterHit() {
		string extraText = mc.gl.ld.lm.getTitleMade ();
		ShareToTwitter("\"" + extraText + "\" - Betcha can't beat my level in #BondBreaker: " + initialLink);
	}

	private void ShareToTwitter(string textToDisplay) {
		string TWEET_ADDR = "http://twitter.com/intent/tweet";
		string lang = "en";
		#if UNITY_WEBPLAYER
		Application.ExternalCall("window.open", TWEET_ADDR + "?text=" + WWW.EscapeURL(textToDisplay) + "&lang=" + WWW.EscapeURL(lang), "_blank", "menubar=1,resizable=1,width=350,height=250");
		#else
		mc.goToLink(TWEET_ADDR + "?text=" + WWW.EscapeURL(textToDisplay) + "&lang=" + WWW.EscapeURL(lang));
		#endif
	}
	
	public void facebookHit() {
		ShareToFacebook (initialLink, "Bond Breaker Challenge", "Can you beat my level?", "I made a level in Bond Breaker: \"" + mc.gl.ld.lm.getTitleMade () + "\" -- try it out!", "http://www.gamestudio.example/press/bond_breaker/images/landscapePoster.png", "http://www.facebook.com" );
	}
	private void ShareToFacebook(string linkParameter, string nameParameter, string captionParameter, string descriptionParameter, string pictureParameter, string redirectParameter) {
		string FBSHARE_ADDR = "http://www.facebook.com/dialog/feed";
		string appid = "YOUR_FACEBOOK_APP_ID";
		#if UNITY_WEBPLAYER
		Application.ExternalCall("window.open", FBSHARE_ADDR + "?app_id=" + appid
		                         + "&link=" + WWW.EscapeURL(linkParameter)
		                         + "&name=" + WWW.EscapeURL(nameParameter)
		                         + "&caption=" + WWW.EscapeURL(captionParameter)
		                         + "&description=" + WWW.EscapeURL(descriptionParameter)
		                         + "&picture=" + WWW.EscapeURL(pictureParameter)
		                         + "&redirect_uri=" + WWW.EscapeURL(redirectParameter), "_blank", "menubar=1,resizable=1,width=350,height=250");
		#else
		mc.goToLink(FBSHARE_ADDR + "?app_id=" + appid
		            + "&link=" + WWW.EscapeURL(linkParameter)
		            + "&name=" + WWW.EscapeURL(nameParameter)
		            + "&caption=" + WWW.EscapeURL(captionParameter)
		            + "&description=" + WWW.EscapeURL(descriptionParameter)
		            + "&picture=" + WWW.EscapeURL(pictureParameter)
		            + "&redirect_uri=" + WWW.EscapeURL(redirectParameter));
		#endif
	}

	public void forumsPressed() {
		mc.goToLink ("http://gamestudio.example/forums/viewforum.php?f=11");
	}

	
	public void showShare (string withNow, int newStyle) {
		initialText = withNow;
		styleIs = newStyle;

		theCurrentLevel.text = "[Bond Breaker: " + withNow + "]";
		theCurrentInput.value = "[Bond Breaker: " + withNow + "]";
		allowEdit = false;
		allowEdit = true;

		writeLong ();
	}
	
	public void loadHit() {
		ec.loadHit (theCurrentLevel.text, styleIs, 1, string.Empty);
	}
	
	// Use this for initialization
	void Start () {
		copyLink_Browser_Cover.SetActive (false);
		copyLong_Browser_Cover.SetActive (false);
		longCollider.enabled = false;
		linkCollider.enabled = false;
		inputCollider1.enabled = true;
		inputCollider2.enabled = true;
	}


	public void goS_Response(float howMuch) {
		Debug.Log (howMuch);
		gameObject.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void shortenLink(string originalLink) {
		string sendLink = string.Empty;
		if (isRALRENOR ()) {
			sendLink = "https://api-ssl.bitly.com/v3/shorten?access_token=YOUR_BITLY_ACCESS_TOKEN&longUrl=http%3A%2F%2Fwww.gamestudio.example%2Fbondbreaker.html%3Flvl%3D"+originalLink;
		} else {
			sendLink = "https://api-ssl.bitly.com/v3/shorten?access_token=YOUR_BITLY_ACCESS_TOKEN&longUrl=http%3A%2F%2Fwww.university.example%2Fgames%2Fbondbreaker%3Flvl%3D"+originalLink;
		}
		WWW rankJason = new WWW(sendLink);
		
		StartCoroutine(WaitForBitly2(rankJason));
	}
	
	private IEnumerator WaitForBitly2(WWW www)
	{
		yield return www;

		if (www.error == null && www.text.Split(new Char[] {'\"' }).Length > 15) {
			string thePage = www.text;
			string realPart = thePage.Split(new Char[] {'\"' })[15];
			string[] removeBack = realPart.Split(new Char[] {'\\'});
			string letsGo = string.Empty;

			int i = 0;
			while (i < removeBack.Length) {
				letsGo += removeBack[i];
				++i;
			}

			initialLink = letsGo;
			
			allowEdit = false;
			bitlyLabel.text = letsGo;
			bitlyInput.value = letsGo;
			allowEdit = true;
		}
		else {
			bitlyLabel.text = "error";
			bitlyInput.value = "error";
		}
	}

	private IEnumerator WaitForBitly(WWW www)
	{
		yield return www;
		if (www.error == null) {
			string thePage = www.text;
			
			bitlyLabel.text = thePage;
		}
		else {
			bitlyLabel.text = "error";
		}
	}
}
