/*
 * Spins this object while every reverseTransform turns the opposite way. Once frame2 is active,
 * the speed grows 2% per frame until it passes 50, then HH is swapped for h1 and h2 and the
 * spinning stops.
 */
using UnityEngine;

public class SpinningGuy_Lesson : MonoBehaviour
{
	public GameObject h1;
	public GameObject h2;
	public GameObject HH;

	public GameObject frame2;

	public Transform[] reverseTransform;
	private float currRotation =0;
	private float currSpeed = 4;

	// Use this for initialization
	void Start ()
	{
		h1.SetActive(false);
		h2.SetActive(false);
		HH.SetActive(true);

		setRotation();

	}
	
	// Update is called once per frame
	void Update ()
	{
		// h1 becomes active only in explodeIt, so the rotation freezes after the swap.
		if (h1.activeSelf){
			return;
		}

		setRotation ();

		if (frame2.activeSelf){
			currSpeed*=1.02f;
			// Starting from 4 and multiplying by 1.02 each frame, the speed passes 50 after about
			// 128 frames.
			if (currSpeed > 50) {explodeIt();}
		}
	}

	void explodeIt(){
		h1.SetActive(true);
		h2.SetActive(true);
		HH.SetActive(false);
	}

	void setRotation(){
		currRotation-=currSpeed;
		transform.localRotation = Quaternion.Euler(new Vector3(0,0, currRotation));
		for (int i = 0; i < reverseTransform.Length; i++){
			reverseTransform[i].localRotation = Quaternion.Euler(new Vector3(0,0,-currRotation));
		}
	}
}
