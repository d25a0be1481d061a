// Stand-in for the Unity engine (UnityEngine): a plain engine that runs the scripts without drawing. Not the real engine.
// This file: Object (fake-null), Component, Behaviour, MonoBehaviour, GameObject, Transform.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>Base of everything the engine owns. A destroyed object compares equal to null and tests false.</summary>
	public class Object
	{
		static int s_NextId;
		internal readonly int m_Id = ++s_NextId;
		internal bool m_Destroyed;
		string m_Name = "";

		public virtual string name { get { return m_Name; } set { m_Name = value; } }

		internal static bool IsNull(Object o) { return (object)o == null || o.m_Destroyed; }

		public static implicit operator bool(Object o) { return !IsNull(o); }

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = IsNull(a), bNull = IsNull(b);
			if (aNull || bNull)
				return aNull && bNull;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public override bool Equals(object other) { return ReferenceEquals(this, other) || (other == null && m_Destroyed); }

		public override int GetHashCode() { return m_Id; }

		public override string ToString() { return name + " (" + GetType().Name + ")"; }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return Engine.Instantiate(original, position, rotation);
		}

		/// <summary>Destroys at the end of the current frame (OnDestroy is called then).</summary>
		public static void Destroy(Object obj) { Engine.Destroy(obj, false); }

		public static void DestroyImmediate(Object obj) { Engine.Destroy(obj, true); }

		public static void DestroyObject(Object obj) { Engine.Destroy(obj, false); }
	}

	public class Component : Object
	{
		internal GameObject m_GameObject;
		internal bool m_Enabled = true;
		internal bool m_Awoken, m_Started;

		public GameObject gameObject { get { return m_GameObject; } }
		public Transform transform { get { return m_GameObject.transform; } }
		public override string name { get { return m_GameObject.name; } set { m_GameObject.name = value; } }
		public string tag { get { return m_GameObject.tag; } set { m_GameObject.tag = value; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }

		public T GetComponent<T>() where T : Component { return m_GameObject.GetComponent<T>(); }
		public Component GetComponent(Type type) { return m_GameObject.GetComponent(type); }

		/// <summary>By the class name (short or full).</summary>
		public Component GetComponent(string type)
		{
			foreach (Component c in m_GameObject.m_Components)
				if (!c.m_Destroyed && (c.GetType().Name == type || c.GetType().FullName == type))
					return c;
			return null;
		}

		public T[] GetComponents<T>() where T : Component
		{
			List<T> found = new List<T>();
			foreach (Component c in m_GameObject.m_Components)
				if (!c.m_Destroyed && c is T t)
					found.Add(t);
			return found.ToArray();
		}

		/// <summary>Called once when added with AddComponent (not for copies): adds what the component needs.</summary>
		internal virtual void OnAdded() { }
	}

	public class Behaviour : Component
	{
		public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }
	}

	/// <summary>Handle of a running coroutine; a coroutine may yield it to wait for it.</summary>
	public sealed class Coroutine
	{
		internal readonly Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
		internal object m_Waiting;
		internal bool m_Done;
		internal MonoBehaviour m_Owner;
		internal int m_Frame = Engine.Frame;
	}

	public class MonoBehaviour : Behaviour
	{
		internal readonly List<Coroutine> m_Coroutines = new List<Coroutine>();

		/// <summary>Runs the first step at once, the rest in later frames.</summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			if (routine == null)
				return null;
			if (!gameObject.activeInHierarchy)
			{
				Console.Error.WriteLine("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
				return null;
			}
			Coroutine co = new Coroutine { m_Owner = this };
			co.m_Stack.Push(routine);
			m_Coroutines.Add(co);
			Engine.Advance(co);
			return co;
		}

		public Coroutine StartCoroutine(string methodName) { return StartByName(methodName, null, false); }

		public Coroutine StartCoroutine(string methodName, object value) { return StartByName(methodName, value, true); }

		Coroutine StartByName(string methodName, object value, bool hasValue)
		{
			MethodInfo m = Engine.FindMethod(GetType(), methodName, hasValue ? 1 : 0);
			if (m == null)
			{
				Console.Error.WriteLine("Coroutine '" + methodName + "' couldn't be started: no such method on " + GetType().Name);
				return null;
			}
			IEnumerator routine = Engine.Call(this, m, hasValue ? new object[] { value } : null) as IEnumerator;
			return StartCoroutine(routine);
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> m_Components = new List<Component>();
		internal bool m_ActiveSelf = true;
		internal bool m_Prefab;
		readonly Transform m_Transform;

		public GameObject(string name) : this(name, true) { }

		internal GameObject(string name, bool register)
		{
			this.name = name;
			m_Transform = new Transform { m_GameObject = this, m_Awoken = true, m_Started = true };
			m_Components.Add(m_Transform);
			if (register)
				Engine.Register(this);
		}

		public Transform transform { get { return m_Transform; } }
		public GameObject gameObject { get { return this; } }
		/// <summary>
		/// Any string is accepted as a tag here, while Unity rejects a tag that is not defined in
		/// its tag manager.
		/// </summary>
		public string tag { get; set; } = "Untagged";
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public bool activeSelf { get { return m_ActiveSelf; } }

		/// <summary>Active itself and all its parents, and part of the scene (not a prefab).</summary>
		public bool activeInHierarchy
		{
			get
			{
				Transform t = m_Transform;
				while (true)
				{
					if (!t.m_GameObject.m_ActiveSelf)
						return false;
					if (t.m_Parent == null)
						return !t.m_GameObject.m_Prefab;
					t = t.m_Parent;
				}
			}
		}

		internal bool IsPrefab { get { return m_Transform.root.m_GameObject.m_Prefab; } }

		public void SetActive(bool value)
		{
			if (m_ActiveSelf == value)
				return;
			m_ActiveSelf = value;
			if (value)
				Engine.WakeHierarchy(this);
			else
				Engine.StopCoroutines(this);
		}

		public T AddComponent<T>() where T : Component { return (T)Engine.AddComponent(this, typeof(T)); }

		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in m_Components)
				if (!c.m_Destroyed && c is T t)
					return t;
			return null;
		}

		internal Component GetComponent(Type type)
		{
			foreach (Component c in m_Components)
				if (!c.m_Destroyed && type.IsInstanceOfType(c))
					return c;
			return null;
		}

		/// <summary>Active objects of the scene with that tag.</summary>
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			// An undefined tag simply matches nothing and yields an empty array here, whereas
			// Unity throws for a tag that is not defined.
			List<GameObject> found = new List<GameObject>();
			foreach (GameObject go in Engine.s_Objects)
				if (!go.m_Destroyed && go.tag == tag && go.activeInHierarchy)
					found.Add(go);
			return found.ToArray();
		}
	}

	public enum Space { World, Self }

	/// <summary>
	/// Position, angles and scale relative to the parent. World values go through the parents: rotation is
	/// about z only (2D); x and y angles are kept but do not turn anything.
	/// </summary>
	public sealed class Transform : Component, IEnumerable
	{
		internal Transform m_Parent;
		internal readonly List<Transform> m_Children = new List<Transform>();
		Vector3 m_LocalPosition, m_LocalEuler, m_LocalScale = new Vector3(1, 1, 1);

		public Vector3 localPosition { get { return m_LocalPosition; } set { m_LocalPosition = value; } }
		public Vector3 localScale { get { return m_LocalScale; } set { m_LocalScale = value; } }

		public Vector3 localEulerAngles
		{
			get { return new Vector3(Wrap(m_LocalEuler.x), Wrap(m_LocalEuler.y), Wrap(m_LocalEuler.z)); }
			set { m_LocalEuler = value; }
		}

		public Vector3 position
		{
			get { return m_Parent == null ? m_LocalPosition : m_Parent.ToWorld(m_LocalPosition); }
			set { m_LocalPosition = m_Parent == null ? value : m_Parent.ToLocal(value); }
		}

		public Vector3 eulerAngles
		{
			get { return new Vector3(Wrap(m_LocalEuler.x), Wrap(m_LocalEuler.y), Wrap(WorldAngle)); }
			set { m_LocalEuler = new Vector3(value.x, value.y, value.z - (m_Parent == null ? 0 : m_Parent.WorldAngle)); }
		}

		/// <summary>The local y axis in world space.</summary>
		public Vector3 up
		{
			get
			{
				float a = WorldAngle * Mathf.Deg2Rad;
				return new Vector3(-Mathf.Sin(a), Mathf.Cos(a), 0);
			}
		}

		/// <summary>Setting the parent keeps the local values (the object moves with its new parent).</summary>
		public Transform parent
		{
			get { return m_Parent; }
			set
			{
				if (ReferenceEquals(value, m_Parent))
					return;
				for (Transform t = value; t != null; t = t.m_Parent)
					if (t == this)
						throw new InvalidOperationException("A transform can't be its own ancestor.");
				if (m_Parent != null)
					m_Parent.m_Children.Remove(this);
				// Only the parent link changes, so the local position, angles and scale stay as
				// they were and the world placement shifts with the new parent; Unity's parent
				// setter does the opposite, keeping the world position, rotation and scale and
				// recomputing the local values.
				m_Parent = value;
				if (value != null)
					value.m_Children.Add(this);
				if (gameObject.activeInHierarchy)
					Engine.WakeHierarchy(gameObject);
				else
					Engine.StopCoroutines(gameObject);
			}
		}

		internal Transform root
		{
			get
			{
				Transform t = this;
				while (t.m_Parent != null)
					t = t.m_Parent;
				return t;
			}
		}

		/// <summary>A direct child by name, or a path of names "a/b".</summary>
		public Transform FindChild(string name)
		{
			Transform t = this;
			foreach (string part in name.Split('/'))
			{
				Transform next = null;
				foreach (Transform c in t.m_Children)
					if (!c.m_Destroyed && c.name == part)
					{
						next = c;
						break;
					}
				if (next == null)
					return null;
				t = next;
			}
			return t;
		}

		public void Translate(Vector3 translation, Space relativeTo)
		{
			if (relativeTo == Space.Self)
				translation = Rotate(translation, WorldAngle);
			position = position + translation;
		}

		/// <summary>The children (a copy of the list taken when the loop starts).</summary>
		public IEnumerator GetEnumerator()
		{
			return m_Children.FindAll(c => !c.m_Destroyed).GetEnumerator();
		}

		internal float WorldAngle
		{
			get
			{
				float a = 0;
				for (Transform t = this; t != null; t = t.m_Parent)
					a += t.m_LocalEuler.z;
				return a;
			}
		}

		internal Vector3 LossyScale
		{
			get
			{
				Vector3 s = new Vector3(1, 1, 1);
				for (Transform t = this; t != null; t = t.m_Parent)
					s = new Vector3(s.x * t.m_LocalScale.x, s.y * t.m_LocalScale.y, s.z * t.m_LocalScale.z);
				return s;
			}
		}

		/// <summary>A point in this transform's space to world space.</summary>
		internal Vector3 ToWorld(Vector3 p)
		{
			for (Transform t = this; t != null; t = t.m_Parent)
			{
				Vector3 s = t.m_LocalScale;
				p = t.m_LocalPosition + Rotate(new Vector3(p.x * s.x, p.y * s.y, p.z * s.z), t.m_LocalEuler.z);
			}
			return p;
		}

		internal Vector3 ToLocal(Vector3 p)
		{
			if (m_Parent != null)
				p = m_Parent.ToLocal(p);
			p = Rotate(p - m_LocalPosition, -m_LocalEuler.z);
			return new Vector3(Div(p.x, m_LocalScale.x), Div(p.y, m_LocalScale.y), Div(p.z, m_LocalScale.z));
		}

		internal void CopyLocal(Transform from)
		{
			m_LocalPosition = from.m_LocalPosition;
			m_LocalEuler = from.m_LocalEuler;
			m_LocalScale = from.m_LocalScale;
		}

		internal static Vector3 Rotate(Vector3 v, float degrees)
		{
			if (degrees == 0)
				return v;
			float a = degrees * Mathf.Deg2Rad, c = Mathf.Cos(a), s = Mathf.Sin(a);
			return new Vector3(v.x * c - v.y * s, v.x * s + v.y * c, v.z);
		}

		static float Div(float a, float b) { return b == 0 ? 0 : a / b; }

		static float Wrap(float degrees)
		{
			degrees %= 360f;
			return degrees < 0 ? degrees + 360f : degrees;
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute { }
}
