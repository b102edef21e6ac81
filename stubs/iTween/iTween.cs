// Stand-in for iTween (the Unity tweening plug-in, not available here): own code; each call adds a tween that waits its delay, then moves, scales, rotates, fades, punches or shakes frame by frame.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Each static call adds one of these components to the target, holding the arguments with
/// lower-cased keys and whole or double numbers made float. Update waits out the delay, then Begin
/// reads the start values and ends older started tweens of the same kind. Apply then eases each
/// frame until Complete sends oncomplete and destroys the component. Keys such as speed, onstart
/// and onupdate are never read in this stub, unlike iTween, which honours them.
/// </summary>
public class iTween : MonoBehaviour
{
	/// <summary>
	/// Only these eight eases are offered, a small part of iTween's list.
	/// </summary>
	public enum EaseType { easeInExpo, easeOutExpo, easeInOutSine, easeInBack, easeOutBack, easeInBounce, linear, easeInSineOutExpo }
	public enum LoopType { none, loop, pingPong }

	enum Kind { Move, Scale, Rotate, Fade, PunchScale, ShakePosition, ShakeScale }

	Kind kind;
	Hashtable args;
	float delay, time = 1f, elapsed;
	EaseType ease = EaseType.easeOutExpo;
	LoopType loop = LoopType.none;
	bool isLocal, started, finished, reverse, fromGiven, by;
	Vector3 from, to, amount;
	List<Fader> faders;

	// One colour holder on the target or a child, with its alpha at both ends.
	class Fader
	{
		public Component c;
		public float a0, a1;
		public float Get()
		{
			if (c is SpriteRenderer) return ((SpriteRenderer)c).color.a;
			if (c is TextMesh) return ((TextMesh)c).color.a;
			return ((UIWidget)c).alpha;
		}
		public void Set(float a)
		{
			if (c is SpriteRenderer) { SpriteRenderer r = (SpriteRenderer)c; Color k = r.color; k.a = a; r.color = k; }
			else if (c is TextMesh) { TextMesh m = (TextMesh)c; Color k = m.color; k.a = a; m.color = k; }
			else ((UIWidget)c).alpha = a;
		}
	}

