// Stand-in for UnityEngine.Component, Behaviour and MonoBehaviour (Unity engine, not available here):
// the life cycle and coroutines (also started and stopped by name).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Component : Object
	{
		GameObject owner;
		internal void Attach(GameObject go) { owner = go; }
		internal virtual void ResetForCopy(GameObject go) { owner = go; destroyed = false; }

		// Called once the component sits on its GameObject (after AddComponent, and for Instantiate's copies).
		protected internal virtual void OnAddedToGameObject() { }

		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public new string name { get { return owner.name; } set { owner.name = value; } }
		public T GetComponent<T>() { return owner.GetComponent<T>(); }
		public T[] GetComponents<T>() { return owner.GetComponents<T>(); }
	}

	public class Behaviour : Component
	{
		bool enabledField = true;
		public bool enabled { get { return enabledField; } set { enabledField = value; } }
		public bool isActiveAndEnabled { get { return enabledField && !destroyed && gameObject != null && gameObject.activeInHierarchy; } }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
		internal List<Coroutine> coroutines = new List<Coroutine>();

		internal override void ResetForCopy(GameObject go)
		{
			base.ResetForCopy(go);
			awoken = false; started = false;
			coroutines = new List<Coroutine>();
		}

		public static void print(object message) { Debug.Log(message); }

		public Coroutine StartCoroutine(IEnumerator routine) { return StartNamed(routine, null); }
		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
		public Coroutine StartCoroutine(string methodName, object value)
		{
			object r = Engine.Call(this, methodName, value);
			IEnumerator e = r as IEnumerator;
			if (e == null) throw new ArgumentException("Coroutine '" + methodName + "' couldn't be started on " + GetType().Name);
			return StartNamed(e, methodName);
		}
		Coroutine StartNamed(IEnumerator routine, string methodName)
		{
			Coroutine co = new Coroutine(this, routine, methodName);
			coroutines.Add(co);
			co.MoveNext();
			return co;
		}
		public void StopCoroutine(IEnumerator routine) { foreach (Coroutine c in coroutines.ToArray()) if (c.routine == routine) c.Stop(); }
		public void StopCoroutine(string methodName) { foreach (Coroutine c in coroutines.ToArray()) if (c.methodName == methodName) c.Stop(); }
		public void StopAllCoroutines() { foreach (Coroutine c in coroutines.ToArray()) c.Stop(); }
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal readonly MonoBehaviour owner;
		internal readonly IEnumerator routine;
		internal readonly string methodName;
		internal bool done;
		Stack<IEnumerator> nested = new Stack<IEnumerator>();
		float resumeAt = -1f;
		int lastFrame = -1;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			this.owner = owner; this.routine = routine; this.methodName = methodName;
			nested.Push(routine);
			Engine.AddCoroutine(this);
		}

		internal void Stop() { done = true; owner.coroutines.Remove(this); }

		// Anything but WaitForSeconds resumes the next frame: a WWW has its answer before it is yielded.
		internal bool Ready()
		{
			if (lastFrame == Time.frameCount) return false;
			return resumeAt < 0f || Time.time + 0.0001f >= resumeAt;
		}

		// Runs the routine up to its next yield; returns false once it has ended.
		internal void MoveNext()
		{
			lastFrame = Time.frameCount;
			resumeAt = -1f;
			while (!done) {
				IEnumerator top = nested.Peek();
				if (!top.MoveNext()) {
					nested.Pop();
					if (nested.Count == 0) { Stop(); return; }
					continue;
				}
				// A yielded Coroutine, such as the value StartCoroutine returns, is neither an
				// IEnumerator nor a WaitForSeconds, so this stub resumes the outer routine on the
				// next frame, unlike Unity, which waits until that coroutine has ended.
				object y = top.Current;
				IEnumerator inner = y as IEnumerator;
				if (inner != null) { nested.Push(inner); continue; }
				WaitForSeconds w = y as WaitForSeconds;
				if (w != null) resumeAt = Time.time + w.seconds;
				return;
			}
		}
	}
}
