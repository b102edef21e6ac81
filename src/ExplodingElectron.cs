/*
 * Destroys its own GameObject one second of scaled game time after Start.
 */
using UnityEngine;
using System.Collections;

public class ExplodingElectron : MonoBehaviour {

	// Use this for initialization
	void Start () {
		StartCoroutine(delayDeath());
	}

	IEnumerator delayDeath()
	{
		yield return new WaitForSeconds(1);
		
		Destroy(gameObject);
	}
}
