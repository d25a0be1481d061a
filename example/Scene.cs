// The start's scene: builds with the engine stand-in the objects the game's inspector wiring needs
// (blank art, no sound, placeholder phrases). The tests build their scene with this same code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;

public static partial class Scene
{
	/// <summary>The GameManager of the last scene built.</summary>
	public static GameManager Manager;

	// Holder of the scene while it is wired; activated at the end so every Awake sees its references.
	static Transform s_Root;

	static Sprite s_Blank;
	static Sprite[] s_Digits;

	/// <summary>
	/// Builds a fresh scene: clears the engine (Engine.Reset) and the game's static state back to
	/// its launch values, builds the objects and activates them (Awake runs, the save is loaded).
	/// Run frames with Engine.Step/Run afterwards.
	/// </summary>
	public static GameManager Build()
	{
		Engine.Reset();
		ResetStatics();

		s_Blank = new Sprite();
		s_Digits = Sprites(10);

		GameObject root = new GameObject("Scene");
		root.SetActive(false);
		s_Root = root.transform;

		GameObject go = Obj("GameManager", s_Root);
		AudioSource audio = go.AddComponent<AudioSource>();
		MainMenu menu = go.AddComponent<MainMenu>();
		GameManager gm = go.AddComponent<GameManager>();
		Manager = gm;

		gm.m_musicIntro = new AudioClip();
		gm.m_musicIntro.name = "musicIntro";
		gm.m_musicPlaying = new AudioClip();
		gm.m_musicPlaying.name = "musicPlaying";
		audio.clip = gm.m_musicIntro;

		BuildWorld(gm);
		BuildHud(gm);
		BuildLifeCounters(gm);
		BuildPrefabs(gm);
		BuildScreens(gm, menu);

		root.SetActive(true);
		return gm;
	}

	// ------------------------------------------------------------------ finding and tapping

	/// <summary>First active object named name (Engine.Find).</summary>
	public static GameObject Find(string name)
	{
		return Engine.Find(name);
	}

	/// <summary>
	/// The object named name a finger can touch now: active, its collider (if any) enabled, its
	/// renderer (if any) shown and not on a hidden panel (a screen's panel shows only while it is the
	/// current screen). Objects of the same name sit on several screens; this picks the one on
	/// screen. Null when none is.
	/// </summary>
	public static GameObject FindTappable(string name)
	{
		foreach (GameObject go in Engine.FindAll(name))
		{
			if (IsTappable(go))
				return go;
		}
		return null;
	}

	public static bool IsTappable(GameObject go)
	{
		if (go == null || !go.activeInHierarchy)
			return false;
		BoxCollider box = go.GetComponent<BoxCollider>();
		if (box != null && !box.enabled)
			return false;
		BoxCollider2D box2 = go.GetComponent<BoxCollider2D>();
		if (box2 != null && !box2.enabled)
			return false;
		// Its own renderer and those of the panels it sits on.
		for (Transform t = go.transform; t != null; t = t.parent)
		{
			Renderer r = t.GetComponent<Renderer>();
			if (r != null && !r.enabled)
				return false;
		}
		return true;
	}

	/// <summary>Taps the object named name that is on screen (see FindTappable). False if none.</summary>
	public static bool Tap(string name)
	{
		GameObject go = FindTappable(name);
		return go != null && Engine.Tap(go);
	}

	/// <summary>Holds an input button ("Jump", "Exit") for some frames, running them, then lets it go.</summary>
	public static void Press(string button, int frames = 1)
	{
		Input.SetButton(button, true);
		for (int i = 0; i < frames && !Engine.Quitting; i++)
			Engine.Step();
		Input.SetButton(button, false);
	}

	/// <summary>A click of a mouse button (1 right, 2 middle) for one frame.</summary>
	public static void Click(int mouseButton)
	{
		Input.SetMouseButton(mouseButton, true);
		Engine.Step();
		Input.SetMouseButton(mouseButton, false);
	}

	// ------------------------------------------------------------------ what the screen shows

