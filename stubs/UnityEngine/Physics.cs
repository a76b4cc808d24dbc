// Stand-in for the Unity engine's 2D physics, plain: bodies move by their velocity under gravity,
// colliders are axis-aligned boxes, a falling body rests on top of a solid collider, and triggers
// send enter, stay and exit messages to both sides.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum ForceMode2D { Force, Impulse }

	public class Rigidbody2D : Component {
		public Vector2 velocity;
		public float gravityScale = 1, mass = 1;
		public bool isKinematic;
		public void AddForce(Vector2 force) { AddForce(force, ForceMode2D.Force); }
		public void AddForce(Vector2 force, ForceMode2D mode) {
			velocity = velocity + force * ((mode == ForceMode2D.Force ? Time.fixedDeltaTime : 1) / mass);
		}
	}

	public class Collider2D : Behaviour {
		public bool isTrigger;
		public Vector2 offset;
		internal virtual Vector2 Size { get { return new Vector2(0, 0); } }
		public Rigidbody2D attachedRigidbody {
			get { for (Transform t = transform; t != null; t = t.parent) { Rigidbody2D r = t.GetComponent<Rigidbody2D>(); if (r != null) return r; } return null; }
		}
		internal Vector2 Min { get { Vector2 c = (Vector2)transform.position + offset; return c - Size * 0.5f; } }
		internal Vector2 Max { get { Vector2 c = (Vector2)transform.position + offset; return c + Size * 0.5f; } }
		internal bool Overlaps(Collider2D o) { return Min.x < o.Max.x && Max.x > o.Min.x && Min.y < o.Max.y && Max.y > o.Min.y; }
	}
	public class BoxCollider2D : Collider2D {
		public Vector2 size = new Vector2(1, 1);
		internal override Vector2 Size { get { return size; } }
	}
	public class CircleCollider2D : Collider2D {
		public float radius = 0.5f;
		internal override Vector2 Size { get { return new Vector2(radius * 2, radius * 2); } }
	}
	/// <summary>Taken as its bounding box.</summary>
	public class PolygonCollider2D : Collider2D {
		public Vector2 size = new Vector2(1, 1);
		internal override Vector2 Size { get { return size; } }
	}

	public struct RaycastHit2D {
		public Collider2D collider;
		public Vector2 point;
		public static implicit operator bool(RaycastHit2D hit) { return hit.collider != null; }
	}

	public static class Physics2D {
		public static Vector2 gravity = new Vector2(0, -9.81f);
		static HashSet<Tuple<Collider2D, Collider2D>> touching = new HashSet<Tuple<Collider2D, Collider2D>>();

		static List<Collider2D> Colliders() { return World.Live(typeof(Collider2D)).Cast<Collider2D>().Where(c => c.enabled).ToList(); }

		/// <summary>Whether the segment crosses a collider on the masked layers; the nearest is returned.</summary>
		public static RaycastHit2D Linecast(Vector2 start, Vector2 end, int layerMask) {
			RaycastHit2D best = new RaycastHit2D();
			float near = float.MaxValue;
			foreach (Collider2D c in Colliders()) {
				if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
				float lo = 0, hi = 1;
				if (!Clip(start.x, end.x - start.x, c.Min.x, c.Max.x, ref lo, ref hi) || !Clip(start.y, end.y - start.y, c.Min.y, c.Max.y, ref lo, ref hi)) continue;
				if (lo < near) { near = lo; best = new RaycastHit2D { collider = c, point = start + (end - start) * lo }; }
			}
			return best;
		}
		static bool Clip(float p, float d, float min, float max, ref float lo, ref float hi) {
			if (Math.Abs(d) < 1e-9f) return p >= min && p <= max;
			float a = (min - p) / d, b = (max - p) / d;
			if (a > b) { float t = a; a = b; b = t; }
			lo = Math.Max(lo, a); hi = Math.Min(hi, b);
			return lo <= hi;
		}

		internal static void Step(float dt) {
			List<Collider2D> all = Colliders();
			Dictionary<Collider2D, Rigidbody2D> body = all.ToDictionary(c => c, c => c.attachedRigidbody);
			foreach (Rigidbody2D rb in World.Live(typeof(Rigidbody2D)).Cast<Rigidbody2D>().ToList()) {
				if (!rb.isKinematic) rb.velocity = rb.velocity + gravity * (rb.gravityScale * dt);
				List<Collider2D> own = all.Where(c => body[c] == rb && !c.isTrigger).ToList();
				float bottom = own.Count > 0 ? own.Min(c => c.Min.y) : 0;
				rb.transform.position = rb.transform.position + (Vector3)(rb.velocity * dt);
				if (rb.isKinematic || rb.velocity.y > 0) continue;
				foreach (Collider2D c in own)
					foreach (Collider2D o in all)
						if (!o.isTrigger && body[o] != rb && c.Overlaps(o) && bottom >= o.Max.y - 0.05f) {
							rb.transform.position = rb.transform.position + new Vector3(0, o.Max.y - c.Min.y, 0);
							rb.velocity = new Vector2(rb.velocity.x, 0);
						}
			}
			var now = new HashSet<Tuple<Collider2D, Collider2D>>();
			List<Collider2D> moving = all.Where(c => body[c] != null).ToList();
			foreach (Collider2D a in moving)
				foreach (Collider2D b in all)
					if (a != b && (a.isTrigger || b.isTrigger) && body[a] != body[b] && a.Overlaps(b))
						now.Add(a.id < b.id ? Tuple.Create(a, b) : Tuple.Create(b, a));
			foreach (var p in now.ToList()) Send(p, touching.Contains(p) ? "OnTriggerStay2D" : "OnTriggerEnter2D");
			foreach (var p in touching.Where(p => !now.Contains(p)).ToList()) if (p.Item1 && p.Item2) Send(p, "OnTriggerExit2D");
			touching = now;
		}
		static void Send(Tuple<Collider2D, Collider2D> p, string message) {
			Tell(p.Item1, p.Item2, message);
			Tell(p.Item2, p.Item1, message);
		}
		static void Tell(Collider2D self, Collider2D other, string message) {
			if (!self || !other) return;
			GameObject go = self.gameObject;
			World.Message(go, message, other);
			Rigidbody2D rb = self.attachedRigidbody;
			if (rb != null && rb.gameObject != go) World.Message(rb.gameObject, message, other);
		}
	}
}
