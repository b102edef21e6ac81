/*
 * Flips a trash mode and passes the new state to mm if it is set, otherwise to flc; turnOff clears
 * the flag without telling either.
 */
using UnityEngine;

public class TrashControl : MonoBehaviour {

	public GameObject trashLabel;
	public GameObject untrashLabel;
	public MinMaker mm;
	public FullListControl flc;
	private bool trashOn;

	public void trashToggle () {
		trashOn = !trashOn;
		if (mm!=null) {mm.trashToggle (trashOn);}
		else {flc.trashToggle (trashOn);}
	}

	public void turnOff () {trashOn = false;}

	public bool isOn () { return trashOn; }
}
