/*
 * Turns keyboard keys, on-screen button flags and mouse steering into a walking force written to
 * the Nucleus's savedWalkingForce. UpdateYeah is not a Unity message name, so it runs only when
 * called. Each call first tries steering toward the pointer, then lets any held direction key
 * replace that direction.
 */
using UnityEngine;

public class WalkingAround : MonoBehaviour {
	public Rigidbody2D theRB;
	public Nucleus myN;
	public GameLoop gl;
	
	private bool leftDown = false;
	private bool rightDown = false;
	private bool upDown = false;
	private bool downDown = false;
	
	/// <summary>
	/// Latched by the Hit methods and cleared only by the matching UnHit, so a held on-screen
	/// button acts like a held key.
	/// </summary>
	private bool leftButtonDown = false;
	private bool rightButtonDown = false;
	private bool upButtonDown = false;
	private bool downButtonDown = false;

	/// <summary>
	/// A zero downSpot means no drag anchor. It is reset whenever the pointer is not down, b is
	/// held or the button is released.
	/// </summary>
	private Vector2 downSpot;
	private Vector2 downSpotN;
	// Use this for initialization
	void Start () {
		if (theRB == null) {
			theRB = gameObject.GetComponent<Rigidbody2D> ();
		}
		if (myN == null) {
			myN = gameObject.GetComponent <Nucleus>();
		}
	}

	public void leftHit ()
	{
		leftButtonDown = true;
	}

	public void rightHit ()
	{
		rightButtonDown = true;
	}

	public void upHit ()
	{
		upButtonDown = true;
	}

	public void downHit ()
	{
		downButtonDown = true;
	}

	public void leftUnHit ()
	{
		leftButtonDown = false;
	}

	public void rightUnHit ()
	{
		rightButtonDown = false;
	}

	public void upUnHit ()
	{
		upButtonDown = false;
	}

	public void downUnHit ()
	{
		downButtonDown = false;
	}
	
	public void UpdateYeah () {
		if (myN == null) {
			return;
		}
		if (!myN.gl.playing) {
			return;
		}
		
		leftDown = Input.GetKey ("a")  ||  Input.GetKey(KeyCode.LeftArrow) || leftButtonDown;
		rightDown = Input.GetKey ("d")  ||  Input.GetKey(KeyCode.RightArrow) ||                  rightButtonDown;
		upDown = Input.GetKey ("w")  ||  Input.GetKey(KeyCode.UpArrow) ||                       upButtonDown;
		downDown = Input.GetKey ("s")  ||  Input.GetKey(KeyCode.DownArrow) ||                   downButtonDown;

		
		float magM = 1.0f;
		float mag7 = 0.7071f;
		float power = 9.25f;
		
		float moveX = 0f;
		float moveY = 0f;
		
		float mouseAdjustedX = 0f;
		float mouseAdjustedY = 0f;

		bool foundMouse = false;

		// Holding b cancels mouse steering for this frame.
		if (!myN.gl.isDown || Input.GetKey ("b")) {
			downSpot.x = 0f;
			downSpot.y = 0f;
			downSpotN.x = 0f;
			downSpotN.y = 0f;
			myN.gl.hidePath();
		}

		if (myN.gl.isDown && !Input.GetKey ("b")) {

			Vector2 mousePos = Constants.screenToWorld(Input.mousePosition, myN.gl.trackingCam);
			// In control style 1 the target moves relative to where the nucleus was at press time:
			// target = nucleus start + (pointer − press point). Pressing at (2,0) with the nucleus
			// at (5,5) and moving to (3,0) aims at (6,5).
			if (myN.gl.controlStyle == 1) {
					
				// Clearing the anchor on release lets the next block re-anchor in the same frame.
				if (Input.GetMouseButtonUp(0)) {
					downSpot.x = 0f;
					downSpot.y = 0f;
					downSpotN.x = 0f;
					downSpotN.y = 0f;
					myN.gl.hidePath();
				}
				if (downSpot.x == 0f && downSpot.y == 0f) {
					downSpot = Constants.screenToWorld(Input.mousePosition, myN.gl.trackingCam);
					downSpotN = myN.transform.position;	
				}
					
				mousePos.x += (downSpotN.x - downSpot.x);
				mousePos.y += (downSpotN.y - downSpot.y);
			}
				
				
				
			mouseAdjustedX = -mousePos.x + myN.transform.position.x;
			mouseAdjustedY = -mousePos.y + myN.transform.position.y;

			// Unit direction toward the target. Within 0.5 it shrinks linearly, so at 0.25 it is
			// half strength.
			float maMag = Mathf.Sqrt (mouseAdjustedX * mouseAdjustedX + mouseAdjustedY * mouseAdjustedY);
			float deaccelMagDist = 0.5f;
			if (maMag > 0f) {
				moveX = -magM * mouseAdjustedX / maMag;
				moveY = -magM * mouseAdjustedY / maMag;
				if (maMag < deaccelMagDist) {
					moveX *= maMag / deaccelMagDist;
					moveY *= maMag / deaccelMagDist;

					// For a lone atom or zero heat, velocity is also damped: 0.75^0.5 ≈ 0.87 at
					// distance 0.25, nearing 0.75 at the target.
					if (myN.myMolecule.atomCount == 1 || myN.myMolecule.heatEnergy == 0) {
						float mFactor = Mathf.Pow (0.75f, (1f - maMag / deaccelMagDist));
						theRB.velocity = new Vector2(theRB.velocity.x * mFactor, theRB.velocity.y * mFactor);
					}
				}
			}

			foundMouse = true;
			myN.gl.showPath(mousePos, mousePos);
		}

		if (!foundMouse) {
			myN.gl.hidePath();
		}

		// Keys replace the mouse direction. Diagonals use 0.7071 so the length stays about 1. With
		// left and right both held, left wins because it is tested first.
		if (leftDown  &&  upDown) {
			moveX = -mag7;
			moveY = mag7;
		} else if (leftDown  &&  downDown) {
			moveX = -mag7;
			moveY = -mag7;
		} else if (rightDown  &&  upDown) {
			moveX = mag7;
			moveY = mag7;
		} else if (rightDown  &&  downDown) {
			moveX = mag7;
			moveY = -mag7;
		} else if (leftDown) {
			moveX = -magM;
		} else if (rightDown) { 
			moveX = magM;
		} else if (upDown) {
			moveY = magM;
		} else if (downDown) {
			moveY = -magM;
		}

		// Scaled by frame time so the force per second stays steady. At 60 fps a full key gives
		// 9.25*30/60 ≈ 4.6 per frame; with no input it is zero.
		myN.savedWalkingForce.x = power * moveX * 30f * Time.deltaTime;
		myN.savedWalkingForce.y = power * moveY * 30f * Time.deltaTime;
	}
}
