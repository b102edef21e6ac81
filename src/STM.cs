/*
 * Places a probe at a tile, points it along one axis, and sets its starting timer and beam size.
 * tryHit passes an electron fill to a nucleus's molecule using this probe's energy value.
 */
using UnityEngine;

public class STM : MonoBehaviour {

	public int spotX;
	public int spotY;
	public int dirX;
	public int dirY;
	public int timeShift; //0 or 1 or 2
	public float currentTime;
	public float totalTime = 2;
	public float voltageStrength;
	public GameObject beamImageGO;
	public SpriteRenderer beamImage;

	public int myEnergyVal = 1;
	private bool eAdder = true;

	// Use this for initialization
	void Start () {
	
	}

	/// <summary>
	/// A zero or negative voltage clears eAdder, flips the strength positive for the beam scale,
	/// and turns the beam red.
	/// </summary>
	public void setIt(int atX, int atY, LevelDrawing theLD, int timeS, int extraInfo, float voltageS) {
		spotX = atX;
		spotY = atY;
		eAdder = true;
		if (voltageS <= 0) {
			eAdder = false;
			voltageS *= -1;
		}
		voltageStrength = voltageS;

		dirX = 0;
		dirY = 0;
		// extraInfo values 0 to 3 pick +x, +y, -x or -y with a matching rotation; any other value
		// leaves both direction parts zero and the rotation unchanged.
		if (extraInfo == 0) {
			dirX = 1;
			transform.rotation = Quaternion.Euler (new Vector3 (0, 0, 90)); //arrows
		}
		if (extraInfo == 1) {
			dirY = 1;
			transform.rotation = Quaternion.Euler (new Vector3 (0, 0, 180));
		}
		if (extraInfo == 2) {
			dirX = -1;
			transform.rotation = Quaternion.Euler (new Vector3 (0, 0, 270));
		}
		if (extraInfo == 3) {
			dirY = -1;
			transform.rotation = Quaternion.Euler (new Vector3 (0, 0, 0));
		}

		timeShift = timeS;

		float timeAdder = timeShift;
		// With totalTime 2, timeShift 0, 1 or 2 gives 2, 4/3 or 2/3 seconds.
		currentTime = totalTime * ((3) - timeAdder) / 3; //so zero shift is full time

		beamImageGO.transform.localScale = new Vector3 (voltageStrength, voltageStrength, voltageStrength);

		if (!eAdder) {
			beamImage.color = Color.red;
		}
	}

	public void tryHit(Nucleus theN) {
		float differenceX = (transform.position.x - theN.gameObject.transform.position.x);
		float differenceY = (transform.position.y - theN.gameObject.transform.position.y);

		float distanceSquared = differenceX * differenceX + differenceY * differenceY;
		float distance = Mathf.Sqrt (distanceSquared);
		float strengthBase = 1.5f;
		// A probe sitting exactly on the nucleus passes nothing.
		if (distance == 0) {
			return;
		}
		float howMuch = strengthBase / distanceSquared;
		howMuch *= howMuch; //tryin'
		howMuch *= Time.deltaTime;
		howMuch *= 1.2f;
		howMuch = 1f;
		theN.myMolecule.fillElectronCup(howMuch, myEnergyVal);
	}
}
