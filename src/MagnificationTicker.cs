/*
 * Counts a UI label's magnification figure upward after a delay. On its first Update it starts
 * unBlank, which waits timeToWait seconds and then clears isBlank. From then on, each frame
 * multiplies the value by 1.1 until it is clamped at finalNum. After the clamp, updates stop.
 */
using UnityEngine;
using System.Collections;

public class MagnificationTicker : MonoBehaviour {

	public UILabel beingChanged;

	int numberTickDown;

	public int numberLength;
	public float timeToWait;

	bool wasSet;
	bool isBlank = true;
	/// <summary>
	/// A starting value of zero stays zero, because the value grows only by multiplication.
	/// </summary>
	int timeToNextCorrect = 15;
	public int startingNum;
	public int finalNum;
	float currentNum;
	bool doneHunting;
	public string suffixString;

	void Start () {
		Application.targetFrameRate = 30;
		beingChanged.text = string.Empty;
		currentNum = startingNum;
	}

	IEnumerator unBlank () {
		wasSet = true;
		yield return new WaitForSeconds(timeToWait);
		isBlank = false;
	}

	string writeNextNumber () {
		// For example, 100 becomes 110 and then 121. At the 30 frames per second set in Start,
		// that is one step per frame.
		currentNum *= 1.1f;
		if (currentNum >= finalNum) {
			currentNum = finalNum;
			doneHunting = true;
		}

		int useThis = Mathf.RoundToInt(currentNum);

		// N0 formatting adds group separators, so 12345 shows as x12,345.
		string s = "magnification: x" + useThis.ToString("N0");

		return s + suffixString;
	}

	string writeANumber (int howManyDigits, int howManyCorrect) {
		string s = "magnification: x1";
		while (howManyDigits > 0) {
			// True only when the remaining digit count is a multiple of four. Here a comma goes in
			// instead of a digit.
			if(howManyDigits == 4f*Mathf.Round(howManyDigits/4f)){
				s += ",";
			}else{
				// The first howManyCorrect positions, commas included, are zeros. The rest are
				// random digits.
				if(howManyCorrect > 0){
					s+= "0";
				}else{
					int theNumber = Mathf.FloorToInt(Random.value*10);
					s += string.Empty + theNumber;
				}
			}

			howManyDigits --;
			howManyCorrect --;
		}
		return s;
	}

	void Update () {
		if (beingChanged == null) {
			return;
		}
		if (doneHunting) {
			return;
		}
		if (wasSet == false) {
			// unBlank sets wasSet at once, so only one coroutine is started.
			StartCoroutine(unBlank());
		}
		if (isBlank) {
			return;
		}

		beingChanged.text = writeNextNumber();
	}
}
