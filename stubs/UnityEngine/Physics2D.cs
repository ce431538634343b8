// Stands in for the Unity engine: plain 2D physics. Bodies move by velocity (and gravity) each fixed
// step; colliders are axis-aligned boxes; a pair that starts to overlap gets a trigger or a collision.
// A solid pair is kept apart for as long as it overlaps: each step the moving body is pushed out with
// its velocity turned away, and the Enter is sent on the first step only. No rotation, friction or joints.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public bool isKinematic;
		public float gravityScale = 1f;
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger;

		internal Rigidbody2D attachedRigidbody { get { return GetComponentInParent<Rigidbody2D>(); } }

		internal virtual Vector2 HalfSize { get { return Vector2.zero; } }
		internal Vector2 Center { get { return transform.position; } }
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = Vector2.one;
		internal override Vector2 HalfSize { get { return size * 0.5f; } }
	}

	public class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;
		internal override Vector2 HalfSize { get { return new Vector2(radius, radius); } }
	}

	public struct ContactPoint2D { }

	public class Collision2D
	{
		public Collider2D collider;

		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
	}

	public static class Physics2D
	{
		static bool[,] ignored = new bool[32, 32];
		static HashSet<long> touching = new HashSet<long>();
		const float GRAVITY = -9.81f;

		public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore = true)
		{
			ignored[layer1, layer2] = ignore;
			ignored[layer2, layer1] = ignore;
		}

		internal static void Reset()
		{
			ignored = new bool[32, 32];
			touching.Clear();
		}

		static bool Moving(Rigidbody2D rb) { return rb != null && !rb.isKinematic; }

		internal static void Step(float dt)
		{
			var all = new List<Collider2D>();
			var withBody = new List<Collider2D>();
			foreach (Collider2D c in Object.FindObjectsOfType<Collider2D>())
			{
				if (!c.enabled) continue;
				all.Add(c);
				if (c.attachedRigidbody != null) withBody.Add(c);
			}

			foreach (Rigidbody2D rb in Object.FindObjectsOfType<Rigidbody2D>())
			{
				if (rb.isKinematic) continue;
				rb.velocity.y += GRAVITY * rb.gravityScale * dt;
				rb.transform.position += (Vector3)(rb.velocity * dt);
			}

			var now = new HashSet<long>();
			var pairs = new List<Collider2D[]>();
			var entering = new HashSet<Collider2D[]>();
			foreach (Collider2D a in withBody)
			{
				foreach (Collider2D b in all)
				{
					if (a == b || (b.attachedRigidbody != null && b.id < a.id && withBody.Contains(b))) continue;
					if (a.attachedRigidbody == b.attachedRigidbody) continue;
					if (ignored[a.gameObject.layer, b.gameObject.layer]) continue;
					if (!Overlap(a, b)) continue;
					long key = Math.Min(a.id, b.id) * 1000000000L + Math.Max(a.id, b.id);
					if (!now.Add(key)) continue;
					var pair = new Collider2D[] { a, b };
					pairs.Add(pair);
					if (!touching.Contains(key)) entering.Add(pair);
				}
			}
			touching = now;

			foreach (Collider2D[] pair in pairs)
			{
				Collider2D a = pair[0], b = pair[1];
				if (a.destroyed || b.destroyed) continue;
				bool enter = entering.Contains(pair);
				if (a.isTrigger || b.isTrigger)
				{
					if (!enter) continue;
					a.gameObject.SendMessageQuiet("OnTriggerEnter2D", b);
					b.gameObject.SendMessageQuiet("OnTriggerEnter2D", a);
					continue;
				}
				Rigidbody2D ra = a.attachedRigidbody, rbb = b.attachedRigidbody;
				if (!Moving(ra) && !Moving(rbb)) continue;
				if (Moving(ra)) PushOut(ra, a, b);
				else PushOut(rbb, b, a);
				if (!enter) continue;
				a.gameObject.SendMessageQuiet("OnCollisionEnter2D", new Collision2D { collider = b });
				b.gameObject.SendMessageQuiet("OnCollisionEnter2D", new Collision2D { collider = a });
			}
		}

		static bool Overlap(Collider2D a, Collider2D b)
		{
			Vector2 d = a.Center - b.Center, h = a.HalfSize + b.HalfSize;
			return Math.Abs(d.x) < h.x && Math.Abs(d.y) < h.y;
		}

		/// <summary>
		/// Moves the body out on the axis of least overlap and turns its velocity on that axis away
		/// from the other collider.
		/// </summary>
		static void PushOut(Rigidbody2D rb, Collider2D mine, Collider2D other)
		{
			Vector2 d = mine.Center - other.Center, h = mine.HalfSize + other.HalfSize;
			float ox = h.x - Math.Abs(d.x), oy = h.y - Math.Abs(d.y);
			if (ox <= 0f || oy <= 0f) return;
			if (ox < oy)
			{
				float s = d.x >= 0f ? 1f : -1f;
				rb.transform.position += new Vector3(s * ox, 0f, 0f);
				rb.velocity.x = s * Math.Abs(rb.velocity.x);
			}
			else
			{
				float s = d.y >= 0f ? 1f : -1f;
				rb.transform.position += new Vector3(0f, s * oy, 0f);
				rb.velocity.y = s * Math.Abs(rb.velocity.y);
			}
		}
	}
}
