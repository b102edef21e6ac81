/*
 * Blinks all of the object's children on and off in an endless loop. Start collects and hides them
 * and looks for a LessonTime; the first Update starts the cycle after delay, then turnItOn and
 * turnItOff schedule each other with durations from timeSteps.
 */
using UnityEngine;
using System.Collections;

public class Flasher : MonoBehaviour {

	GameObject [] myKids;
	
	
	public float delay;
	
	public  float [] timeSteps;


	bool wasSet;
	
	
	int currStep;
	
	public PlayNoise.SoundIs appearSound;
	
	LessonTime lt;
	
	// Use this for initialization
	void Start () {
		myKids = new GameObject[transform.childCount];
		
		for (int i=0; i<myKids.Length; i++)
		{
			myKids[i]=transform.GetChild(i).gameObject;
		}
		
		setThem(false);
		
		
		// Climbs one parent level per step, up to five, stopping at the first LessonTime; if none
		// is found lt stays null and no sound plays.
		lt = transform.parent.gameObject.GetComponent<LessonTime>();
		if (lt!=null)
		{
			return;
		}
		lt = transform.parent.parent.gameObject.GetComponent<LessonTime>();
				
		if (lt!=null)
		{
			return;
		}
		
		lt = transform.parent.parent.parent.gameObject.GetComponent<LessonTime>();
		if (lt!=null)
		{
			return;
		}
		
		lt = transform.parent.parent.parent.parent.gameObject.GetComponent<LessonTime>();
		if (lt!=null)
		{
			return;
		}
		
		lt = transform.parent.parent.parent.parent.parent.gameObject.GetComponent<LessonTime>();
				
				if (lt!=null)
		{
			return;
		}
	
	}
	
	// Update is called once per frame
	void Update () {
		if (!wasSet)
		{
			wasSet = true;
			StartCoroutine(turnItOn(delay));
		}
	}
	
	
	IEnumerator turnItOn(float timeToWait)
	{
		yield return new WaitForSeconds(timeToWait);
		setThem(true);
		
		if (lt != null)
		{
			if (lt.gl != null)
			{
				PlayNoise.playTheNoise(appearSound,lt.gl.ac);
			}
		}
		
		// currStep advances on both on and off, so timeSteps {0.5, 1} keeps children on 0.5 s and
		// off 1 s, while an odd-length list swaps which values are on and off each lap; timeSteps
		// needs at least one value.
		StartCoroutine(turnItOff(timeSteps[currStep]));
		currStep++;
		
		if (currStep >= timeSteps.Length)
		{
			currStep = 0;
		}
	}
	
	IEnumerator turnItOff(float timeToWait)
	{
		yield return new WaitForSeconds(timeToWait);
		setThem(false);
		
		StartCoroutine(turnItOn(timeSteps[currStep]));
		currStep++;
		
		if (currStep >= timeSteps.Length)
		{
			currStep = 0;
		}
		
	}
	
	
	void setThem(bool isOn)
	{
		for (int i=0; i<myKids.Length; i++)
		{
			myKids[i].SetActive(isOn);
		}
	}
}
