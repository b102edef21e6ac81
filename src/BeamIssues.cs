/*
 * Passes every Player-tagged collider that stays in this trigger, with its Nucleus component, to
 * theSTM.tryHit on each physics step.
 */
using UnityEngine;

public class BeamIssues : MonoBehaviour {
	
	public STM theSTM;

	void OnTriggerStay2D(Collider2D Bam){
		if(Bam.gameObject.tag == "Player"){
			Nucleus theNucl = Bam.gameObject.GetComponent<Nucleus>();
			theSTM.tryHit(theNucl);
		}
	}
}
