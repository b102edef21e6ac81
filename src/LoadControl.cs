/*
 * Runs a loading screen: on the first Update it starts loading MainScene asynchronously with
 * activation held back. Every half second it adds a dot to "Loading", and it shows a percentage
 * that can never run ahead of elapsed time over three seconds. Activation is allowed once those
 * three seconds pass.
 */
using UnityEngine;

using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LoadControl : MonoBehaviour {

	private AsyncOperation async;

	private float minTime = 3f;
	private float totalGap = 0.5f;

	private float timePassed;
	private int loadDotStep;
	private float gapsLoadDot;

	private bool started;

	public Text theLabel;
	public Text percentLabel;
	
	// Use this for initialization
	void Start () {
		percentLabel.text = string.Empty;
		theLabel.text = "Loading";
	}
	
	/// <summary>
	/// Cycles through 1, 2, 3 and then 0 dots.
	/// </summary>
	void drawDot() {
		loadDotStep ++;
		if (loadDotStep > 3) {
			loadDotStep = 0;
		}
		string labelUse = "Loading";
		for (int i = 0; i < loadDotStep; i ++) {
			labelUse = labelUse + ".";
		}
		theLabel.text = labelUse;
	}

	void Update () {
		if (!started) {
			started = true;
			async = SceneManager.LoadSceneAsync("MainScene");
			async.allowSceneActivation = false;
		}

		timePassed += Time.deltaTime;
		gapsLoadDot +=Time.deltaTime;

		if (gapsLoadDot > totalGap) {
			gapsLoadDot = 0f;
			drawDot();
		}


		float progress = async.progress;
		float somewhere = timePassed/minTime;
		if (somewhere < progress) {
			progress = somewhere;
		}
		// Progress stalls at 0.9 while activation is held back, so it is scaled by 100/90; for
		// example, 0.9 gives 100% and 0.45 gives 50%.
		int percent = Mathf.RoundToInt(progress * 100f * 100f/ 90f);
		if (percent > 100) {
			percent = 100;
		}
		if (percent < 0) {
			percent = 0;
		}
		percentLabel.text = percent + "%";
		
		if (timePassed > minTime) {
			async.allowSceneActivation = true;
		}
	}
}
