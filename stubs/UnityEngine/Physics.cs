// A stand-in for the Unity engine's 2D physics, plainly: gravity, velocity, landing on solid ground and trigger messages.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Rigidbody2D : Component {
		public Vector2 velocity;
		public bool isKinematic;
		public float mass = 1, gravityScale = 1;
		public void AddForce(Vector2 force) { velocity = velocity + force * (Engine.step / mass); }
		public void AddForceAtPosition(Vector2 force, Vector2 position) { AddForce(force); }
	}

	public abstract class Collider2D : Behaviour {
		public bool isTrigger;
		internal abstract Vector2 box { get; }
		public Bounds bounds { get { return new Bounds(transform.position, box); } }
		public bool OverlapPoint(Vector2 point) { return bounds.Contains(point); }
		/// <summary>The body it moves with: on its object or on a parent.</summary>
		internal Rigidbody2D body {
			get {
				for (Transform t = transform; t != null; t = t.parent) {
					if (t.rigidbody2D != null) { return t.rigidbody2D; }
				}
				return null;
			}
		}
	}

	public class BoxCollider2D : Collider2D {
		public Vector2 size = new Vector2(1, 1);
		internal override Vector2 box { get { return size; } }
	}

	/// <summary>Meets others as its bounding box.</summary>
	public class CircleCollider2D : Collider2D {
		public float radius = 0.5f;
		internal override Vector2 box { get { return new Vector2(radius * 2, radius * 2); } }
	}

	public struct LayerMask {
		public int value;
		public static implicit operator int(LayerMask mask) { return mask.value; }
		public static implicit operator LayerMask(int value) { return new LayerMask { value = value }; }
	}

	public static class Physics2D {
		public static Vector2 gravity = new Vector2(0, -9.81f);
		internal static HashSet<(Collider2D, Collider2D)> pairs = new HashSet<(Collider2D, Collider2D)>();

		static List<Collider2D> Colliders() { return Engine.Active<Collider2D>().Where(c => c.enabled).ToList(); }

		/// <summary>The first collider on a layer of the mask within radius of the point, or null.</summary>
		public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask) {
			foreach (Collider2D c in Colliders()) {
				Bounds b = c.bounds;
				float dx = System.Math.Max(b.min.x - point.x, System.Math.Max(0, point.x - b.max.x));
				float dy = System.Math.Max(b.min.y - point.y, System.Math.Max(0, point.y - b.max.y));
				if ((layerMask & (1 << c.gameObject.layer)) != 0 && dx * dx + dy * dy <= radius * radius) { return c; }
			}
			return null;
		}

		/// <summary>
		/// Non-kinematic bodies fall; every body moves by its velocity; a falling body whose solid collider
		/// then overlaps a solid collider with no non-kinematic body is set on top of it. Then each pair,
		/// one of them a trigger, that has begun to overlap is told to both sides.
		/// </summary>
		internal static void Step(float dt) {
			List<Collider2D> colliders = Colliders();
			Dictionary<Collider2D, Rigidbody2D> bodies = colliders.ToDictionary(c => c, c => c.body);
			foreach (Rigidbody2D b in Engine.Active<Rigidbody2D>()) {
				if (!b.isKinematic) { b.velocity.y += gravity.y * b.gravityScale * dt; }
				b.transform.position = b.transform.position + (Vector3)(b.velocity * dt);
				if (b.isKinematic) { continue; }
				foreach (Collider2D own in colliders.Where(c => !c.isTrigger && bodies[c] == b)) {
					foreach (Collider2D ground in colliders) {
						Rigidbody2D other = bodies[ground];
						if (!ground.isTrigger && (other == null || other.isKinematic) && b.velocity.y <= 0 && own.bounds.Intersects(ground.bounds)) {
							Vector3 p = b.transform.position;
							p.y += ground.bounds.max.y - own.bounds.min.y;
							b.transform.position = p;
							b.velocity.y = 0;
						}
					}
				}
			}
			HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
			List<(Collider2D, Collider2D)> entered = new List<(Collider2D, Collider2D)>();
			for (int i = 0; i < colliders.Count; i++) {
				for (int j = i + 1; j < colliders.Count; j++) {
					Collider2D a = colliders[i], c = colliders[j];
					if ((a.isTrigger || c.isTrigger) && (bodies[a] == null || bodies[a] != bodies[c]) && a.bounds.Intersects(c.bounds)) {
						now.Add((a, c));
						if (!pairs.Contains((a, c))) { entered.Add((a, c)); }
					}
				}
			}
			pairs = now;
			foreach ((Collider2D a, Collider2D c) in entered) {
				a.gameObject.SendMessage("OnTriggerEnter2D", c);
				c.gameObject.SendMessage("OnTriggerEnter2D", a);
			}
		}
	}
}
