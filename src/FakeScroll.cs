/*
 * Scrolls its object vertically by mouse drag, with momentum after release. While dragging, Update
 * records the per-frame pointer delta as a velocity. After release, that velocity keeps moving the
 * object and shrinks by 0.9 each frame. Height is clamped between 0 and a limit from
 * recalculateLowPoint, and horizontal input is zeroed.
 */
using UnityEngine;

public class FakeScroll : MonoBehaviour {
	public Camera cam;

	float x;
	float y;
	float x0;
	float y0;

	float xAt;
	float yAt;

	float velY;

	bool dragging = false;

	Vector3 startingPos = new Vector3 (0f, 0f, 300);
	public void ResetPosition(){
		transform.position = startingPos;
		xAt = this.transform.position.x;
		yAt = this.transform.position.y;
		recalculateLowPoint ();
	}

	float highestYChild = -10.0f;
	float heightOfScrollView = -8.624001f;

	/// <summary>
	/// Finds the lowest world y among grandchildren of active children, padded by 4. Each child is
	/// compared with the already padded value, so children at -10 and -12 give -14.
	/// </summary>
	public void recalculateLowPoint(){
		highestYChild = 0f;
		for (int i = 0; i < transform.childCount; i++) {
			GameObject childGO = transform.GetChild (i).gameObject;
			if (childGO.activeSelf) {
				for (int j = 0; j < childGO.transform.childCount; j++) {
					float thisY = childGO.transform.GetChild (j).position.y;
					if (thisY < highestYChild) {
						highestYChild = thisY-4f;
					}
				}
			}
		}
		Debug.Log (highestYChild);
	}

	public bool justDragged;
	void Update () {
		x = Input.mousePosition.x;
		float y = Input.mousePosition.y;
		x = 0f;
		if (justDragged) {
			velY = (y - this.y);
		}
		this.y = y;
		if (!dragging)
			justDragged = false;

		if (!dragging && velY != 0f) {
			// Converts the pixel velocity into world distance at depth 300. Motion stops once the
			// velocity is below 0.01.
			Vector3 ptA = cam.ScreenToWorldPoint (new Vector3(0f, 0f, 300));
			Vector3 ptB = cam.ScreenToWorldPoint (new Vector3(0f, velY, 300));

			float newY = (ptB.y - ptA.y) + this.transform.position.y;
			newY = Mathf.Min (-highestYChild + heightOfScrollView, newY);
			newY = Mathf.Max (0, newY);

			this.transform.position = new Vector3 (this.transform.position.x, newY, this.transform.position.z);

			this.yAt = this.transform.position.y;
			velY *= 0.9f;
			if (Mathf.Abs (velY) < 0.01f) {
				velY = 0f;
			}
		}
	}
	void OnMouseDrag(){
		mDrag ();
	}
	void OnMouseDown(){
		mDown ();
	}
	void OnMouseUp(){
		mUp ();
	}

	public void mDown(){
		x0 = Input.mousePosition.x;
		y0 = Input.mousePosition.y;
		x0 = 0f;
		dragging = true;
	}
	public void mUp(){
		xAt = this.transform.position.x;
		yAt = this.transform.position.y;
		dragging = false;
	}
	public void mDrag(){
		Vector3 ptA = cam.ScreenToWorldPoint (new Vector3(x0, y0, 300));
		Vector3 ptB = cam.ScreenToWorldPoint (new Vector3(x, y, 300));

		float newY = (ptB.y - ptA.y) + yAt;

		newY = Mathf.Min (-highestYChild + heightOfScrollView, newY);
		newY = Mathf.Max (0f, newY);

		Vector3 nextPos = new Vector3 (ptB.x - ptA.x + xAt, newY, 300);

		// Movement starts only after more than 0.2 world units of vertical travel. At that moment
		// the origin resets to the current pointer, so the content does not jump.
		if (!justDragged && Mathf.Abs(ptA.y - ptB.y) > 0.2f) {
			justDragged = true;
			x0 = Input.mousePosition.x;
			y0 = Input.mousePosition.y;
			x0 = 0f;
		} else if (justDragged) {
			transform.position = nextPos;
		}
	}
}
