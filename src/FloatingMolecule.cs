/*
 * Moves an object slowly across a wrapping rectangle while it spins and traces a tilted ellipse.
 * Each frame, a center point drifts at (-0.3, 0.3) per second and wraps within ±maxX and ±maxY.
 * The object sits at that center plus an elliptical offset. Time runs at half speed while
 * theBFactory is not playing, and nothing moves while it is null.
 */
using UnityEngine;

public class FloatingMolecule : MonoBehaviour {

	public float maxX;
	public float maxY;

	public BackFactory theBFactory;

	private bool isSetUp = false;

	private float currentTime = 0f;
	private float timeStepWas;

	private float axisC;
	private float axisS;

	private float amplitudeX;
	private float amplitudeY;

	private float timeAround;

	private int directionIs;

	private float rotationSpeed;
	private float currentRotation;

	private Vector2 centerPos;

	private float aroundIs;

	private float velX = -0.3f;
	private float velY = 0.3f;

	private float velMult = 1f;

	// Use this for initialization
	void Start () {
		currentRotation = Random.value * 360f;
		transform.localRotation = Quaternion.Euler(new Vector3(0f, 0f, currentRotation));
	}
	
	// Update is called once per frame
	void Update () {

		if (theBFactory == null) {
			return;
		}
		// velMult scales the whole time step, so it slows spin, drift and orbit alike.
		if (theBFactory.playing == false) {
			velMult = 0.5f;
		} else {
			velMult = 1f;
		}

		// The random shape is chosen on the first frame that has a factory, not in Start. The
		// center starts from the local position at that moment.
		if (isSetUp == false) {

			// An angle in [0, π) is enough because an ellipse looks the same after a half turn.
			float theAngle = Random.value * Mathf.PI;
			axisC = Mathf.Cos (theAngle);
			axisS = Mathf.Sin (theAngle);

			// Each amplitude falls between 0.1 and 0.2. One orbit takes 8 to 16 seconds.
			amplitudeX = (Random.value * 5f + 5f) * 0.02f;
			amplitudeY = (Random.value * 5f + 5f) * 0.02f;

			timeAround = Random.value * 8f + 8f;

			directionIs = 1;
			if (Random.value < 0.5f) {
				directionIs = -1;
			}

			// The spin is between -10 and 10 degrees per second.
			rotationSpeed = (Random.value * 2f - 1f) * 10f;

			centerPos.x = gameObject.transform.localPosition.x;
			centerPos.y = gameObject.transform.localPosition.y;

			isSetUp = true;

		}

		timeStepWas = velMult * Time.deltaTime;

		currentRotation += timeStepWas * rotationSpeed;
		transform.localRotation = Quaternion.Euler(new Vector3(0f, 0f, currentRotation));

		currentTime += timeStepWas;

		centerPos.x += velX * timeStepWas;
		centerPos.y += velY * timeStepWas;
		// Example: with maxX = 5 and x = -5.1, x becomes -5.1 + 10 = 4.9.
		if (centerPos.x < -(maxX)) {
			centerPos.x += 2f * maxX;
		} else if (centerPos.x > maxX) {
			centerPos.x -= 2f * maxX;
		}
		if (centerPos.y < -(maxY)) {
			centerPos.y += 2f * maxY;
		} else if (centerPos.y > maxY) {
			centerPos.y -= 2f * maxY;
		}

		if (currentTime > timeAround) {
			currentTime -= timeAround;
		}

		aroundIs = currentTime / timeAround * 2f * Mathf.PI;

		float tempVec2x = amplitudeX * Mathf.Cos (aroundIs);
		float tempVec2y = directionIs * amplitudeY * Mathf.Sin (aroundIs);

		// Rotates the offset (tempVec2x, tempVec2y) by -theAngle. directionIs flips the y term,
		// which reverses the direction of travel around the ellipse.
		float ax = tempVec2x * axisC + tempVec2y * axisS;
		float ay = tempVec2y * axisC - tempVec2x * axisS;

		gameObject.transform.localPosition = new Vector3 (centerPos.x + ax, centerPos.y + ay, gameObject.transform.localPosition.z);

	}
}
