/*
 * When a GameLoop is set, Start hides the factory and shows sunbeams.
 */
using UnityEngine;

public class Instruction : MonoBehaviour {

	public GameLoop gl;
	void Start(){
		if (gl != null){
			gl.menuC.theBFactory.gameObject.SetActive(false);
			gl.menuC.sunbeamsGO.SetActive(true);
		}
	}

}
