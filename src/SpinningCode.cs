/*
 * Moves innerE around its parent once every 2.5 seconds of level time. It follows a circle of
 * radius lengthBetween, or, when the molecule has bonds, an ellipse stretched along the first
 * bond. The angle comes only from the level clock, so all instances turn in step except for the
 * offsets from isOpposing and timeShift, and the random angle set in Start is replaced on the
 * first Update.
 */
using UnityEngine;

public class SpinningCode : MonoBehaviour {
	public GameObject innerE;
	public float lengthBetween;
	public float rotSpeed;
	public int myRing;
	public bool isOpposing;
	public float timeShift;
	Molecule moleculeIs;
	float fakeLengthBetween;
	float fakeAngle;
	float actualRot;

	void Start()
	{
		actualRot = Random.value * 360;
	}
	public void setLengthAndSpeed(float lengthIs, float speedIs, Molecule myMoleculeIs, int theR)
	{
		lengthBetween = lengthIs;
		fakeLengthBetween = lengthIs;
		rotSpeed = speedIs;
		moleculeIs = myMoleculeIs;
		myRing = theR+1;
		innerE.transform.localPosition = new Vector3(lengthBetween,0, 0);
	}
	
	
	
	// Update is called once per frame
	void Update () {
		float fakeTime;
		fakeTime = Time.timeSinceLevelLoad;

		float fakeTimeThing;
		fakeTimeThing = 2.5f;
		
		if (isOpposing == true)
		{
			fakeTime += (fakeTimeThing * 0.5f);
		}
		
		
		float direction;
		// Example at 3.0 s: 3.0 % 2.5 = 0.5, and /2.5 gives 0.2 of a turn, or 72 degrees. An
		// opposing one gets 4.25 % 2.5 = 1.75, which is 0.7 of a turn or 252 degrees, half a turn
		// apart. timeShift adds a fraction of a turn.
		direction = fakeTime % fakeTimeThing;
		
		
		direction /= fakeTimeThing;
		
		direction += timeShift;
		actualRot = direction*360;
		

		if (moleculeIs != null && moleculeIs.bondList.Length > 0)
		{
			float originalX;
			float originalY;
			float originalLength;
			float originalAngle;

	
			// The axis along the bond is lengthBetween plus 0.35 of the bond length; the other
			// axis stays lengthBetween.
			originalLength = lengthBetween + ((0.5f*moleculeIs.bondList[0].lengthIs) * 0.7f);
			originalAngle = lengthBetween;

			// The constant converts degrees to radians. The bond angle is taken off here and put
			// back by the rotation below, so the ellipse's long axis lines up with the bond.
			originalX = originalLength*Mathf.Cos(actualRot * 0.0174532925f - moleculeIs.bondList[0].angleIs);
			originalY = originalAngle*Mathf.Sin(actualRot * 0.0174532925f - moleculeIs.bondList[0].angleIs);

			float realX;
			float realY;
			realX = (originalX * Mathf.Cos(moleculeIs.bondList[0].angleIs)) - (originalY * Mathf.Sin(moleculeIs.bondList[0].angleIs));
			realY = (originalY * Mathf.Cos(moleculeIs.bondList[0].angleIs)) + (originalX * Mathf.Sin(moleculeIs.bondList[0].angleIs));

			innerE.transform.localPosition = new Vector3(realX,realY, 0);

		}
		else
		{
			fakeAngle = actualRot * Mathf.PI / 180.0f;
			float secondNiceX;
			float secondNiceY;
			secondNiceX = fakeLengthBetween * Mathf.Cos(fakeAngle);
			secondNiceY = fakeLengthBetween * Mathf.Sin(fakeAngle);
			innerE.transform.localPosition = new Vector3(secondNiceX, secondNiceY, 0);
		}

	}
}
