/*
 * Shows one of four textures for energy levels 0 to 3 and resizes the widget to that texture's
 * pixel size, starting at level 1.
 */
using UnityEngine;

public class STMMeter : MonoBehaviour {

	public Texture2D t0;
	public Texture2D t1;
	public Texture2D t2;
	public Texture2D t3;
	public UITexture myTexture;
	public GameLoop gl;

	int energyNow = 1;
	// Use this for initialization
	void Start () {
		setToEnergy (1);
	}

	/// <summary>
	/// Steps 0, 1, 2, 3 and back to 0; the texture changes only in setToEnergy.
	/// </summary>
	public void cycleEnergy() {
		energyNow++;
		if (energyNow == 4) {
			energyNow = 0;
		}
	}

	public void setToEnergy(int toWhat) {
		energyNow = toWhat;
		if (energyNow == 0) {
			myTexture.mainTexture = t0;
		}
		if (energyNow == 1) {
			myTexture.mainTexture = t1;
		}
		if (energyNow == 2) {
			myTexture.mainTexture = t2;
		}
		if (energyNow == 3) {
			myTexture.mainTexture = t3;
		}
		myTexture.MakePixelPerfect ();
	}


	// Update is called once per frame
	void Update () {
	
	}
}
