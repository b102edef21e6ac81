/*
 * On start, shows withFinger and hides withMouse, skipping any that is unassigned.
 */
using UnityEngine;

public class mouseVsFinger : MonoBehaviour
{
	public GameObject withMouse;
	public GameObject withFinger;
	// Use this for initialization
	void Start ()
	{
		if (withMouse!=null){withMouse.SetActive(false);}
		if (withFinger!=null){withFinger.SetActive(true);}
	}
}
