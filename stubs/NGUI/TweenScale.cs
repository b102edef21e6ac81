// Stand-in for NGUI's TweenScale (NGUI plug-in, not available here): eases the local scale to a target over a duration.
using UnityEngine;

public class TweenScale : MonoBehaviour
{
	public Vector3 from;
	public Vector3 to;
	public float duration;
	float elapsed;

	public static TweenScale Begin(GameObject go, float duration, Vector3 scale)
	{
		TweenScale tw = go.GetComponent<TweenScale>();
		if (tw == null) tw = go.AddComponent<TweenScale>();
		tw.from = go.transform.localScale;
		tw.to = scale;
		tw.duration = duration;
		tw.elapsed = 0f;
		tw.enabled = true;
		if (duration <= 0f) { go.transform.localScale = scale; tw.enabled = false; }
		return tw;
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		float t = duration > 0f ? Mathf.Clamp01(elapsed / duration) : 1f;
		transform.localScale = from + (to - from) * t;
		if (t >= 1f) enabled = false;
	}
}
