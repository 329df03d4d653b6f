// Stand-in for the Unity engine: plain 2D physics. Bodies move by velocity and gravity, colliders
// are boxes, and a body that runs into another collider is pushed out, bounces and both objects
// hear of it. No rotation of bodies, no friction, no joints.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// Physics2D.Step is run from outside. It keeps a set of touching collider pairs, so
	/// OnCollisionEnter2D goes out once per pair and OnCollisionExit2D only after the boxes part by
	/// more than 1e-3.
	/// </summary>
	public enum ForceMode2D { Force, Impulse }

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float mass = 1, gravityScale = 1, angularDrag;

		// Only impulses are used: each changes the velocity by force / mass.
		public void AddRelativeForce(Vector2 force, ForceMode2D mode) { velocity += (Vector2)(transform.rotation * force) / mass; }

		/// <summary>
		/// This stub ignores position and mode and adds no turn. Unity also gives a torque when the
		/// position is off the centre of mass.
		/// </summary>
		public void AddForceAtPosition(Vector2 force, Vector2 position, ForceMode2D mode) { velocity += force / mass; }
	}

	public abstract class Collider2D : Component
	{
		internal abstract void Bounds(out Vector2 min, out Vector2 max);

		internal void Bounds(IEnumerable<Vector2> points, out Vector2 min, out Vector2 max)
		{
			Vector3 p = transform.position, s = transform.lossyScale;
			Vector2[] world = points.Select(q => new Vector2(p.x + q.x * s.x, p.y + q.y * s.y)).ToArray();
			min = new Vector2(world.Min(v => v.x), world.Min(v => v.y));
			max = new Vector2(world.Max(v => v.x), world.Max(v => v.y));
		}
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = Vector2.one;

		internal override void Bounds(out Vector2 min, out Vector2 max)
		{
			Bounds(new[] { size / 2, -size / 2 }, out min, out max);
		}
	}

	public class PolygonCollider2D : Collider2D
	{
		Vector2[] corners = { Vector2.zero };

		public Vector2[] points { get { return (Vector2[])corners.Clone(); } set { corners = (Vector2[])value.Clone(); } }

		internal override void Bounds(out Vector2 min, out Vector2 max) { Bounds(corners, out min, out max); }
	}

	public struct ContactPoint2D
	{
		public Vector2 point;
	}

	public class Collision2D
	{
		public GameObject gameObject;
		public ContactPoint2D[] contacts;
	}

	public struct RaycastHit2D
	{
		public Collider2D collider;
	}

	public static class Physics2D
	{
		static HashSet<Tuple<Collider2D, Collider2D>> contacts = new HashSet<Tuple<Collider2D, Collider2D>>();
		static HashSet<Tuple<int, int>> ignored = new HashSet<Tuple<int, int>>();

		public static void IgnoreLayerCollision(int layer1, int layer2)
		{
			ignored.Add(Tuple.Create(layer1, layer2));
			ignored.Add(Tuple.Create(layer2, layer1));
		}

		/// <summary>
		/// This stub ignores direction and returns the colliders whose box is within radius of
		/// origin. Unity sweeps the circle along direction.
		/// </summary>
		public static RaycastHit2D[] CircleCastAll(Vector2 origin, float radius, Vector2 direction)
		{
			return Object.FindObjectsOfType<Collider2D>().Where(c => Distance(c, origin) <= radius).Select(c => new RaycastHit2D { collider = c }).ToArray();
		}

		/// <summary>
		/// Only the ray's origin counts here: the first collider whose box contains it. Unity tests
		/// along the whole ray.
		/// </summary>
		public static RaycastHit2D GetRayIntersection(Ray ray)
		{
			return new RaycastHit2D { collider = Object.FindObjectsOfType<Collider2D>().FirstOrDefault(c => Distance(c, ray.origin) == 0) };
		}

		static float Distance(Collider2D c, Vector2 p)
		{
			Vector2 min, max;
			c.Bounds(out min, out max);
			return (new Vector2(Math.Max(min.x, Math.Min(p.x, max.x)), Math.Max(min.y, Math.Min(p.y, max.y))) - p).magnitude;
		}

		internal static void Step()
		{
			contacts.RemoveWhere(c => !c.Item1 || !c.Item2 || !c.Item1.gameObject.live || !c.Item2.gameObject.live);
			Collider2D[] all = Object.FindObjectsOfType<Collider2D>();
			foreach (Rigidbody2D body in Object.FindObjectsOfType<Rigidbody2D>())
			{
				body.velocity.y -= 9.81f * body.gravityScale * Time.deltaTime;
				body.transform.position += (Vector3)(body.velocity * Time.deltaTime);
				Collider2D self = body.collider2D;
				if (self == null) continue;
				// One new contact a body a step: the next one is met in the next step.
				foreach (Collider2D other in all)
					if (other.gameObject != body.gameObject && !ignored.Contains(Tuple.Create(body.gameObject.layer, other.gameObject.layer)) && Meet(body, self, other))
						break;
			}
		}

		static bool Meet(Rigidbody2D body, Collider2D self, Collider2D other)
		{
			Vector2 a0, a1, b0, b1;
			self.Bounds(out a0, out a1);
			other.Bounds(out b0, out b1);
			float dx = Math.Min(a1.x, b1.x) - Math.Max(a0.x, b0.x), dy = Math.Min(a1.y, b1.y) - Math.Max(a0.y, b0.y);
			Tuple<Collider2D, Collider2D> pair = Tuple.Create(self, other), back = Tuple.Create(other, self);
			bool met = contacts.Contains(pair) || contacts.Contains(back);
			if (dx > 1e-4f && dy > 1e-4f)
			{
				Vector2 point = new Vector2(Math.Max(a0.x, b0.x) + dx / 2, Math.Max(a0.y, b0.y) + dy / 2);
				Bounce(body, dx, dy, a0 + a1 - b0 - b1);
				if (met) return false;
				contacts.Add(pair);
				Send("OnCollisionEnter2D", self.gameObject, other.gameObject, point);
				return true;
			}
			else if (met && (dx < -1e-3f || dy < -1e-3f))
			{
				contacts.Remove(pair);
				contacts.Remove(back);
				Send("OnCollisionExit2D", self.gameObject, other.gameObject, Vector2.zero);
			}
			return false;
		}

		// away: twice the offset of the body's box from the other box, which says where to push it.
		static void Bounce(Rigidbody2D body, float dx, float dy, Vector2 away)
		{
			if (dx < dy)
			{
				body.transform.position += new Vector3(away.x < 0 ? -dx : dx, 0, 0);
				if (body.velocity.x * away.x < 0) body.velocity.x = -body.velocity.x;
			}
			else
			{
				body.transform.position += new Vector3(0, away.y < 0 ? -dy : dy, 0);
				if (body.velocity.y * away.y < 0) body.velocity.y = -body.velocity.y;
			}
		}

		static void Send(string message, GameObject a, GameObject b, Vector2 point)
		{
			ContactPoint2D[] at = { new ContactPoint2D { point = point } };
			a.SendMessage(message, new Collision2D { gameObject = b, contacts = at });
			b.SendMessage(message, new Collision2D { gameObject = a, contacts = at });
		}
	}
}
