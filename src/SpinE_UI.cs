/*
 * Spins this object and eTransform in opposite directions at turnSpeed degrees per second of real
 * time since startup, so changing the game's time scale does not slow it.
 */
using UnityEngine;

public class SpinE_UI : MonoBehaviour
{
	public Transform eTransform;
	public float turnSpeed;
	public float angleIs;
	// Use this for initialization
	void Start ()
	{
		// Overwrites whatever turnSpeed was set in the inspector.
		turnSpeed = 100;
		angleIs = turnSpeed*Time.realtimeSinceStartup;
		setPos();
	}
	
	// Update is called once per frame
	void Update ()
	{
		angleIs = turnSpeed*Time.realtimeSinceStartup;
		setPos ();
	}

	private void setPos(){
		eTransform.localRotation = Quaternion.Euler(new Vector3(0,0,-1*angleIs));
		transform.localRotation = Quaternion.Euler(new Vector3(0,0,1*angleIs));
	}
}