	public static Hashtable Hash(params object[] args)
	{
		Hashtable h = new Hashtable();
		// An odd argument count silently drops the last argument in this stub, whereas iTween logs
		// an error and returns null.
		for (int i = 0; i + 1 < args.Length; i += 2) h[args[i]] = args[i + 1];
		return h;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Move, false); }
	public static void MoveTo(GameObject target, Vector3 position, float time) { MoveTo(target, Hash("position", position, "time", time)); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Scale, false); }
	public static void ScaleTo(GameObject target, Vector3 scale, float time) { ScaleTo(target, Hash("scale", scale, "time", time)); }
	public static void ScaleFrom(GameObject target, Hashtable args) { Launch(target, args, Kind.Scale, true); }
	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Rotate, false); }
	// Turns by "amount" (or x, y, z) whole revolutions from where it stands.
	public static void RotateBy(GameObject target, Hashtable args) { iTween tw = Launch(target, args, Kind.Rotate, false); if (tw != null) tw.by = true; }
	public static void FadeTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Fade, false); }
	public static void FadeFrom(GameObject target, Hashtable args) { Launch(target, args, Kind.Fade, true); }
	public static void PunchScale(GameObject target, Hashtable args) { Launch(target, args, Kind.PunchScale, false); }
	public static void ShakePosition(GameObject target, Hashtable args) { Launch(target, args, Kind.ShakePosition, false); }
	public static void ShakeScale(GameObject target, Hashtable args) { Launch(target, args, Kind.ShakeScale, false); }

	// Ends every tween on the target where it stands.
	public static void Stop(GameObject target)
	{
		if (target == null) return;
		foreach (iTween t in target.GetComponents<iTween>()) { t.finished = true; Destroy(t); }
	}

	static iTween Launch(GameObject target, Hashtable raw, Kind kind, bool isFrom)
	{
		if (target == null) return null;
		// Keys lower-cased, whole and double numbers made float, as iTween does.
		Hashtable a = new Hashtable();
		foreach (DictionaryEntry e in raw)
		{
			object v = e.Value;
			if (v is int || v is double || v is long) v = Convert.ToSingle(v);
			a[e.Key.ToString().ToLowerInvariant()] = v;
		}
		iTween tw = target.AddComponent<iTween>();
		tw.kind = kind;
		tw.args = a;
		if (a.Contains("delay")) tw.delay = (float)a["delay"];
		if (a.Contains("time")) tw.time = (float)a["time"];
		if (a.Contains("islocal")) tw.isLocal = (bool)a["islocal"];
		if (a.Contains("easetype")) tw.ease = a["easetype"] is string ? (EaseType)Enum.Parse(typeof(EaseType), (string)a["easetype"], true) : (EaseType)a["easetype"];
		if (a.Contains("looptype")) tw.loop = a["looptype"] is string ? (LoopType)Enum.Parse(typeof(LoopType), (string)a["looptype"], true) : (LoopType)a["looptype"];
		// A *From tween jumps to its start value at once, then waits its delay and goes back.
		if (isFrom)
		{
			tw.fromGiven = true;
			if (kind == Kind.Scale)
			{
				tw.to = target.transform.localScale;
				tw.from = tw.Aimed(tw.to, "scale");
				target.transform.localScale = tw.from;
			}
			else if (kind == Kind.Fade)
			{
				tw.faders = FadersOf(target);
				float start = tw.AlphaArg();
				foreach (Fader f in tw.faders) { f.a1 = f.Get(); f.a0 = start; f.Set(start); }
			}
		}
		return tw;
	}

	/// <summary>
	/// Fades here change SpriteRenderer and TextMesh colours and UIWidget alpha on the object and
	/// its children, unlike iTween, which fades renderer materials, GUI elements and lights.
	/// </summary>
	static List<Fader> FadersOf(GameObject go)
	{
		List<Fader> list = new List<Fader>();
		foreach (SpriteRenderer r in go.GetComponentsInChildren<SpriteRenderer>(true)) list.Add(new Fader { c = r });
		foreach (TextMesh m in go.GetComponentsInChildren<TextMesh>(true)) list.Add(new Fader { c = m });
		foreach (UIWidget w in go.GetComponentsInChildren<UIWidget>(true)) list.Add(new Fader { c = w });
		return list;
	}

	float AlphaArg()
	{
		if (args.Contains("alpha")) return (float)args["alpha"];
		if (args.Contains("amount")) return (float)args["amount"];
		return 0f;
	}

	// Start value with the Vector3/Transform key and the x, y, z keys laid over it.
	Vector3 Aimed(Vector3 basis, string key)
	{
		Vector3 v = basis;
		if (args.Contains(key))
		{
			object o = args[key];
			if (o is Vector3) v = (Vector3)o;
			else if (o is Transform)
			{
				Transform t = (Transform)o;
				if (key == "scale") v = t.localScale;
				else if (key == "rotation") v = isLocal ? t.localEulerAngles : t.eulerAngles;
				else v = isLocal ? t.localPosition : t.position;
			}
		}
		if (args.Contains("x")) v.x = (float)args["x"];
		if (args.Contains("y")) v.y = (float)args["y"];
		if (args.Contains("z")) v.z = (float)args["z"];
		return v;
	}

	Vector3 Current()
	{
		switch (kind)
		{
			case Kind.Move: case Kind.ShakePosition: return isLocal ? transform.localPosition : transform.position;
			case Kind.Rotate: return isLocal ? transform.localEulerAngles : transform.eulerAngles;
			default: return transform.localScale;
		}
	}

	void Put(Vector3 v)
	{
		switch (kind)
		{
			case Kind.Move: case Kind.ShakePosition:
				if (isLocal) transform.localPosition = v; else transform.position = v;
				break;
			case Kind.Rotate:
				if (isLocal) transform.localEulerAngles = v; else transform.eulerAngles = v;
				break;
			default: transform.localScale = v; break;
		}
	}

	// After the delay: take the start values and end older tweens of the same kind on this object.
	void Begin()
	{
		started = true;
		foreach (iTween other in GetComponents<iTween>())
			if (other != this && other.started && !other.finished && other.kind == kind) { other.finished = true; Destroy(other); }
		switch (kind)
		{
			case Kind.Move: from = Current(); to = Aimed(from, "position"); break;
			case Kind.Rotate: from = Current(); to = by ? from + Aimed(Vector3.zero, "amount") * 360f : Aimed(from, "rotation"); break;
			case Kind.Scale: if (!fromGiven) { from = Current(); to = Aimed(from, "scale"); } break;
			case Kind.Fade:
				if (!fromGiven)
				{
					faders = FadersOf(gameObject);
					float end = AlphaArg();
					foreach (Fader f in faders) { f.a0 = f.Get(); f.a1 = end; }
				}
				break;
			default:
				from = Current();
				amount = Aimed(Vector3.zero, "amount");
				break;
		}
	}

	void Update()
	{
		if (finished) return;
		elapsed += Time.deltaTime;
		if (!started)
		{
			if (elapsed < delay - 0.0001f) return;
			elapsed = Mathf.Max(0f, elapsed - delay);
			Begin();
		}
		if (elapsed >= time - 0.0001f)
		{
			if (loop == LoopType.none) { Apply(1f); Complete(); return; }
			while (time > 0f && elapsed >= time - 0.0001f)
			{
				elapsed -= time;
				if (loop == LoopType.pingPong) reverse = !reverse;
			}
			if (elapsed < 0f) elapsed = 0f;
		}
		Apply(time > 0f ? elapsed / time : 1f);
	}

	void Apply(float t)
	{
		if (reverse) t = 1f - t;
		switch (kind)
		{
			case Kind.Move: case Kind.Scale: case Kind.Rotate:
				Put(from + (to - from) * Ease(ease, t));
				break;
			case Kind.Fade:
				float p = Ease(ease, t);
				foreach (Fader f in faders) if (f.c != null) f.Set(f.a0 + (f.a1 - f.a0) * p);
				break;
			case Kind.PunchScale:
				// Swings out along the amount and back, dying away to rest at the start.
				float s = t >= 1f ? 0f : Mathf.Sin(t * Mathf.PI * 4f) * (1f - t);
				Put(from + amount * s);
				break;
			default:
				// Random jolts within the amount, shrinking to nothing; rests at the start at the end.
				if (t >= 1f || t <= 0f) { Put(from); break; }
				float k = 1f - t;
				Put(from + new Vector3(UnityEngine.Random.Range(-amount.x, amount.x) * k, UnityEngine.Random.Range(-amount.y, amount.y) * k, UnityEngine.Random.Range(-amount.z, amount.z) * k));
				break;
		}
	}

	void Complete()
	{
		finished = true;
		if (args.Contains("oncomplete"))
		{
			GameObject receiver = args.Contains("oncompletetarget") ? args["oncompletetarget"] as GameObject : gameObject;
			object param = args.Contains("oncompleteparams") ? args["oncompleteparams"] : null;
			if (receiver != null) receiver.SendMessage((string)args["oncomplete"], param, SendMessageOptions.DontRequireReceiver);
		}
		Destroy(this);
	}

	// Progress 0..1 to eased progress (the back eases overshoot).
	static float Ease(EaseType e, float t)
	{
		if (t <= 0f) return 0f;
		if (t >= 1f) return 1f;
		const float back = 1.70158f;
		switch (e)
		{
			case EaseType.linear: return t;
			case EaseType.easeInOutSine: return 0.5f * (1f - Mathf.Cos(Mathf.PI * t));
			case EaseType.easeInExpo: return Mathf.Pow(2f, 10f * (t - 1f));
			case EaseType.easeOutExpo: return 1f - Mathf.Pow(2f, -10f * t);
			case EaseType.easeInBack: return t * t * ((back + 1f) * t - back);
			case EaseType.easeOutBack: { float u = t - 1f; return u * u * ((back + 1f) * u + back) + 1f; }
			case EaseType.easeInBounce: return 1f - BounceOut(1f - t);
			case EaseType.easeInSineOutExpo:
				// The project's own ease: a sine start over the first half, an exponential settle over the second.
				if (t < 0.5f) return 0.5f * (1f - Mathf.Cos(Mathf.PI * t));
				return 0.5f + 0.5f * (1f - Mathf.Pow(2f, -10f * (2f * t - 1f)));
		}
		return t;
	}

	static float BounceOut(float t)
	{
		if (t < 1f / 2.75f) return 7.5625f * t * t;
		if (t < 2f / 2.75f) { t -= 1.5f / 2.75f; return 7.5625f * t * t + 0.75f; }
		if (t < 2.5f / 2.75f) { t -= 2.25f / 2.75f; return 7.5625f * t * t + 0.9375f; }
		t -= 2.625f / 2.75f; return 7.5625f * t * t + 0.984375f;
	}
}
