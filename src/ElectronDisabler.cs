/*
 * Holds a public isRunningAway flag and destroys its whole game object when disableMe is called.
 */
using UnityEngine;

public class ElectronDisabler : MonoBehaviour {

	public bool isRunningAway = false;

	
	public void disableMe(){
		Destroy(gameObject);
	}
}