	/// <summary>Reads a GameManager field (instance or static), public or not.</summary>
	public static T Field<T>(string name)
	{
		FieldInfo f = typeof(GameManager).GetField(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
		if (f == null)
			throw new MissingFieldException("GameManager", name);
		object v = f.GetValue(f.IsStatic ? null : Manager);
		return v is IConvertible && !(v is T) ? (T)Convert.ChangeType(v, typeof(T)) : (T)v;
	}

	/// <summary>The life counter of hero idx (1..5), null for hero 0 (no counter: endless lives).</summary>
	public static Contador_vidas Lives(int idx)
	{
		switch (idx)
		{
			case 1: return Manager.m_ControlVidasBatpig;
			case 2: return Manager.m_ControlVidasSaiyanPig;
			case 3: return Manager.m_ControlVidasFhor;
			case 4: return Manager.m_ControlVidasForch;
			case 5: return Manager.m_ControlVidasSuperPig;
		}
		return null;
	}

	/// <summary>One line of what the screen shows.</summary>
	public static string Status()
	{
		int hero = GameManager.m_curPlayer;
		Contador_vidas lives = Lives(hero);
		string second = GameManager.CurrentScreen == "Select_PlayerScreen" ? " page " + GameManager.CurrentSecondScreen : "";
		return "[" + GameManager.CurrentScreen + "]" + second
			+ " level " + Manager.m_NivelActual
			+ " columns " + GameManager.m_contadorColum
			+ " stars " + PlayerControlador.m_puntosTotales
			+ " diamonds " + GameManager.m_contadorDiamonts
			+ " record " + GameManager.m_CurrentRecord
			+ " hero " + hero
			+ " lives " + (lives != null ? lives.GetNumVidas().ToString() : "inf")
			+ " language " + GameManager.m_Language
			+ Steering();
	}

	/// <summary>
	/// On the play screens, what a player steers by: the hero's height and the height of the middle
	/// of the next column's gap (its IncColum, not passed yet; "-" when none is coming); while an
	/// enemy is on screen, how far ahead of the hero the next one is and the height at which the
	/// hero lands on it.
	/// </summary>
	static string Steering()
	{
		PlayerControlador hero = Manager._player;
		if (!hero || GameManager.CurrentScreen != "PlayingScreen" && GameManager.CurrentScreen != "LevelScreen")
			return "";
		float heroX = hero.transform.position.x, nearest = float.MaxValue;
		string gap = "-";
		foreach (GameObject c in Manager.ColumsCloned)
		{
			Transform inc = c ? c.transform.FindChild("IncColum") : null;
			if (inc == null || inc.position.x < heroX - 0.8f || inc.position.x > nearest)
				continue;
			nearest = inc.position.x;
			gap = Tenths(inc.position.y);
		}
		string line = " height " + Tenths(hero.transform.position.y) + " gap " + gap;
		GameObject enemy = NextEnemy(heroX);
		if (enemy)
		{
			// The hero lands on it where the bottom of the hero's box meets the top of the enemy's.
			BoxCollider2D box = enemy.GetComponent<BoxCollider2D>(), own = hero.GetComponent<BoxCollider2D>();
			float land = enemy.transform.position.y + box.offset.y + box.size.y / 2 - own.offset.y + own.size.y / 2;
			line += " enemy " + Tenths(enemy.transform.position.x - heroX) + " land " + Tenths(land);
		}
		return line;
	}

	/// <summary>
	/// The enemy the hero meets next: the plain enemy, the final boss's body, or else the nearest
	/// masilla ovni with life left that the hero has not passed.
	/// </summary>
	static GameObject NextEnemy(float heroX)
	{
		if (Manager.m_Enemigo)
			return Manager.m_Enemigo;
		if (Manager.m_EnemigoFinal)
			return Manager.m_EnemigoFinal.transform.FindChild("cuerpo").gameObject;
		GameObject next = null;
		foreach (GameObject c in Manager.ColumsCloned)
		{
			Masilla ovni = c ? c.GetComponent<Masilla>() : null;
			if (ovni && ovni.GetVida() > 0 && c.transform.position.x >= heroX - 1f && (!next || c.transform.position.x < next.transform.position.x))
				next = c;
		}
		return next;
	}

	static string Tenths(float value)
	{
		return value.ToString("0.0", CultureInfo.InvariantCulture);
	}

	// ------------------------------------------------------------------ a fresh launch

	static Dictionary<FieldInfo, object> s_Launch;

	/// <summary>
	/// Puts the static fields of the game's scripts and of the plug-in stand-ins (Facebook, store,
	/// ads) back to the values they had at launch, as a new run of the program would. The engine's
	/// own state is cleared by Engine.Reset. The launch values are taken at the first call.
	/// </summary>
	public static void ResetStatics()
	{
		if (s_Launch == null)
		{
			s_Launch = new Dictionary<FieldInfo, object>();
			foreach (FieldInfo f in LaunchFields())
				s_Launch[f] = Copy(f.GetValue(null));
			return;
		}
		foreach (KeyValuePair<FieldInfo, object> kv in s_Launch)
		{
			if (!kv.Key.IsInitOnly)
				kv.Key.SetValue(null, Copy(kv.Value));
			else if (kv.Key.GetValue(null) is Array array && kv.Value is Array launchArray)
				Array.Copy(launchArray, array, Math.Min(array.Length, launchArray.Length));
			else if (kv.Key.GetValue(null) is IList list && kv.Value is IList launch)
			{
				list.Clear();
				foreach (object item in launch)
					list.Add(item);
			}
			else if (kv.Key.GetValue(null) is IDictionary dict && kv.Value is IDictionary launchDict)
			{
				dict.Clear();
				foreach (DictionaryEntry e in launchDict)
					dict[e.Key] = e.Value;
			}
		}
	}

	static IEnumerable<FieldInfo> LaunchFields()
	{
		List<Type> types = new List<Type>();
		types.AddRange(typeof(GameManager).Assembly.GetTypes());
		foreach (Type t in typeof(FB).Assembly.GetTypes())
		{
			if (t.Namespace == null || !t.Namespace.StartsWith("UnityEngine"))
				types.Add(t);
		}
		foreach (Type t in types)
		{
			if (t.IsGenericTypeDefinition)
				continue;
			foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
			{
				if (f.IsLiteral || (f.Name.Contains("<") && !f.Name.Contains("k__BackingField")))
					continue;
				yield return f;
			}
		}
	}

	// Arrays, lists and dictionaries are copied so the launch values stay untouched by play.
	static object Copy(object value)
	{
		if (value is Array a)
			return a.Clone();
		Type type = value == null ? null : value.GetType();
		if (type == null || !type.IsGenericType || type.GetConstructor(Type.EmptyTypes) == null)
			return value;
		if (value is IList list)
		{
			IList copy = (IList)Activator.CreateInstance(type);
			foreach (object item in list)
				copy.Add(item);
			return copy;
		}
		if (value is IDictionary dict)
		{
			IDictionary copy = (IDictionary)Activator.CreateInstance(type);
			foreach (DictionaryEntry e in dict)
				copy[e.Key] = e.Value;
			return copy;
		}
		return value;
	}

	// ------------------------------------------------------------------ small builders

	static GameObject Obj(string name, Transform parent, float x = 0, float y = 0, float z = 0)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent;
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	static Sprite[] Sprites(int n)
	{
		Sprite[] s = new Sprite[n];
		for (int i = 0; i < n; i++)
			s[i] = new Sprite();
		return s;
	}

	static SpriteRenderer Spr(GameObject go, bool shown = true)
	{
		SpriteRenderer r = go.AddComponent<SpriteRenderer>();
		r.sprite = s_Blank;
		r.enabled = shown;
		return r;
	}

	static SpriteRenderer SprObj(string name, Transform parent, bool shown = true, float x = 0, float y = 0)
	{
		return Spr(Obj(name, parent, x, y), shown);
	}

	static TextMesh Text(string name, Transform parent, string text, float x = 0, float y = 0)
	{
		GameObject go = Obj(name, parent, x, y);
		TextMesh t = go.AddComponent<TextMesh>();
		t.text = text;
		return t;
	}

	/// <summary>A text that switches language through TextoChino; text is its English.</summary>
	static TextMesh Label(string name, Transform parent, string text, float x = 0, float y = 0)
	{
		TextMesh t = Text(name, parent, text, x, y);
		t.gameObject.AddComponent<TextoChino>();
		return t;
	}

	static BoxCollider2D Box(GameObject go, float w, float h, float x = 0, float y = 0)
	{
		BoxCollider2D b = go.AddComponent<BoxCollider2D>();
		b.size = new Vector2(w, h);
		b.offset = new Vector2(x, y);
		return b;
	}

	static void Sounds(GameObject go, int n)
	{
		for (int i = 0; i < n; i++)
			go.AddComponent<AudioSource>().clip = new AudioClip();
	}

	// Movible speeds are in units per second; a positive speed moves left (x) and down (y).
	static Movible Mover(GameObject go, float speedLeft, float speedUp = 0)
	{
		Movible m = go.AddComponent<Movible>();
		m.m_SpeedX = speedLeft;
		m.m_SpeedY = -speedUp;
		return m;
	}

	/// <summary>
	/// A prefab root, built inactive so its scripts never wake; Done marks it a prefab (kept out of
	/// the scene, its copies made by Instantiate are active).
	/// </summary>
	static GameObject Prefab(string name)
	{
		GameObject go = new GameObject(name);
		go.SetActive(false);
		return go;
	}
}
