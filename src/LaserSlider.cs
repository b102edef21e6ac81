/*
 * Turns a scroll bar position into a laser energy in eV on the GameLoop. It tints a preview
 * texture with the matching visible color and labels it with the transitions that energy causes
 * from each of four levels.
 */
using UnityEngine;

public class LaserSlider : MonoBehaviour {

	public GameLoop gl;

	// Use this for initialization
	void Start () {
	}
	// Update is called once per frame
	void Update () {
	
	}

	public float laserSetting;
	public UIScrollBar scrollBar;
	public UITexture testTexture;

	public UILabel labelThing;

	public void valueChanged(){
		float lowST = 0.65f;
		float upperST = 4.5f;
		// The mapping is inverse: value 0 gives 4.5 eV and value 1 gives 0.65 eV.
		gl.laserSetting = (1.0f-scrollBar.value) * (upperST-lowST) + lowST;
		testTexture.color = EvToColor(gl.laserSetting);
		// Rounded to two decimals for display, so 1.8876 becomes 1.89.
		float newLS = Mathf.RoundToInt(gl.laserSetting*100)/100.0f;

		labelThing.text = "" + canDo(gl.laserSetting) + newLS + " EV";
	}

	/// <summary>
	/// Lists the moves first as "(from -&gt; to)" with 1-based levels, then the ionized levels as
	/// "n+", using the energies away from a surface. At 1.89 eV it gives "(2 -&gt; 3), 3+, 4+, ".
	/// </summary>
	string canDo(float ev){
		string ret = string.Empty;
		int i,t;
		for(i = 0; i < 4; i+= 1){
			t = i+1;
			int j = EnergyLevelConversion.jumpedToLevel(i, ev, false) +1;
			if(j == 0){continue;}
			if(j != t){
				ret += "("+ t + " -> "+ j +"), ";
			}
		}
		for(i = 0; i < 4; i+= 1){
			t = i+1;
			int j = EnergyLevelConversion.jumpedToLevel(i, ev, false) +1;
			if(j == 0){
				ret += "" + t + "+, ";
			}
		}
		return ret;
	}

	public static Color EvToColor(float ev){
		// Wavelength in microns is 1.24 divided by the energy, so 2 eV gives 620 nm.
		float lambda = 1.24f/ev;//microns
		float lambdanm = lambda*1000.0f;//nm
		Debug.Log("nm is " + lambdanm);
		return WavelengthToColor(lambdanm);
	}

	/// <summary>
	/// A piecewise linear ramp over 380 to 780 nm; outside that range every channel stays 0. At 620
	/// nm it gives R 1, G (645−620)/65 ≈ 0.38, B 0.
	/// </summary>
	public static Color WavelengthToColor(float wl) {
		float R = 0.0f;
		float G = 0.0f;
		float B = 0.0f;

		if (wl >= 380 && wl <= 440) {
			R = -1 * (wl - 440) / (440 - 380);
			G = 0.0f;
			B = 1.0f;
		}
		
		if (wl >= 440 && wl <= 490) {
			R = 0.0f;
			G = (wl - 440) / (490 - 440);
			B = 1.0f;
		}

		if (wl >= 490 && wl <= 510) {
			R = 0.0f;
			G = 1.0f;
			B = -1 * (wl - 510) / (510 - 490);
		}

		if (wl >= 510 && wl <= 580) {
			R = (wl - 510) / (580 - 510);
			G = 1.0f;
			B = 0.0f;
		}

		if (wl >= 580 && wl <= 645) {
			R = 1.0f;
			G = -1 * (wl - 645) / (645 - 580);
			B = 0.0f;
		}

		if (wl >= 645 && wl <= 780) {
			R = 1.0f;
			G = 0.0f;
			B = 0.0f;
		}

		float Attenuation = 1.0f;
		// Brightness fades linearly to 30% at the ends of the range, above 700 nm and below 420
		// nm.
		if(wl > 700){
			Attenuation = 0.3f + 0.7f * (780 - wl) / (780 - 700);
		}else if(wl < 420){
			Attenuation = 0.3f + 0.7f * (wl - 380) / (420 - 380);
		}


		R *= Attenuation;
		G *= Attenuation;
		B *= Attenuation;

		return new Color(R, G, B);
	}
}
