/*
 * Runs a dialog for loading a level from pasted code: showLoad resets the label and the input to a
 * placeholder, and pasteHit or finishPaste fill both with text. loadHit extracts the code from the
 * label and hands it to EditorControl.loadHit.
 */
using UnityEngine;

public class LoadScreen : MonoBehaviour {
	public string initialText;
	public UILabel theCurrentLevel;
	public UIInput theCurrentInput;
	public EditorControl ec;
	public GameObject loadButton;
	public MenuControl mc;
	public BoxCollider pasteCollider;
	int styleIs;

	// Use this for initialization
	void Start () {
		// The paste button's collider starts out disabled.
		pasteCollider.enabled = false;
	}

	public void forumsPressed() {
		mc.goToLink("http://studio.example/forums/viewforum.php?f=11");
	}
	
	public void showLoad(string withNow) {
		initialText = withNow;
		theCurrentLevel.text = "Paste Code Here";
		theCurrentInput.value = "Paste Code Here";

	}

	public void pasteHit() {
		// A fresh TextEditor's Paste pulls the system clipboard into its text.
		TextEditor txt = new TextEditor();
		txt.SelectAll();
		txt.Paste();
		theCurrentInput.value = txt.text;
		theCurrentLevel.text = txt.text;
	}

	public void finishPaste(string stringIn) {
		theCurrentInput.value = stringIn;
		theCurrentLevel.text = stringIn;
	}


	/// <summary>
	/// Keeps the text after the last ':' and before the first ']' that follows it, then strips
	/// spaces, newlines and tabs; for example, "[level: ab c]" becomes "abc". Without a colon, the
	/// whole text is used.
	/// </summary>
	public void loadHit() {
		string theInputString = theCurrentLevel.text;
		string[] firstSplit = theInputString.Split(':');
		string secondSplit = firstSplit[firstSplit.Length - 1];
		string[] finalSplits = secondSplit.Split(']');
		string finalString = finalSplits[0];
		finalString = System.Text.RegularExpressions.Regex.Replace(finalString , " ", string.Empty);
		finalString = System.Text.RegularExpressions.Regex.Replace(finalString , "\n", string.Empty);
		finalString = System.Text.RegularExpressions.Regex.Replace(finalString , "\t", string.Empty);

		ec.loadHit(finalString, 1, 1, string.Empty);
	}

	public void loadTextEdited(string newValue) {
	}
}
