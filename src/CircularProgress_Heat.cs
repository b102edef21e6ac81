/*
 * Drains the shader value _Progress from 1 to 0 over a given time in a coroutine; runIt restarts
 * it and stopIt resets it to 0.
 */
using UnityEngine;
using System.Collections;

public class CircularProgress_Heat : MonoBehaviour {
	
	private System.Collections.IEnumerator coroutine;
	
	public float timeToComplete;
	
	private bool isPlaying;
	
	
	
	// Use this for initialization
	void Start () {
		stopIt();
		
	}
	
	public void runIt(float timeMax)
	{
		if (isPlaying)
		{
			stopIt();
		}
		timeToComplete = timeMax;
		
		isPlaying = true;
		coroutine = RadialProgress(timeToComplete);
		StartCoroutine(coroutine);
	}
	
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
	
	
	IEnumerator RadialProgress(float time)
	{
	  // With time 2, rate is 0.5 and i reaches 1 after about two seconds. isPlaying stays true
	  // after the loop ends, so the next runIt first resets the value to 0.
	  float rate = 1/time;
	  float i = 0;
	  while (i < 1){
	    i += Time.deltaTime * rate;
	    gameObject.GetComponent<Renderer>().material.SetFloat("_Progress", 1-i);
	    yield return 0;
	  }
	}
}
