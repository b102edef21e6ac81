using UnityEngine;

public class ScrollViewTweeker : MonoBehaviour {
	public UIInput theInput;
	public UILabel theLabel;
	public UIScrollView theScrollView;

	/// <summary>
	/// Keeps the label and input pinned to permString. Only setPermString changes the kept text.
	/// </summary>
	public int totalLines;
	private int fontSize;

	public string permString; // changed when SUBMITTED

	public void setPermString(string newString) {
		permString = newString;
		theLabel.text = permString;
		theInput.value = permString;
	}

	public void setTempString(string newString) {
		theLabel.text = newString;
		theInput.value = newString;
	}

	/// <summary>
	/// Any edit is reverted to permString, including text shown by setTempString.
	/// </summary>
	public void onChanged() {
		theLabel.text = permString;
		theInput.value = permString;
	}
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
}
