// Stand-in for Unity's 2D physics world (Box2D inside the Unity engine, not available here): moves
// bodies, keeps slider joints on their lines, overlap-tests circles and axis-aligned boxes, pushes
// solid contacts apart and sends the trigger and collision messages as Unity does.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Physics2DWorld
	{
		internal struct Shape
		{
			public bool circle;
			public float cx, cy, z, r, hx, hy;
			public static Shape Circle(float x, float y, float z, float r) { return new Shape { circle = true, cx = x, cy = y, z = z, r = r, hx = r, hy = r }; }
			public static Shape Box(float x, float y, float z, float hx, float hy) { return new Shape { cx = x, cy = y, z = z, hx = hx, hy = hy }; }
			public bool Contains(float x, float y)
			{
				if (circle) return (x - cx) * (x - cx) + (y - cy) * (y - cy) <= r * r;
				return Math.Abs(x - cx) <= hx && Math.Abs(y - cy) <= hy;
			}
		}

		sealed class Contact
		{
			public Collider2D a, b;
			public bool trigger;
			public float px, py;
		}

		const float Slop = 0.01f; // a solid contact lasts while the shapes are at most this far apart

		static readonly List<Rigidbody2D> bodies = new List<Rigidbody2D>();
		static readonly List<Collider2D> colliders = new List<Collider2D>();
		static readonly List<Joint2D> joints = new List<Joint2D>();
		static Dictionary<long, Contact> contacts = new Dictionary<long, Contact>();
		static List<Contact> contactOrder = new List<Contact>();
		static int nextSerial;

		internal static void Add(Rigidbody2D b) { if (!bodies.Contains(b)) bodies.Add(b); }
		internal static void Add(Collider2D c) { c.serial = ++nextSerial; if (!colliders.Contains(c)) colliders.Add(c); }
		internal static void Add(Joint2D j) { if (!joints.Contains(j)) joints.Add(j); }

		public static void Reset()
		{
			bodies.Clear(); colliders.Clear(); joints.Clear();
			contacts = new Dictionary<long, Contact>();
			contactOrder = new List<Contact>();
			nextSerial = 0;
		}

		public static void Step(float dt)
		{
			bodies.RemoveAll(b => b.destroyed);
			colliders.RemoveAll(c => c.destroyed);
			joints.RemoveAll(j => j.destroyed);

			foreach (Rigidbody2D b in bodies.ToArray())
				if (b.Live && b.Dynamic) {
					Vector2 v = b.velocity;
					Vector3 p = b.transform.position;
					b.transform.position = new Vector3(p.x + v.x * dt, p.y + v.y * dt, p.z);
				}
			ApplyJoints();

			// World shapes of the colliders that take part, in creation order.
			List<Collider2D> live = new List<Collider2D>();
			foreach (Collider2D c in colliders) if (c.Live) live.Add(c);
			int n = live.Count;
			Shape[] shapes = new Shape[n];
			Rigidbody2D[] owners = new Rigidbody2D[n];
			for (int i = 0; i < n; i++) {
				shapes[i] = live[i].WorldShape();
				Rigidbody2D b = live[i].Body();
				owners[i] = b != null && b.Live ? b : null;
			}

			Dictionary<long, Contact> now = new Dictionary<long, Contact>();
			List<Contact> nowOrder = new List<Contact>();
			for (int i = 0; i < n; i++) {
				for (int j = i + 1; j < n; j++) {
					Rigidbody2D ba = owners[i], bb = owners[j];
					if (ba == null && bb == null) continue;
					if (ReferenceEquals(ba, bb)) continue;
					Collider2D ca = live[i], cb = live[j];
					bool trigger = ca.isTrigger || cb.isTrigger;
					bool da = ba != null && ba.Dynamic, db = bb != null && bb.Dynamic;
					if (!trigger && !da && !db) continue;
					long key = ((long)ca.serial << 32) | (uint)cb.serial;
					Contact before;
					bool had = contacts.TryGetValue(key, out before) && before.trigger == trigger;
					float margin = !trigger && had ? Slop : 0f;
					Shape sa = shapes[i], sb = shapes[j];
					if (Math.Abs(sa.cx - sb.cx) > sa.hx + sb.hx + margin || Math.Abs(sa.cy - sb.cy) > sa.hy + sb.hy + margin) continue;
					float nx, ny, pen, px, py;
					if (!Touch(sa, sb, out nx, out ny, out pen, out px, out py) || pen < -margin) continue;
					Contact k = new Contact { a = ca, b = cb, trigger = trigger, px = px, py = py };
					now[key] = k; nowOrder.Add(k);
					if (trigger) continue;

					// Push the dynamic side(s) apart along the normal (a to b) and take away the closing speed.
					float wa = da ? (db ? 0.5f : 1f) : 0f, wb = db ? (da ? 0.5f : 1f) : 0f;
					// Each side's share of the push is a fixed half or whole, with no mass
					// involved. Unity splits the correction by the bodies' masses.
					if (pen > 0f) {
						if (da) Shift(ba, -nx * pen * wa, -ny * pen * wa, live, owners, shapes);
						if (db) Shift(bb, nx * pen * wb, ny * pen * wb, live, owners, shapes);
					}
					Vector2 va = da ? ba.velocity : Vector2.zero, vb = db ? bb.velocity : Vector2.zero;
					float closing = (va.x - vb.x) * nx + (va.y - vb.y) * ny;
					// Only the closing speed along the normal is removed, so any sliding speed
					// stays unchanged. Unlike Unity, no friction or bounciness from physics
					// materials is applied.
					if (closing > 0f) {
						if (da) ba.velocity = new Vector2(va.x - nx * closing * wa, va.y - ny * closing * wa);
						if (db) bb.velocity = new Vector2(vb.x + nx * closing * wb, vb.y + ny * closing * wb);
					}
				}
			}
			ApplyJoints();

			List<Contact> ended = new List<Contact>();
			foreach (Contact k in contactOrder) {
				long key = ((long)k.a.serial << 32) | (uint)k.b.serial;
				Contact still;
				if (!now.TryGetValue(key, out still) || still.trigger != k.trigger) ended.Add(k);
			}
			List<Contact> started = new List<Contact>();
			foreach (Contact k in nowOrder) {
				long key = ((long)k.a.serial << 32) | (uint)k.b.serial;
				Contact before;
				started.Add(contacts.TryGetValue(key, out before) && before.trigger == k.trigger ? null : k);
			}
			contacts = now; contactOrder = nowOrder;

			// Separated pairs get Exit; pairs dropped because a collider was disabled or destroyed get nothing.
			foreach (Contact k in ended)
				if (k.trigger && k.a.Live && k.b.Live) { Send(k.a, "OnTriggerExit2D", k.b); Send(k.b, "OnTriggerExit2D", k.a); }
			for (int i = 0; i < nowOrder.Count; i++) {
				Contact k = nowOrder[i];
				bool first = started[i] != null;
				if (k.trigger) {
					string m = first ? "OnTriggerEnter2D" : "OnTriggerStay2D";
					Send(k.a, m, k.b, k.b);
					Send(k.b, m, k.a, k.a);
				} else {
					string m = first ? "OnCollisionEnter2D" : "OnCollisionStay2D";
					// Each pair gets exactly one contact point. Box2D inside Unity can report two
					// points for a pair of boxes.
					ContactPoint2D[] pts = { new ContactPoint2D { at = new Vector2(k.px, k.py) } };
					Send(k.a, m, new Collision2D { other = k.b, points = pts }, k.b);
					Send(k.b, m, new Collision2D { other = k.a, points = (ContactPoint2D[])pts.Clone() }, k.a);
				}
			}
		}

		// Delivered to the collider's object and, if different, its rigidbody's object; only while both still take part.
		static void Send(Collider2D to, string message, object arg, Collider2D other = null)
		{
			if (!to.Live || (other != null && !other.Live)) return;
			to.gameObject.SendMessage(message, arg, SendMessageOptions.DontRequireReceiver);
			Rigidbody2D b = to.Body();
			if (b != null && b.gameObject != to.gameObject && to.Live && b.Live)
				b.gameObject.SendMessage(message, arg, SendMessageOptions.DontRequireReceiver);
		}

		static void ApplyJoints()
		{
			foreach (Joint2D j in joints.ToArray()) if (j.Live) j.Constrain();
		}

		static void Shift(Rigidbody2D body, float dx, float dy, List<Collider2D> live, Rigidbody2D[] owners, Shape[] shapes)
		{
			Vector3 p = body.transform.position;
			body.transform.position = new Vector3(p.x + dx, p.y + dy, p.z);
			for (int i = 0; i < owners.Length; i++)
				if (ReferenceEquals(owners[i], body)) { shapes[i].cx += dx; shapes[i].cy += dy; }
		}

		// Normal (nx, ny) points from a to b; pen is the overlap depth (negative: the gap); (px, py) a contact point.
		static bool Touch(Shape a, Shape b, out float nx, out float ny, out float pen, out float px, out float py)
		{
			if (a.circle && b.circle) {
				float dx = b.cx - a.cx, dy = b.cy - a.cy, d = (float)Math.Sqrt(dx * dx + dy * dy);
				if (d > 1e-6f) { nx = dx / d; ny = dy / d; } else { nx = 1f; ny = 0f; }
				pen = a.r + b.r - d;
				px = a.cx + nx * (a.r - pen * 0.5f); py = a.cy + ny * (a.r - pen * 0.5f);
				return true;
			}
			if (a.circle) return CircleBox(a, b, out nx, out ny, out pen, out px, out py);
			if (b.circle) { bool t = CircleBox(b, a, out nx, out ny, out pen, out px, out py); nx = -nx; ny = -ny; return t; }
			float ddx = b.cx - a.cx, ddy = b.cy - a.cy;
			float ox = a.hx + b.hx - Math.Abs(ddx), oy = a.hy + b.hy - Math.Abs(ddy);
			if (ox < oy) { pen = ox; nx = ddx >= 0f ? 1f : -1f; ny = 0f; }
			else { pen = oy; nx = 0f; ny = ddy >= 0f ? 1f : -1f; }
			if (ox < -Slop || oy < -Slop) { px = py = 0f; return false; }
			px = (Math.Max(a.cx - a.hx, b.cx - b.hx) + Math.Min(a.cx + a.hx, b.cx + b.hx)) * 0.5f;
			py = (Math.Max(a.cy - a.hy, b.cy - b.hy) + Math.Min(a.cy + a.hy, b.cy + b.hy)) * 0.5f;
			return true;
		}

		static bool CircleBox(Shape c, Shape b, out float nx, out float ny, out float pen, out float px, out float py)
		{
			float qx = Math.Min(Math.Max(c.cx, b.cx - b.hx), b.cx + b.hx);
			float qy = Math.Min(Math.Max(c.cy, b.cy - b.hy), b.cy + b.hy);
			if (qx != c.cx || qy != c.cy) {
				float dx = qx - c.cx, dy = qy - c.cy, d = (float)Math.Sqrt(dx * dx + dy * dy);
				nx = dx / d; ny = dy / d; pen = c.r - d; px = qx; py = qy;
				return true;
			}
			// Centre inside the box: leave through the nearest face.
			float left = c.cx - (b.cx - b.hx), right = b.cx + b.hx - c.cx, down = c.cy - (b.cy - b.hy), up = b.cy + b.hy - c.cy;
			float m = Math.Min(Math.Min(left, right), Math.Min(down, up));
			if (m == left) { nx = 1f; ny = 0f; } else if (m == right) { nx = -1f; ny = 0f; } else if (m == down) { nx = 0f; ny = 1f; } else { nx = 0f; ny = -1f; }
			pen = c.r + m; px = c.cx - nx * m; py = c.cy - ny * m;
			return true;
		}

		// The object whose collider contains the point: the nearest to the camera (smallest z), the last created on a tie.
		public static GameObject PickAt(Vector2 worldPoint)
		{
			Collider2D best = null;
			float bestZ = 0f;
			foreach (Collider2D c in colliders) {
				if (!c.Live) continue;
				Shape s = c.WorldShape();
				if (!s.Contains(worldPoint.x, worldPoint.y)) continue;
				if (best == null || s.z <= bestZ) { best = c; bestZ = s.z; }
			}
			return best == null ? null : best.gameObject;
		}
	}
}
