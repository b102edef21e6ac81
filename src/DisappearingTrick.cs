using UnityEngine;

public class DisappearingTrick : MonoBehaviour {

	int tickTime;
	int fullTickTime = 30;

	// Use this for initialization
	void Start () {
	
	}

	/// <summary>
	/// Restarts a 30-frame countdown, about 0.5 s at 60 fps; it depends on frame rate.
	/// </summary>
	public void turnOn(){
		tickTime = fullTickTime;
		gameObject.SetActive(true);
	}

	// Update is called once per frame
	void Update () {
		tickTime--;
		if (tickTime <= 0){
			gameObject.SetActive(false);
		}
	}
}
