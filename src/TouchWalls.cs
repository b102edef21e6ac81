/*
 * Hides both particle objects at start and gathers them and their QuickParticle parts into
 * two-element arrays; deactivateAll calls deactivateMe on each particle.
 */
using UnityEngine;

public class TouchWalls : MonoBehaviour {
	public GameObject p0;
	public GameObject p1;
	public QuickParticle q0;
	public QuickParticle q1;
	public GameObject[] thePs;
	public QuickParticle[] theQs;

	// Use this for initialization
	void Start () {
		p0.SetActive(false);
		p1.SetActive(false);
		thePs = new GameObject[2];
		thePs[0] = p0;
		thePs[1] = p1;

		theQs = new QuickParticle[2];
		theQs[0] = q0;
		theQs[1] = q1;
	}

	public void deactivateAll()
	{
		q0.deactivateMe();
		q1.deactivateMe();
	}

}
