// Stand-in for the Unity engine (UnityEngine): a plain engine that runs the scripts without drawing. Not the real engine.
// This file: Rigidbody2D, colliders, trigger enters and ray casts. Every BoxCollider2D acts as a trigger.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>Moves its object by velocity and gravity while awake. Mass is 1.</summary>
	public sealed class Rigidbody2D : Component
	{
		internal static readonly Vector2 Gravity = new Vector2(0, -9.81f);
		bool m_Sleeping;

		public float gravityScale { get; set; } = 1f;
		Vector2 m_Velocity;
		/// <summary>A non-zero velocity wakes a sleeping body, as the physics engine does.</summary>
		public Vector2 velocity
		{
			get { return m_Velocity; }
			set { m_Velocity = value; if (value.x != 0 || value.y != 0) m_Sleeping = false; }
		}
		public float angularVelocity { get; set; }
		public float angularDrag { get; set; } = 0.05f;
		public float drag { get; set; }

		public void Sleep() { m_Sleeping = true; }
		public void WakeUp() { m_Sleeping = false; }
		public bool IsSleeping() { return m_Sleeping; }

		/// <summary>velocity += force / mass (mass 1).</summary>
		public void AddForce(Vector2 force)
		{
			velocity = new Vector2(velocity.x + force.x, velocity.y + force.y);
			m_Sleeping = false;
		}

		internal void Simulate(float dt)
		{
			if (m_Sleeping || dt == 0)
				return;
			Vector2 v = velocity;
			float keep = Mathf.Clamp01(1f - drag * dt);
			v = new Vector2((v.x + Gravity.x * gravityScale * dt) * keep, (v.y + Gravity.y * gravityScale * dt) * keep);
			velocity = v;
			Transform t = transform;
			Vector3 p = t.position;
			t.position = new Vector3(p.x + v.x * dt, p.y + v.y * dt, p.z);
			if (angularVelocity != 0)
			{
				angularVelocity *= Mathf.Clamp01(1f - angularDrag * dt);
				Vector3 e = t.eulerAngles;
				t.eulerAngles = new Vector3(e.x, e.y, e.z + angularVelocity * dt);
			}
		}
	}

	public class Collider2D : Component
	{
		public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }

		/// <summary>The body on this object or the nearest parent.</summary>
		internal Rigidbody2D AttachedBody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.m_Parent)
				{
					Rigidbody2D body = t.gameObject.GetComponent<Rigidbody2D>();
					if (body != null)
						return body;
				}
				return null;
			}
		}
	}

	/// <summary>A box of size (default 1x1) around offset, in the object's space; tested as a world-space bounding box.</summary>
	public sealed class BoxCollider2D : Collider2D
	{
		public Vector2 size { get; set; } = new Vector2(1, 1);
		public Vector2 offset { get; set; }

		internal Rect2 Bounds()
		{
			Transform t = transform;
			Vector3 scale = t.LossyScale;
			float angle = t.WorldAngle;
			Vector3 center = t.position + Transform.Rotate(new Vector3(offset.x * scale.x, offset.y * scale.y, 0), angle);
			float hx = Mathf.Abs(size.x * scale.x) / 2, hy = Mathf.Abs(size.y * scale.y) / 2;
			float a = angle * Mathf.Deg2Rad, c = Mathf.Abs(Mathf.Cos(a)), s = Mathf.Abs(Mathf.Sin(a));
			float ex = hx * c + hy * s, ey = hx * s + hy * c;
			return new Rect2(center.x - ex, center.y - ey, center.x + ex, center.y + ey);
		}
	}

	/// <summary>The 3D box the menu buttons carry: only its enabled flag matters (Engine.Tap checks it).</summary>
	public sealed class BoxCollider : Component
	{
		public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }
	}

	internal struct Rect2
	{
		public float MinX, MinY, MaxX, MaxY;
		public Rect2(float minX, float minY, float maxX, float maxY) { MinX = minX; MinY = minY; MaxX = maxX; MaxY = maxY; }
		public bool Overlaps(Rect2 o) { return MinX < o.MaxX && o.MinX < MaxX && MinY < o.MaxY && o.MinY < MaxY; }
	}

	public struct RaycastHit2D
	{
		internal Transform m_Transform;
		internal Vector2 m_Point;
		internal float m_Distance;

		public Transform transform { get { return m_Transform; } }
		public Vector2 point { get { return m_Point; } }
	}

	public static class Physics2D
	{
		static HashSet<(int, int)> s_Touching = new HashSet<(int, int)>();

		/// <summary>Hits of the enabled boxes the ray crosses within distance, nearest first.</summary>
		public static RaycastHit2D[] RaycastAll(Vector2 origin, Vector2 direction, float distance)
		{
			Vector2 d = direction.normalized;
			List<RaycastHit2D> hits = new List<RaycastHit2D>();
			foreach (BoxCollider2D box in Boxes())
			{
				Rect2 r = box.Bounds();
				float enter = 0, exit = distance;
				if (Slab(origin.x, d.x, r.MinX, r.MaxX, ref enter, ref exit) && Slab(origin.y, d.y, r.MinY, r.MaxY, ref enter, ref exit))
					hits.Add(new RaycastHit2D
					{
						m_Transform = box.transform,
						m_Point = new Vector2(origin.x + d.x * enter, origin.y + d.y * enter),
						m_Distance = enter
					});
			}
			hits.Sort((a, b) => a.m_Distance.CompareTo(b.m_Distance));
			return hits.ToArray();
		}

		static bool Slab(float o, float d, float min, float max, ref float enter, ref float exit)
		{
			if (Math.Abs(d) < 1e-8f)
				return o >= min && o <= max;
			float t1 = (min - o) / d, t2 = (max - o) / d;
			enter = Math.Max(enter, Math.Min(t1, t2));
			exit = Math.Min(exit, Math.Max(t1, t2));
			return enter <= exit;
		}

		static List<BoxCollider2D> Boxes()
		{
			List<BoxCollider2D> boxes = new List<BoxCollider2D>();
			foreach (Component c in Engine.s_Components)
				if (c is BoxCollider2D box && !box.m_Destroyed && box.m_Enabled && box.gameObject.activeInHierarchy)
					boxes.Add(box);
			return boxes;
		}

		internal static void Reset() { s_Touching.Clear(); }

		/// <summary>
		/// Moves the awake bodies, then sends OnTriggerEnter2D(other) to both sides of each new overlap of two
		/// enabled boxes of which at least one belongs to a body (and not both to the same body); also to the
		/// body's object when the box sits on a child. Sent once until the boxes separate.
		/// </summary>
		internal static void Simulate(float dt)
		{
			foreach (Component c in Engine.s_Components.ToArray())
				if (c is Rigidbody2D body && !body.m_Destroyed && body.gameObject.activeInHierarchy)
					body.Simulate(dt);

			List<BoxCollider2D> boxes = Boxes();
			Rect2[] bounds = new Rect2[boxes.Count];
			Rigidbody2D[] bodies = new Rigidbody2D[boxes.Count];
			for (int i = 0; i < boxes.Count; i++)
			{
				bounds[i] = boxes[i].Bounds();
				bodies[i] = boxes[i].AttachedBody;
			}
			HashSet<(int, int)> touching = new HashSet<(int, int)>();
			List<(BoxCollider2D, BoxCollider2D)> enters = new List<(BoxCollider2D, BoxCollider2D)>();
			for (int i = 0; i < boxes.Count; i++)
				for (int j = i + 1; j < boxes.Count; j++)
				{
					if ((bodies[i] == null && bodies[j] == null) || ReferenceEquals(bodies[i], bodies[j]) || !bounds[i].Overlaps(bounds[j]))
						continue;
					int a = boxes[i].m_Id, b = boxes[j].m_Id;
					var key = a < b ? (a, b) : (b, a);
					touching.Add(key);
					if (!s_Touching.Contains(key))
						enters.Add((boxes[i], boxes[j]));
				}
			s_Touching = touching;
			foreach ((BoxCollider2D a, BoxCollider2D b) in enters)
			{
				if (!Usable(a) || !Usable(b))
					continue;
				Enter(a, b);
				if (Usable(a) && Usable(b))
					Enter(b, a);
			}
		}

		static bool Usable(BoxCollider2D box) { return !box.m_Destroyed && box.m_Enabled && box.gameObject.activeInHierarchy; }

		static void Enter(BoxCollider2D self, BoxCollider2D other)
		{
			Engine.Send(self.gameObject, "OnTriggerEnter2D", other);
			Rigidbody2D body = self.AttachedBody;
			if (body != null && body.gameObject != self.gameObject && !body.m_Destroyed)
				Engine.Send(body.gameObject, "OnTriggerEnter2D", other);
		}
	}
}
