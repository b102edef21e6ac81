/*
 * Runs a particle system in short bursts: activateMe shows the object and plays it, Update stops
 * emission 0.2 s later, and deactivateMe stops it and hides the object at once.
 */
using UnityEngine;

public class QuickParticle : MonoBehaviour {

	public ParticleSystem myPS;

	private bool playingNow = false;

	private float timeLeft = 0.2f;

	public void activateMe() {
		if (myPS.isPlaying == false) {
			myPS.Play ();
		}
		playingNow = true;
		// Calling this again during a burst restarts the 0.2 s timer, which extends the burst.
		timeLeft = 0.2f;
		gameObject.SetActive (true);
	}

	public void deactivateMe() {
		if (myPS.isPlaying == false) {
			gameObject.SetActive (false);
			return;
		}
		myPS.Stop ();
		playingNow = false;
		timeLeft = 0.2f;
		gameObject.SetActive (false);
	}
		
	// Update is called once per frame
	void Update () {
		if (playingNow == false) {
			return;
		}
		timeLeft -= Time.deltaTime;
		// Emission stops here, but the object stays active until deactivateMe is called.
		if (timeLeft < 0f) {
			timeLeft = 0.2f;
			playingNow = false;
			myPS.Stop ();
		}
	}
}
