/*
 * A moving laser sprite. Start tilts it 45°, shows the violet beam for strength 1 and the orange
 * one otherwise, and applies theAlpha. Update moves it up-left at 40 units per second and destroys
 * it once it passes minX.
 */
using System;
using UnityEngine;

public class singleLaserBeam : MonoBehaviour
{
	private Vector3 myCenterIs;

	public float minX;

	public GameObject orangeBeam;

	public GameObject violetBeam;

	public SpriteRenderer vBeam;

	public SpriteRenderer oBeam;

	public float theAlpha;

	public int strength;

	private float velIs = 40f;

	private void Start()
	{
		base.gameObject.transform.localRotation = Quaternion.Euler(new Vector3(0f, 0f, 45f));
		if (this.strength == 1)
		{
			this.orangeBeam.SetActive(false);
			this.violetBeam.SetActive(true);
			this.vBeam.color = new Color(1f, 1f, 1f, this.theAlpha);
		}
		else
		{
			this.orangeBeam.SetActive(true);
			this.violetBeam.SetActive(false);
			this.oBeam.color = new Color(1f, 1f, 1f, this.theAlpha);
		}
		// The start position is copied so that Update can move it and write it back each frame.
		this.myCenterIs = new Vector3(base.gameObject.transform.localPosition.x, base.gameObject.transform.localPosition.y, base.gameObject.transform.localPosition.z);
	}

	private void Update()
	{
		// minX is recomputed each frame from the aspect ratio; at 1920x1080 it is about -11.56.
		this.minX = (float)(-(float)Screen.width) * 5f / (float)Screen.height * 1.3f;
		// Equal steps in x and y move the beam along its 45° line, 40 units per second on each
		// axis.
		this.myCenterIs.x = this.myCenterIs.x - Time.deltaTime * this.velIs;
		this.myCenterIs.y = this.myCenterIs.y + Time.deltaTime * this.velIs;
		if (this.myCenterIs.x < this.minX)
		{
			UnityEngine.Object.Destroy(base.gameObject);
		}
		else
		{
			base.gameObject.transform.localPosition = new Vector3(this.myCenterIs.x, this.myCenterIs.y, this.myCenterIs.z);
		}
	}
}
