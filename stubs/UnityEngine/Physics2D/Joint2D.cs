// Stand-in for UnityEngine.Joint2D, AnchoredJoint2D and SliderJoint2D (Unity engine, not available here):
// the slider keeps its body on a line at `angle` degrees through where the body was when the joint
// was set up (as Unity's automatically configured connected anchor does).
using System;

namespace UnityEngine
{
	public class Joint2D : Behaviour
	{
		protected internal override void OnAddedToGameObject() { Physics2DWorld.Add(this); }
		internal bool Live { get { return !destroyed && enabled && !gameObject.isAsset && gameObject.activeInHierarchy; } }
		internal virtual void Constrain() { }
	}

	public class AnchoredJoint2D : Joint2D
	{
		Vector2 anchorField;
		public Vector2 anchor { get { return anchorField; } set { anchorField = value; Configure(); } }
		internal virtual void Configure() { }
	}

	public sealed class SliderJoint2D : AnchoredJoint2D
	{
		public float angle { get; set; }

		bool hasOrigin;
		Vector2 origin;

		protected internal override void OnAddedToGameObject() { hasOrigin = false; base.OnAddedToGameObject(); }

		internal override void Configure() { origin = transform.position; hasOrigin = true; }

		internal override void Constrain()
		{
			Rigidbody2D body = gameObject.GetComponent<Rigidbody2D>();
			if (ReferenceEquals(body, null)) return;
			// A kinematic body is not moved by joints; the line follows it until it becomes dynamic.
			if (body.isKinematic || !hasOrigin) { Configure(); if (body.isKinematic) return; }
			float ux, uy;
			float turns = angle / 90f;
			if (turns == (float)Math.Floor(turns)) { int q = ((int)turns % 4 + 4) % 4; ux = q == 0 ? 1f : q == 2 ? -1f : 0f; uy = q == 1 ? 1f : q == 3 ? -1f : 0f; }
			else { double a = angle * Math.PI / 180.0; ux = (float)Math.Cos(a); uy = (float)Math.Sin(a); }
			Vector3 p = transform.position;
			float along = (p.x - origin.x) * ux + (p.y - origin.y) * uy;
			transform.position = new Vector3(origin.x + ux * along, origin.y + uy * along, p.z);
			Vector2 v = body.velocity;
			float speed = v.x * ux + v.y * uy;
			body.velocity = new Vector2(ux * speed, uy * speed);
		}
	}
}
