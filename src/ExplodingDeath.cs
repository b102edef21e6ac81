/*
 * Plays two particle bursts at one position. Stopping each system before Play makes a repeated
 * popIt restart the effect, and clearIt stops both.
 */
using UnityEngine;

public class ExplodingDeath : MonoBehaviour
{
	public ParticleSystem theOne;

	public ParticleSystem theTwo;

	private void Start()
	{
	}

	private void Update()
	{
	}

	public void popIt(Vector3 atPosition)
	{
		this.theOne.gameObject.transform.position = new Vector3(atPosition.x, atPosition.y, atPosition.z);
		this.theOne.Stop();
		this.theOne.Play();
		this.theTwo.gameObject.transform.position = new Vector3(atPosition.x, atPosition.y, atPosition.z);
		this.theTwo.Stop();
		this.theTwo.Play();
	}

	public void clearIt()
	{
		this.theOne.Stop();
		this.theTwo.Stop();
	}
}
