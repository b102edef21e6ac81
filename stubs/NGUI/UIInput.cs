// Stand-in for NGUI's UIInput, UIProgressBar, UISlider and UIScrollBar (NGUI plug-in, not available here): they keep their values.
using UnityEngine;

public class UIInput : MonoBehaviour
{
	public UILabel label;
	string inputValue = "";

	// As in NGUI, the shown label follows the value.
	public string value
	{
		get { return inputValue; }
		set { inputValue = value ?? ""; if (label != null) label.text = inputValue; }
	}

	// No keyboard focus is modelled here, so there is nothing to release.
	public void RemoveFocus() { }
}

public class UIProgressBar : MonoBehaviour
{
	float barValue = 1f;
	public float value { get { return barValue; } set { barValue = Mathf.Clamp01(value); } }
}

public class UISlider : UIProgressBar { }

public class UIScrollBar : UISlider { }
