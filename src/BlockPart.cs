/*
 * A collider piece owned by a moving block, an STM mover or a chaser, which turns its contacts
 * into game effects. Bumping starts the owning block, resting on switches and buttons strikes
 * them, and an incoming laser token is consumed and fired again. Whichever owner field is set
 * supplies the GameLoop, checked in the order myMoving, myParent, myChaser.
 */
using UnityEngine;

public class BlockPart : MonoBehaviour {
	public MovingBlock myParent;
	public STMMoving myMoving;
	public STMChaser myChaser;
	void OnCollisionEnter2D(Collision2D other)
	{
		if (myParent != null)
		{
		myParent.setGoing();
		}
	}	
	void OnTriggerStay2D(Collider2D Bam)
	{
		
		if (Bam.gameObject.tag == "Switch")
		{
			Switches theSwitch;
			theSwitch = Bam.gameObject.GetComponent<Switches>();
			theSwitch.touchItStay();
		}
		else if (Bam.gameObject.tag == "TokenButton")
		{
			if (Bam.gameObject.GetComponent<LaserButton>() != null)
			{
				LaserButton theL;
				theL = Bam.gameObject.GetComponent<LaserButton>();
				// Although the trigger stays in contact every physics step, a repeat is fired only
				// when strikeIt returns true.
				if (theL.strikeIt() == true)
				{
					if (myMoving != null)
					{
						myMoving.gl.fireLaserRepeat(theL.strength);
					}
					else if (myParent != null)
					{
						myParent.ld.gl.fireLaserRepeat(theL.strength);
					}
					else if (myChaser != null)
					{
						myChaser.gl.fireLaserRepeat(theL.strength);
					}
				}
			}
			if (Bam.gameObject.GetComponent<STMButton>() != null)
			{
				STMButton theSTM;
				theSTM = Bam.gameObject.GetComponent<STMButton>();
				theSTM.strikeIt();
			}
		}
	}
	void OnTriggerEnter2D(Collider2D Bam)
	{
		
		if (Bam.gameObject.tag == "Token" && Bam.gameObject.GetComponent<Laser>() != null)
		{
			Laser theL;
			theL = Bam.gameObject.GetComponent<Laser>();
			
			bool isNeg;
			// True when this part lies to the left of the laser; this gives the direction passed
			// to convertToStrength.
			isNeg = gameObject.transform.position.x - Bam.gameObject.transform.position.x < 0;
			
			// The token is hidden before the new laser is fired.
			theL.gameObject.SetActive(false);
			
			if (myMoving != null)
			{
				myMoving.gl.fireLaser(Constants.convertToStrength(theL.strength, isNeg));
			}
			else if (myParent != null)
			{
				myParent.ld.gl.fireLaser(Constants.convertToStrength(theL.strength, isNeg));
			}
			else if (myChaser != null)
			{
				myChaser.gl.fireLaser(Constants.convertToStrength(theL.strength, isNeg));
			}
		}
		
	}	
	void OnTriggerExit2D(Collider2D Bam)
	{
		
	}
}
