/*
 * Runs a particle effect while setParticlesGoing keeps being called, colored by direction. It
 * stops emission 0.1 s after the last call and deactivates the object once the particle lifetime
 * has also passed.
 */
using UnityEngine;

public class FilterIssue : MonoBehaviour {

	private int whichLastSetting = 0;
	private float howLongGoing = 2.0f;

	public ParticleSystem thePS;

	private float maxHowLong = 0.1f;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		howLongGoing -= Time.deltaTime;
		if(whichLastSetting != 0 && howLongGoing <= 0.0f){
			whichLastSetting = 0;
			thePS.Stop();
		}
		// Waiting one more startLifetime lets emitted particles finish before the object is
		// deactivated.
		if(whichLastSetting == 0 && howLongGoing <= -thePS.startLifetime){
			gameObject.SetActive(false);
		}
	}

	public void setParticlesGoing(int whichWay){
		gameObject.SetActive(true);
		// A repeat call in the same direction only refreshes the timer, so the system is not
		// restarted.
		if(whichWay == whichLastSetting){howLongGoing = maxHowLong;}
		else{
			howLongGoing = maxHowLong;
			whichLastSetting = whichWay;
			if(whichWay == 1){
				// Direction 1 uses magenta; any other value uses green.
				thePS.startColor = new Color(0.88235295f,0,0.8235294f);
			}else{
				thePS.startColor = new Color(0,1,0);
			}
			thePS.Play();
		}
	}
}
