// Stands in for the Unity engine (not rebuilt here): plain 2-D bodies and boxes. Bodies fall, move by
// their velocity and stop on top of a solid box; overlaps with a trigger box send trigger messages.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public class Rigidbody2D : Component {

		public Vector2 velocity;
		public bool isKinematic;

		/// <summary>
		/// A force acts for one fixed step on a mass of 1.
		/// </summary>
		public void AddForce (Vector2 force)
		{
			velocity.x += force.x * Engine.step;
			velocity.y += force.y * Engine.step;
		}
	}

	/// <summary>
	/// A box: size and offset are mirrored and scaled by the object's localScale.
	/// </summary>
	public class Collider2D : Behaviour {

		public Vector2 size = new Vector2 (1, 1);
		public Vector2 offset;
		public bool isTrigger;

		internal Vector2 min { get { return Corner (-1); } }
		internal Vector2 max { get { return Corner (1); } }

		Vector2 Corner (float side)
		{
			Vector3 p = transform.position, s = transform.localScale;
			return new Vector2 (p.x + offset.x * s.x + side * Math.Abs (size.x * s.x) / 2, p.y + offset.y * s.y + side * Math.Abs (size.y * s.y) / 2);
		}
	}

	public static class Physics2D {

		public const float gravity = 9.81f;
		internal static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)> ();

		public static Collider2D OverlapCircle (Vector2 point, float radius, LayerMask layerMask)
		{
			return Colliders ().FirstOrDefault (c => (layerMask.value & 1 << c.gameObject.layer) != 0
				&& Distance (point.x, c.min.x, c.max.x, point.y, c.min.y, c.max.y) <= radius);
		}

		static float Distance (float x, float left, float right, float y, float bottom, float top)
		{
			float dx = x - Math.Clamp (x, left, right), dy = y - Math.Clamp (y, bottom, top);
			return (float)Math.Sqrt (dx * dx + dy * dy);
		}

		static List<Collider2D> Colliders ()
		{
			return Engine.Active<Collider2D> ().Where (c => c.enabled).ToList ();
		}

		internal static void Step (float dt)
		{
			List<Collider2D> colliders = Colliders ();
			foreach (Rigidbody2D body in Engine.Active<Rigidbody2D> ().Where (b => !b.isKinematic).ToList ()) {
				body.velocity.y -= gravity * dt;
				Vector3 position = body.transform.position;
				position.x += body.velocity.x * dt;
				float fall = body.velocity.y * dt;
				Collider2D box = body.GetComponent<Collider2D> ();
				if (box != null && !box.isTrigger) {
					float left = box.min.x + body.velocity.x * dt, right = box.max.x + body.velocity.x * dt, bottom = box.min.y;
					// Only landing on top of a solid box is resolved in this stub; Unity's solver
					// also stops bodies that hit a box from the side or from below.
					foreach (Collider2D solid in colliders) {
						if (!solid.isTrigger && solid.gameObject != body.gameObject && left < solid.max.x && right > solid.min.x
							&& bottom >= solid.max.y - 1e-3f && bottom + fall < solid.max.y) {
							fall = solid.max.y - bottom;
							body.velocity.y = 0f;
						}
					}
				}
				position.y += fall;
				body.transform.position = position;
			}

			HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)> ();
			for (int i = 0; i < colliders.Count; i++) {
				for (int j = i + 1; j < colliders.Count; j++) {
					Collider2D a = colliders[i], b = colliders[j];
					// Pairs with no Rigidbody2D still get trigger messages in this stub, whereas
					// Unity sends them only when one of the two objects has a Rigidbody2D.
					if ((a.isTrigger || b.isTrigger) && a.min.x < b.max.x && b.min.x < a.max.x && a.min.y < b.max.y && b.min.y < a.max.y) {
						now.Add ((a, b));
						string message = touching.Contains ((a, b)) ? "OnTriggerStay2D" : "OnTriggerEnter2D";
						Engine.Send (a.gameObject, message, b);
						Engine.Send (b.gameObject, message, a);
					}
				}
			}
			foreach ((Collider2D a, Collider2D b) in touching.Where (pair => !now.Contains (pair))) {
				Engine.Send (a.gameObject, "OnTriggerExit2D", b);
				Engine.Send (b.gameObject, "OnTriggerExit2D", a);
			}
			touching = now;
		}
	}
}
