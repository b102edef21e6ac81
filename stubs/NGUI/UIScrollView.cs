// Stand-in for NGUI's UIScrollView and UICenterOnChild (NGUI plug-in, not available here): moving the view shifts its transform and its panel's clip offset oppositely.
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
	bool homeKept;
	Vector3 homePosition;
	Vector2 homeClipOffset;

	void Start() { KeepHome(); }

	void KeepHome()
	{
		if (homeKept) return;
		homeKept = true;
		homePosition = transform.localPosition;
		UIPanel p = GetComponent<UIPanel>();
		if (p != null) homeClipOffset = p.clipOffset;
	}

	// Back to where the view stood when it started (the top of its content).
	public void ResetPosition()
	{
		KeepHome();
		transform.localPosition = homePosition;
		UIPanel p = GetComponent<UIPanel>();
		if (p != null) p.clipOffset = homeClipOffset;
	}

	public void MoveRelative(Vector3 relative)
	{
		KeepHome();
		transform.localPosition = transform.localPosition + relative;
		UIPanel p = GetComponent<UIPanel>();
		if (p != null) p.clipOffset = new Vector2(p.clipOffset.x - relative.x, p.clipOffset.y - relative.y);
	}
}

public class UICenterOnChild : MonoBehaviour
{
	public delegate void OnCenterCallback(GameObject centeredObject);

	public OnCenterCallback onCenter;

	// Tells the listener at once, as NGUI does when centring starts.
	public void CenterOn(Transform target)
	{
		if (onCenter != null) onCenter(target != null ? target.gameObject : null);
	}
}
