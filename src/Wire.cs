/*
 * A single straight wire segment whose colour shows off, medium or on; setInPlace sizes it and
 * places it on the board.
 */
using UnityEngine;

public class Wire : MonoBehaviour {
	public int parentButton;
	public SpriteRenderer mySR;
	public GameObject backWire;
	public GameObject frontWire;

	public Color onColor;
	public Color offColor;
	public Color medColor;

	public void turnOn()
	{
		
		mySR.color = onColor;
	}
	public void turnOff()
	{

		mySR.color = offColor;
	}
	public void turnMed()
	{
		
		mySR.color = medColor;
	}

	public void setInPlace(Vector2 toPlace, float withAngle, float withScale)
	{
		// Because they are set here, these colours replace any given in the inspector.
		onColor = new Color(0.41176f, 0.76470f,0.41176f);
		offColor = new Color(0.72156f, 0.38039f, 0.38039f); 
		medColor = new Color(1,1,0.54509f);

		gameObject.transform.localPosition = new Vector3(toPlace.x, toPlace.y, eTileTypes.z_wire);
		gameObject.transform.localRotation = Quaternion.Euler(new Vector3(0,0,withAngle));

		// withScale is a signed span in grid tiles. The padding takes the same sign, so both ends
		// overshoot by the same amount: 2 gives 690 and 670, and -2 gives -690 and -670.
		if (withScale > 0)
		{
			backWire.transform.localScale = new Vector3(withScale*320 + 50, 50, 1);
			frontWire.transform.localScale = new Vector3(withScale*320 + 30, 30, 1);
		}
		else
		{
			backWire.transform.localScale = new Vector3(withScale*320 - 50, 50, 1);
			frontWire.transform.localScale = new Vector3(withScale*320 - 30, 30, 1);
		}
		turnOff();
	}



	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
