/*
 * Plays a timed reveal for a trailer: Start hides the four starring texts and two of the atom
 * images, and each Space press starts one coroutine per object that reactivates it after its own
 * delay.
 */
using UnityEngine;
using System.Collections;

public class AtomControl_Trailer : MonoBehaviour {
	public GameObject starringText;
	public GameObject starringText1;
	public GameObject starringText2;
	public GameObject starringText3;
	
	public GameObject atomImage;
	public GameObject atomImage1;
	public GameObject atomImage2;
	
	
	void Update () {
		if (Input.GetKeyDown(KeyCode.Space))
		{
			setIt();
		}

	}
	void Start()
	{
		starringText.SetActive(false);
		starringText1.SetActive(false);
		starringText2.SetActive(false);
		starringText3.SetActive(false);
		
		atomImage1.SetActive(false);
		atomImage2.SetActive(false);

	}
	
	void setIt()
	{
		// All delays count from the same key press, so call order does not matter; atomImage is
		// never hidden, so it stays visible throughout.
		StartCoroutine(makeAppear(0.1f,atomImage1));

		StartCoroutine(makeAppear(1,starringText1));
		StartCoroutine(makeAppear(1.3f,starringText2));
		StartCoroutine(makeAppear(1.6f,starringText3));

		
		StartCoroutine(makeAppear(1.9f,atomImage2));
		
		StartCoroutine(makeAppear(1.0f,starringText));
		
			
	}
	
	IEnumerator makeAppear(float timeWait, GameObject whichGO)
	{
		yield return new WaitForSeconds(timeWait);
		whichGO.SetActive(true);
		
	}
	IEnumerator makeDisappear(float timeWait, GameObject whichGO)
	{
		yield return new WaitForSeconds(timeWait);
		whichGO.SetActive(false);
	}
	
	
}
