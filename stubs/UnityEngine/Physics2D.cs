// Stand-in for the engine's 2D physics: box and circle colliders, point and circle queries, and a
// small body step (gravity, velocity, landing on top of a collider, trigger enter messages).
using System.Collections.Generic;

namespace UnityEngine
{
	public abstract class Collider2D : Behaviour
	{
		public bool isTrigger;
		public Vector2 offset;
		public Vector2 center { get { Vector3 p = transform.position; return new Vector2(p.x + offset.x, p.y + offset.y); } }
		internal abstract bool Contains(Vector2 p);
		// The half extents of the shape's bounding box.
		internal abstract Vector2 Extents { get; }
		internal bool Live { get { return enabled && gameObject.activeInHierarchy && !destroyed; } }
		internal bool Touches(Collider2D o)
		{
			CircleCollider2D a = this as CircleCollider2D, b = o as CircleCollider2D;
			if (a != null && b != null) return Vector2.Distance(center, o.center) <= a.radius + b.radius;
			if (a != null) return o.TouchesCircle(center, a.radius);
			if (b != null) return TouchesCircle(o.center, b.radius);
			Vector2 d = center - o.center;
			return Mathf.Abs(d.x) <= Extents.x + o.Extents.x && Mathf.Abs(d.y) <= Extents.y + o.Extents.y;
		}
		internal abstract bool TouchesCircle(Vector2 c, float r);
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = Vector2.one;
		internal override Vector2 Extents { get { return size / 2; } }
		internal override bool Contains(Vector2 p)
		{
			Vector2 c = center;
			return Mathf.Abs(p.x - c.x) <= size.x / 2 && Mathf.Abs(p.y - c.y) <= size.y / 2;
		}
		internal override bool TouchesCircle(Vector2 c, float r)
		{
			Vector2 m = center;
			float nx = Mathf.Clamp(c.x, m.x - size.x / 2, m.x + size.x / 2);
			float ny = Mathf.Clamp(c.y, m.y - size.y / 2, m.y + size.y / 2);
			return Vector2.Distance(c, new Vector2(nx, ny)) <= r;
		}
	}

	public class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;
		internal override Vector2 Extents { get { return new Vector2(radius, radius); } }
		internal override bool Contains(Vector2 p) { return Vector2.Distance(p, center) <= radius; }
		internal override bool TouchesCircle(Vector2 c, float r) { return Vector2.Distance(c, center) <= radius + r; }
	}


	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float mass = 1;
		public float gravityScale = 1;
		public bool fixedAngle;
		public void AddForce(Vector2 force) { velocity = velocity + force / mass * Time.fixedDeltaTime; }
	}

	public static class Physics2D
	{
		public static Vector2 gravity = new Vector2(0, -9.81f);
		static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

		static List<Collider2D> Colliders(int layerMask)
		{
			List<Collider2D> list = new List<Collider2D>();
			foreach (GameObject go in Engine.Objects())
			{
				if (!go.activeInHierarchy || (layerMask & (1 << go.layer)) == 0) continue;
				foreach (Collider2D c in go.GetComponents<Collider2D>()) if (c.enabled) list.Add(c);
			}
			return list;
		}

		public static Collider2D OverlapPoint(Vector2 point) { return OverlapPoint(point, ~0); }
		public static Collider2D OverlapPoint(Vector2 point, int layerMask)
		{
			foreach (Collider2D c in Colliders(layerMask)) if (c.Contains(point)) return c;
			return null;
		}
		public static Collider2D OverlapCircle(Vector2 point, float radius) { return OverlapCircle(point, radius, ~0); }
		public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask)
		{
			foreach (Collider2D c in Colliders(layerMask)) if (c.TouchesCircle(point, radius)) return c;
			return null;
		}

		internal static void Reset() { touching.Clear(); }

		internal static void Step(float dt)
		{
			if (dt <= 0) return;
			List<Collider2D> all = Colliders(~0);
			foreach (GameObject go in Engine.Objects())
			{
				Rigidbody2D body = go.GetComponent<Rigidbody2D>();
				if (body == null || !go.activeInHierarchy) continue;
				body.velocity = body.velocity + gravity * body.gravityScale * dt;
				Vector3 before = go.transform.position;
				go.transform.position = before + (Vector3)(body.velocity * dt);
				if (body.velocity.y <= 0) Land(go, body, before.y, all);
			}
			HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
			List<(Collider2D, Collider2D)> entered = new List<(Collider2D, Collider2D)>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
				{
					Collider2D a = all[i], b = all[j];
					if (a.gameObject == b.gameObject || !(a.isTrigger || b.isTrigger) || !a.Touches(b)) continue;
					now.Add((a, b));
					if (!touching.Contains((a, b))) entered.Add((a, b));
				}
			touching = now;
			foreach ((Collider2D a, Collider2D b) in entered)
			{
				if (a.Live && b.Live) a.gameObject.SendMessage("OnTriggerEnter2D", b, SendMessageOptions.DontRequireReceiver);
				if (a.Live && b.Live) b.gameObject.SendMessage("OnTriggerEnter2D", a, SendMessageOptions.DontRequireReceiver);
			}
		}

		// A falling body whose own solid collider crosses the top of another solid collider that it
		// overlaps sideways stops on it.
		static void Land(GameObject go, Rigidbody2D body, float yBefore, List<Collider2D> all)
		{
			float dy = go.transform.position.y - yBefore;
			foreach (Collider2D own in go.GetComponents<Collider2D>())
			{
				if (!own.enabled || own.isTrigger) continue;
				float bottomNow = own.center.y - own.Extents.y, bottomBefore = bottomNow - dy;
				foreach (Collider2D other in all)
				{
					if (other.isTrigger || other.gameObject == go || other.transform.IsChildOf(go.transform)) continue;
					float top = other.center.y + other.Extents.y;
					if (bottomBefore < top - 1e-4f || bottomNow > top) continue;
					if (Mathf.Abs(own.center.x - other.center.x) >= own.Extents.x + other.Extents.x) continue;
					go.transform.position = go.transform.position + new Vector3(0, top - bottomNow, 0);
					body.velocity = new Vector2(body.velocity.x, 0);
					return;
				}
			}
		}
	}
}
