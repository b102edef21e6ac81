/*
 * Shows a diagonal row of 14 laser beam sprites of one strength, at full or 0.4 alpha.
 */
using UnityEngine;

public class ThePulse : MonoBehaviour {
	public GameObject violetLight;
	public GameObject orangeLight;
	public GameObject redLight;

	// Update is called once per frame
	void FixedUpdate () {
	
	}

	void populateTheLaser(float withAlpha, int withStrength)
	{
		float spacing;
		spacing = 1.5f;
		
		float startSpot;
		// The start point depends on aspect ratio: width*10/height is halved and paired with 5 as
		// the legs of a right triangle, then the hypotenuse is divided by root 2 and multiplied by
		// 0.2. At 16:9, 17.78 gives sqrt(79+25) = 10.2 and then 1.44, so the beams sit at
		// (1.44+1.5i, -1.44-1.5i).
		startSpot = Screen.width * 5*2 / (float)Screen.height;
		
		float theThingie;
		theThingie = Mathf.Sqrt(0.25f * startSpot*startSpot + 25);
		startSpot = theThingie/Mathf.Sqrt(2)*0.2f;
		
		int how_many;
		how_many = 14;
		
		for (int i = 0; i < how_many; i++)
		{
			GameObject fakeBeam;
			fakeBeam = Instantiate(Resources.Load("BonusUI/SingleLaserBeam")) as GameObject;
			singleLaserBeam theL;
			theL = fakeBeam.GetComponent<singleLaserBeam>();
			theL.theAlpha = withAlpha;
			theL.strength = withStrength;
			fakeBeam.transform.parent = gameObject.transform;
			fakeBeam.transform.localScale = new Vector3(1,1,1);
			fakeBeam.transform.localPosition = new Vector3(startSpot + (i*spacing),-startSpot - (i*spacing),0);
		}
	}
	
	/// <summary>
	/// Each call adds 14 new beams; beams from earlier calls are left in place.
	/// </summary>
	public void lightIt(int which, bool fullStrength)
	{
		gameObject.SetActive(true);
		if (fullStrength == true)
		{
			populateTheLaser(1,which);
		}
		else
		{
			populateTheLaser(0.4f,which);
		}
	}
}
