/*
 * Moves this object right at velIs units per second in local space, wraps it back by twice maxX
 * once it passes maxX, and sets its x scale each frame from the typeOfState of the Lesson10
 * reference.
 */
using UnityEngine;

public class LessonLaserBeam : MonoBehaviour 
{
	private Vector3 myCenterIs;


	private float velIs = 1;


	private float maxX;


	public Lesson10 theL10;

	// Use this for initialization
	void Start () 
	{
		gameObject.transform.localRotation = Quaternion.Euler(new Vector3(0,0, 90));

		gameObject.transform.localScale = new Vector3 (.1f, .5f, 1);
		myCenterIs = new Vector3 (gameObject.transform.localPosition.x, gameObject.transform.localPosition.y, gameObject.transform.localPosition.z);

	}
	
	// Update is called once per frame
	void Update () 
	{
		// Recomputed every frame from the screen's aspect ratio: 1920×1080 gives 1920·5/1080·1.1 ≈
		// 9.78.
		maxX = Screen.width*5f / Screen.height*1.1f;

		myCenterIs.x += Time.deltaTime * velIs;

		// On the frame of the wrap the transform is not moved; the new x takes effect on the next
		// frame.
		if(myCenterIs.x > maxX)
		{
			myCenterIs.x -= 2*maxX;
		}
		else
		{
			gameObject.transform.localPosition = new Vector3 (myCenterIs.x, myCenterIs.y, myCenterIs.z);
			setHeight ();
		}

	}


	private void setHeight()
	{
		float minY = .01f;
		float maxY = .33f;

		int typeIs = theL10.typeOfState;

		if (typeIs == 0)
		{
			
			gameObject.transform.localScale = new Vector3 (maxY, .5f, 1);

		}
		else if(typeIs == 1)
		{
			gameObject.transform.localScale = new Vector3 (minY, .5f, 1);

		}
		else if(typeIs == 2)
		{
			
			float minPosX = 2.7f;
			float maxPosX = 6;
			
			float absX = myCenterIs.x;
			
			if(absX < 0)absX = -absX;
			
			
			if (absX < minPosX)
			{
				
				gameObject.transform.localScale = new Vector3 (minY, .5f, 1);
				
			}
			else if(absX > maxPosX)
			{
				
				gameObject.transform.localScale = new Vector3 (maxY, .5f, 1);
				
			}
			else
			{
				// Maps |x| to a squared fraction. For |x| = 4.35, (4.35 − 2.7)/3.3 = 0.5, squared
				// 0.25, so the scale is 0.01·0.75 + 0.33·0.25 = 0.09.
				float perIs = (absX - minPosX)/(maxPosX - minPosX);
				
				perIs *= perIs;
				
				float l = minY*(1-perIs) + maxY * perIs;
				
				gameObject.transform.localScale = new Vector3 (l, .5f, 1);
			}


		}
		else if(typeIs == 3)
		{

			gameObject.transform.localScale = new Vector3 (0, .5f, 1);
		}

	}
}
