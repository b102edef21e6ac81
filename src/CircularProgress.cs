using UnityEngine;
using System.Collections;

/// <summary>
/// The ring on a star blocker. StarBlocker calls runIt every step while its need is met and stopIt
/// when the match breaks; the ring fills _Progress from 0 to 1 over the blocker's 1.5 s hold.
/// </summary>
public class CircularProgress : MonoBehaviour {
	
	private System.Collections.IEnumerator coroutine;
	
	// StarBlocker clears after 1.5 s of matching, so a full ring means the blocker goes.
	public float timeToComplete = 1.5f;
	
	private bool isPlaying;
	
	// Use this for initialization
	void Start () {
		if (!isPlaying)
		{
			gameObject.GetComponent<Renderer>().material.SetFloat("_Progress", 0);
		}
	}
	
	/// <summary>
	/// Called every step of a match: only the first call starts the fill, later ones let it run on.
	/// </summary>
	public void runIt()
	{
		if (isPlaying)
		{
			return;
		}
		isPlaying = true;
		coroutine = RadialProgress(timeToComplete);
		StartCoroutine(coroutine);
	}
	
	/// <summary>
	/// Empties the ring and stops the fill; calling it while idle does nothing.
	/// </summary>
	public void stopIt()
	{
		if (!isPlaying)
		{
			return;
		}
		isPlaying = false;
		gameObject.GetComponent<Renderer>().material.SetFloat("_Progress", 0);
		StopCoroutine(coroutine);
	}
	
	/// <summary>
	/// Fills _Progress from 0 to 1 over time seconds and then holds it full until stopIt.
	/// </summary>
	IEnumerator RadialProgress(float time)
	{
	  float rate = 1/time;
	  float i = 0;
	  while (i < 1){
	    i += Time.deltaTime * rate;
	    gameObject.GetComponent<Renderer>().material.SetFloat("_Progress", Mathf.Min(i, 1));
	    yield return 0;
	  }
	}
}
