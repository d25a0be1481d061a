// Stand-in for the Unity engine (UnityEngine): a plain engine that runs the scripts without drawing. Not the real engine.
// This file: the player loop, the object registry, engine messages, coroutines, Instantiate and Destroy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	/// <summary>
	/// Drives the scene: the start and the tests build objects, then call Step/Run and feed Input.
	/// A frame: pending Start calls, physics (bodies move, trigger enters), Update, coroutines,
	/// animators / particles / audio advance (animation events fire), LateUpdate, then Destroy takes effect.
	/// </summary>
	public static class Engine
	{
		internal static readonly List<GameObject> s_Objects = new List<GameObject>();
		internal static readonly List<Component> s_Components = new List<Component>();
		static readonly List<Object> s_PendingDestroy = new List<Object>();
		static readonly Dictionary<(Type, string, int), MethodInfo> s_Methods = new Dictionary<(Type, string, int), MethodInfo>();

		public const float FrameTime = 1f / 60f;

		/// <summary>Frames run so far.</summary>
		public static int Frame { get; private set; }

		/// <summary>Set by Application.Quit().</summary>
		public static bool Quitting { get; set; }

		/// <summary>The live GameObjects of the scene (prefabs not included).</summary>
		public static IReadOnlyList<GameObject> Objects
		{
			get { return s_Objects.FindAll(go => !go.m_Destroyed && !go.IsPrefab); }
		}

		public static void Run(int frames)
		{
			for (int i = 0; i < frames; i++)
				Step();
		}

		public static void Step()
		{
			Frame++;
			Time.deltaTime = FrameTime * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.timeSinceLevelLoad += Time.deltaTime;
			Input.BeginFrame();

			foreach (MonoBehaviour b in Behaviours())
				if (!b.m_Started && b.m_Awoken && b.m_Enabled && IsLive(b))
				{
					b.m_Started = true;
					if (Call(b, "Start") is IEnumerator routine)
						b.StartCoroutine(routine);
				}

			Physics2D.Simulate(Time.deltaTime);
			RunMessage("Update");

			foreach (MonoBehaviour b in Behaviours())
				foreach (Coroutine co in b.m_Coroutines.ToArray())
					if (IsLive(b) && co.m_Frame != Frame)
						Advance(co);

			foreach (Component c in s_Components.ToArray())
				if (IsLive(c))
				{
					if (c is Animator anim && anim.enabled)
						anim.Advance(Time.deltaTime);
					else if (c is ParticleSystem ps)
						ps.Advance(Time.deltaTime);
					else if (c is AudioSource audio)
						audio.Advance(FrameTime);
				}

			RunMessage("LateUpdate");
			FlushDestroyed();
		}

		/// <summary>A finger on the object: OnMouseDown then OnMouseUp, if it is active and its collider (if any) enabled.</summary>
		public static bool Tap(GameObject go)
		{
			if (!go || !go.activeInHierarchy)
				return false;
			BoxCollider box = go.GetComponent<BoxCollider>();
			BoxCollider2D box2D = go.GetComponent<BoxCollider2D>();
			if ((box != null && !box.enabled) || (box == null && box2D != null && !box2D.enabled))
				return false;
			Send(go, "OnMouseDown");
			Send(go, "OnMouseUp");
			return true;
		}

		/// <summary>The first active GameObject with that name, or null.</summary>
		public static GameObject Find(string name)
		{
			foreach (GameObject go in s_Objects)
				if (!go.m_Destroyed && go.name == name && go.activeInHierarchy)
					return go;
			return null;
		}

		/// <summary>All active GameObjects with that name.</summary>
		public static GameObject[] FindAll(string name)
		{
			return s_Objects.FindAll(go => !go.m_Destroyed && go.name == name && go.activeInHierarchy).ToArray();
		}

		/// <summary>Sends OnApplicationPause(paused) to the scripts of all active objects.</summary>
		public static void Pause(bool paused)
		{
			foreach (GameObject go in s_Objects.ToArray())
				if (!go.m_Destroyed && go.activeInHierarchy)
					Send(go, "OnApplicationPause", paused);
		}

		/// <summary>
		/// Makes go a prefab: kept out of the scene (no messages, not found, no physics), its own scripts never
		/// run; Instantiate copies it into the scene. Build it inactive so its Awake does not run; this call
		/// marks it active-self so that its copies are active.
		/// </summary>
		public static GameObject MakePrefab(GameObject go)
		{
			go.transform.parent = null;
			go.m_Prefab = true;
			go.m_ActiveSelf = true;
			StopCoroutines(go);
			return go;
		}

		/// <summary>Destroys every object (OnDestroy runs) and clears time, input, physics, quit flag; reloads PlayerPrefs.</summary>
		public static void Reset()
		{
			foreach (GameObject go in s_Objects.ToArray())
				if (!go.m_Destroyed && go.transform.m_Parent == null)
					DestroyNow(go);
			s_Objects.Clear();
			s_Components.Clear();
			s_PendingDestroy.Clear();
			Frame = 0;
			Quitting = false;
			Time.Reset();
			Input.Reset();
			Physics2D.Reset();
			PlayerPrefs.Reload();
			Random.Reseed();
		}

		// ---- registry and life cycle ----

		internal static void Register(GameObject go)
		{
			s_Objects.Add(go);
			foreach (Component c in go.m_Components)
				if (!(c is Transform))
					s_Components.Add(c);
		}

		internal static Component AddComponent(GameObject go, Type type)
		{
			if (type == typeof(Transform) || type.IsAbstract)
				throw new ArgumentException("Can't add a component of type " + type.Name);
			Component c = (Component)Activator.CreateInstance(type, true);
			c.m_GameObject = go;
			go.m_Components.Add(c);
			s_Components.Add(c);
			c.OnAdded();
			if (go.activeInHierarchy)
				Awake(c);
			return c;
		}

		static void Awake(Component c)
		{
			if (c.m_Awoken || c.m_Destroyed)
				return;
			c.m_Awoken = true;
			if (c is MonoBehaviour)
				Call(c, "Awake");
		}

		/// <summary>Awake for the components that have become active in hierarchy.</summary>
		internal static void WakeHierarchy(GameObject go)
		{
			if (!go.activeInHierarchy)
				return;
			foreach (Component c in go.m_Components.ToArray())
				Awake(c);
			foreach (Transform child in go.transform.m_Children.ToArray())
				WakeHierarchy(child.gameObject);
		}

		static bool IsLive(Component c) { return !c.m_Destroyed && c.m_GameObject.activeInHierarchy; }

		static List<MonoBehaviour> Behaviours()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (Component c in s_Components)
				if (c is MonoBehaviour b && !b.m_Destroyed)
					list.Add(b);
			return list;
		}

		static void RunMessage(string method)
		{
			foreach (MonoBehaviour b in Behaviours())
				if (b.m_Started && b.m_Enabled && IsLive(b))
					Call(b, method);
		}

		// ---- messages ----

		/// <summary>A method of the script by name (public or not, inherited) with that many parameters; cached per type.</summary>
		internal static MethodInfo FindMethod(Type type, string name, int parameters)
		{
			var key = (type, name, parameters);
			if (s_Methods.TryGetValue(key, out MethodInfo found))
				return found;
			const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
			for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(flags))
					if (m.Name == name && m.GetParameters().Length == parameters)
					{
						found = m;
						break;
					}
			s_Methods[key] = found;
			return found;
		}

		/// <summary>Calls the engine message if the script has it; an exception is printed, not thrown.</summary>
		internal static object Call(Component c, string method, params object[] args)
		{
			MethodInfo m = FindMethod(c.GetType(), method, args.Length);
			return m == null ? null : Call(c, m, args.Length == 0 ? null : args);
		}

		internal static object Call(Component c, MethodInfo m, object[] args)
		{
			try
			{
				return m.Invoke(c, args);
			}
			catch (TargetInvocationException e)
			{
				Report(c.GetType().Name + "." + m.Name, e.InnerException ?? e);
			}
			catch (ArgumentException e)
			{
				Report(c.GetType().Name + "." + m.Name, e);
			}
			return null;
		}

		static void Report(string where, Exception e)
		{
			Console.Error.WriteLine("Exception in " + where + ": " + e);
		}

		/// <summary>Sends a message to every awake script of the object (also disabled ones, as Unity does for these).</summary>
		internal static void Send(GameObject go, string method, params object[] args)
		{
			foreach (Component c in go.m_Components.ToArray())
				if (c is MonoBehaviour && c.m_Awoken && !c.m_Destroyed)
					Call(c, method, args);
		}

		// ---- coroutines ----

		/// <summary>Runs the coroutine until it yields something to wait for; a nested IEnumerator runs inside it.</summary>
		internal static void Advance(Coroutine co)
		{
			while (!co.m_Done)
			{
				if (co.m_Waiting is WWW www && !www.isDone)
					return;
				if (co.m_Waiting is Coroutine inner && !inner.m_Done)
					return;
				co.m_Waiting = null;
				if (co.m_Stack.Count == 0)
				{
					Finish(co);
					return;
				}
				IEnumerator top = co.m_Stack.Peek();
				bool moved;
				try
				{
					moved = top.MoveNext();
				}
				catch (Exception e)
				{
					Report(co.m_Owner.GetType().Name + " coroutine " + top.GetType().Name, e);
					Finish(co);
					return;
				}
				if (!moved)
				{
					co.m_Stack.Pop();
					continue;
				}
				object current = top.Current;
				if (current is IEnumerator nested)
				{
					co.m_Stack.Push(nested);
					continue;
				}
				co.m_Waiting = current;
				return;
			}
		}

		static void Finish(Coroutine co)
		{
			co.m_Done = true;
			co.m_Owner.m_Coroutines.Remove(co);
		}

		/// <summary>Unity stops the coroutines of an object that is deactivated or destroyed.</summary>
		internal static void StopCoroutines(GameObject go)
		{
			foreach (Component c in go.m_Components)
				if (c is MonoBehaviour b)
				{
					foreach (Coroutine co in b.m_Coroutines)
						co.m_Done = true;
					b.m_Coroutines.Clear();
				}
			foreach (Transform child in go.transform.m_Children)
				StopCoroutines(child.gameObject);
		}

		// ---- destroy ----

		internal static void Destroy(Object obj, bool now)
		{
			if (Object.IsNull(obj))
				return;
			if (obj is Transform)
			{
				Console.Error.WriteLine("Can't destroy Transform component of '" + obj.name + "'.");
				return;
			}
			if ((obj is GameObject g && g.IsPrefab) || (obj is Component pc && pc.gameObject.IsPrefab))
			{
				Console.Error.WriteLine("Destroying assets is not permitted: '" + obj.name + "'.");
				return;
			}
			if (now)
				DestroyNow(obj);
			else if (!s_PendingDestroy.Contains(obj))
				s_PendingDestroy.Add(obj);
		}

		static void FlushDestroyed()
		{
			while (s_PendingDestroy.Count > 0)
			{
				Object[] pending = s_PendingDestroy.ToArray();
				s_PendingDestroy.Clear();
				foreach (Object o in pending)
					DestroyNow(o);
			}
			s_Objects.RemoveAll(go => go.m_Destroyed);
			s_Components.RemoveAll(c => c.m_Destroyed);
		}

		static void DestroyNow(Object obj)
		{
			if (obj.m_Destroyed)
				return;
			if (obj is Component c)
			{
				if (c.m_Awoken && c is MonoBehaviour)
					Call(c, "OnDestroy");
				c.m_Destroyed = true;
				if (c is MonoBehaviour b)
					b.m_Coroutines.Clear();
				c.m_GameObject.m_Components.Remove(c);
				return;
			}
			GameObject go = (GameObject)obj;
			List<GameObject> tree = new List<GameObject>();
			Collect(go, tree);
			foreach (GameObject g in tree)
				foreach (Component comp in g.m_Components.ToArray())
					if (comp.m_Awoken && comp is MonoBehaviour && !comp.m_Destroyed)
						Call(comp, "OnDestroy");
			StopCoroutines(go);
			if (go.transform.m_Parent != null)
				go.transform.m_Parent.m_Children.Remove(go.transform);
			foreach (GameObject g in tree)
			{
				g.m_Destroyed = true;
				foreach (Component comp in g.m_Components)
					comp.m_Destroyed = true;
			}
		}

		static void Collect(GameObject go, List<GameObject> tree)
		{
			tree.Add(go);
			foreach (Transform child in go.transform.m_Children)
				Collect(child.gameObject, tree);
		}

		// ---- Instantiate ----

		/// <summary>
		/// Deep copy of a GameObject (or of a component's GameObject, returning the matching component of the copy):
		/// children and components, all fields of the components copied (arrays, lists and dictionaries cloned),
		/// references to objects inside the copied hierarchy pointed at the copies. The copy is a scene root
		/// named "X(Clone)"; Awake runs at once, Start next frame.
		/// </summary>
		internal static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			if (Object.IsNull(original))
				throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject source = original as GameObject ?? (original as Component)?.gameObject;
			if (source == null)
				throw new ArgumentException("Instantiate of " + original.GetType().Name + " is not supported.");
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			var pairs = new List<(Component, Component)>();
			GameObject copy = CloneTree(source, map, pairs);
			foreach ((Component from, Component to) in pairs)
				CopyFields(from, to, from.GetType(), map);
			copy.name = source.name + "(Clone)";
			copy.transform.localPosition = position;
			copy.transform.localEulerAngles = rotation.EulerAngles;
			List<GameObject> tree = new List<GameObject>();
			Collect(copy, tree);
			foreach (GameObject g in tree)
				Register(g);
			WakeHierarchy(copy);
			return original is GameObject ? copy : (Object)map[original];
		}

		static GameObject CloneTree(GameObject source, Dictionary<object, object> map, List<(Component, Component)> pairs)
		{
			GameObject go = new GameObject(source.name, false) { tag = source.tag, m_ActiveSelf = source.m_ActiveSelf };
			map[source] = go;
			map[source.transform] = go.transform;
			go.transform.CopyLocal(source.transform);
			foreach (Component c in source.m_Components)
			{
				if (c is Transform || c.m_Destroyed)
					continue;
				Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
				copy.m_GameObject = go;
				copy.m_Enabled = c.m_Enabled;
				go.m_Components.Add(copy);
				map[c] = copy;
				pairs.Add((c, copy));
			}
			foreach (Transform child in source.transform.m_Children)
			{
				if (child.m_Destroyed)
					continue;
				Transform childCopy = CloneTree(child.gameObject, map, pairs).transform;
				childCopy.m_Parent = go.transform;
				go.transform.m_Children.Add(childCopy);
			}
			return go;
		}

		static void CopyFields(object from, object to, Type type, Dictionary<object, object> map)
		{
			const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
			for (Type t = type; t != null && t != typeof(object) && t != typeof(MonoBehaviour) && t != typeof(Behaviour)
				&& t != typeof(Component) && t != typeof(Object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(flags))
					if (!typeof(Delegate).IsAssignableFrom(f.FieldType))
						f.SetValue(to, CopyValue(f.GetValue(from), map));
		}

		static object CopyValue(object value, Dictionary<object, object> map)
		{
			if (value == null || value is string || value.GetType().IsValueType)
				return value;
			if (map.TryGetValue(value, out object mapped))
				return mapped;
			if (value is Object)
				return value;
			Type type = value.GetType();
			if (value is Array array && array.Rank == 1)
			{
				Array copy = Array.CreateInstance(type.GetElementType(), array.Length);
				map[value] = copy;
				for (int i = 0; i < array.Length; i++)
					copy.SetValue(CopyValue(array.GetValue(i), map), i);
				return copy;
			}
			if (value is Array other)
				return other.Clone();
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList copy = (IList)Activator.CreateInstance(type);
				map[value] = copy;
				foreach (object item in (IList)value)
					copy.Add(CopyValue(item, map));
				return copy;
			}
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Dictionary<,>))
			{
				IDictionary copy = (IDictionary)Activator.CreateInstance(type);
				map[value] = copy;
				foreach (DictionaryEntry e in (IDictionary)value)
					copy[CopyValue(e.Key, map)] = CopyValue(e.Value, map);
				return copy;
			}
			// Plain data classes of the game or of this engine are copied field by field; anything else is shared.
			bool ours = type.Assembly == typeof(Engine).Assembly;
			bool system = type.Assembly == typeof(object).Assembly || (type.Assembly.GetName().Name ?? "").StartsWith("System");
			if (!(value is Delegate) && !system && (ours || type.IsDefined(typeof(SerializableAttribute), false)))
			{
				object copy = RuntimeHelpers.GetUninitializedObject(type);
				map[value] = copy;
				CopyFields(value, copy, type, map);
				return copy;
			}
			return value;
		}
	}
}
