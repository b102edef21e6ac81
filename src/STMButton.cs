/*
 * One selector button per energy level. setIt registers the button with its AllTheSTMs. The button
 * shows its on sprite only when its level equals the level passed to setState, and it starts with
 * level 1 selected.
 */
using UnityEngine;

public class STMButton : MonoBehaviour {

	public int energyLevel; //0 1 2 or 3
	AllTheSTMs ats;
	bool isOn;

	public SpriteRenderer mySR;
	// Use this for initialization
	void Start () {
	
	}

	public void resetMe() {
		setState (1);
	}

	public void setIt(int whatLevel, AllTheSTMs myATS) {
		ats = myATS;
		energyLevel = whatLevel;
		ats.addAButton (this);
		setState (1);
	}

	/// <summary>
	/// Levels outside 0 to 3 fall through to the level-3 off sprite.
	/// </summary>
	Sprite getImage() {
		if (isOn) {
			if (energyLevel == 0) {
				return (ats.ld.stm_0_on);
			}
			if (energyLevel == 1) {
				return (ats.ld.stm_1_on);
			}
			if (energyLevel == 2) {
				return (ats.ld.stm_2_on);
			}
			if (energyLevel == 3) {
				return (ats.ld.stm_3_on);
			}
		} else {
			if (energyLevel == 0) {
				return (ats.ld.stm_0_off);
			}
			if (energyLevel == 1) {
				return (ats.ld.stm_1_off);
			}
			if (energyLevel == 2) {
				return (ats.ld.stm_2_off);
			}
			if (energyLevel == 3) {
				return (ats.ld.stm_3_off);
			}
		}
		return (ats.ld.stm_3_off);
	}

	public void setState(int energyTrue) {
		if (energyLevel == energyTrue) {
			isOn = true;
		} else {
			isOn = false;
		}
		setImage ();
	}

	void setImage() {
		if (mySR == null) {
			return;
		}
		mySR.sprite = (getImage ());
	}

	/// <summary>
	/// Returns true only when the press changed the energy; pressing the already selected button
	/// returns false.
	/// </summary>
	public bool strikeIt() {
		//called by player script on touch
		if (isOn) {
			return (false);
		} else {
			ats.setEnergies (energyLevel);
			return (true);
		}
	}
	// Update is called once per frame
	void Update () {
	
	}
}
