/*
 * Sets the object's z rotation: non-hole objects are always reset to 0 degrees, while holes take
 * the given angle and have their active state set by isActive.
 */
using UnityEngine;

public class ElectronAngler : MonoBehaviour {
	
	
	float lastAngle = -4000;
	bool isHole;
	
	public void setIt(bool holeQ)
	{
		isHole = holeQ;
		
		
		gameObject.SetActive(true);
	}
	
	public void repositionIt(float angleAt, bool isActive)
	{
		
		if (!isHole)
		{
			angleAt = 0;
		}
		else
		{
			gameObject.SetActive(isActive);
		}
		lastAngle = angleAt;
		
		transform.rotation = Quaternion.Euler(new Vector3(
			0, 0, angleAt));
		
	}
}
