// Stand-in for the Unity engine (UnityEngine): a plain engine that runs the scripts without drawing. Not the real engine.
// This file: Time, Debug, Input, PlayerPrefs, Application, WWW.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	/// <summary>Advanced by Engine.Step: one frame is 1/60 s times timeScale.</summary>
	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float timeSinceLevelLoad { get; internal set; }
		public static float timeScale { get; set; } = 1f;

		internal static void Reset()
		{
			deltaTime = time = timeSinceLevelLoad = 0;
			timeScale = 1f;
		}
	}

	public static class Debug
	{
		/// <summary>Prints at once to standard output.</summary>
		public static void Log(object message) { Console.Out.WriteLine(message == null ? "Null" : message.ToString()); }
	}

	/// <summary>
	/// Fed by the start and the tests: SetButton / SetMouseButton. A press counts as "down" in the first frame
	/// that runs after it (even if released before that frame).
	/// </summary>
	public static class Input
	{
		static readonly HashSet<string> s_Held = new HashSet<string>(), s_Pressed = new HashSet<string>();
		static HashSet<string> s_Down = new HashSet<string>();

		public static void SetButton(string buttonName, bool down) { Set(buttonName, down); }

		public static void SetMouseButton(int button, bool down) { Set("mouse " + button, down); }

		public static bool GetButton(string buttonName) { return s_Held.Contains(buttonName); }
		public static bool GetButtonDown(string buttonName) { return s_Down.Contains(buttonName); }
		public static bool GetMouseButton(int button) { return s_Held.Contains("mouse " + button); }
		public static bool GetMouseButtonDown(int button) { return s_Down.Contains("mouse " + button); }

		static void Set(string key, bool down)
		{
			if (down && s_Held.Add(key))
				s_Pressed.Add(key);
			else if (!down)
				s_Held.Remove(key);
		}

		internal static void BeginFrame()
		{
			s_Down = new HashSet<string>(s_Pressed);
			s_Pressed.Clear();
		}

		internal static void Reset()
		{
			s_Held.Clear();
			s_Pressed.Clear();
			s_Down.Clear();
		}
	}

	/// <summary>Kept in prefs.json under Application.persistentDataPath; written whenever a Set* changes a value.</summary>
	public static class PlayerPrefs
	{
		sealed class Store
		{
			public Dictionary<string, int> Ints { get; set; } = new Dictionary<string, int>();
			public Dictionary<string, float> Floats { get; set; } = new Dictionary<string, float>();
			public Dictionary<string, string> Strings { get; set; } = new Dictionary<string, string>();
		}

		static Store s_Store;
		static string s_Path;

		static Store Data
		{
			get
			{
				if (s_Store == null || s_Path != Path.Combine(Application.DataPathSetting, "prefs.json"))
					Reload();
				return s_Store;
			}
		}

		internal static void Reload()
		{
			s_Path = Path.Combine(Application.DataPathSetting, "prefs.json");
			s_Store = new Store();
			try
			{
				if (File.Exists(s_Path))
					s_Store = JsonSerializer.Deserialize<Store>(File.ReadAllText(s_Path)) ?? new Store();
			}
			catch (Exception e)
			{
				Console.Error.WriteLine("PlayerPrefs: can't read " + s_Path + ": " + e.Message);
			}
		}

		static void Save()
		{
			Directory.CreateDirectory(Path.GetDirectoryName(s_Path));
			File.WriteAllText(s_Path, JsonSerializer.Serialize(s_Store, new JsonSerializerOptions { WriteIndented = true }));
		}

		public static string GetString(string key) { return GetString(key, ""); }

		public static string GetString(string key, string defaultValue)
		{
			return Data.Strings.TryGetValue(key, out string v) ? v : defaultValue;
		}

		public static int GetInt(string key) { return GetInt(key, 0); }

		public static int GetInt(string key, int defaultValue) { return Data.Ints.TryGetValue(key, out int v) ? v : defaultValue; }

		public static float GetFloat(string key) { return GetFloat(key, 0f); }

		public static float GetFloat(string key, float defaultValue)
		{
			return Data.Floats.TryGetValue(key, out float v) ? v : defaultValue;
		}

		public static void SetString(string key, string value) { Set(Data.Strings, key, value ?? ""); }

		public static void SetInt(string key, int value) { Set(Data.Ints, key, value); }

		public static void SetFloat(string key, float value) { Set(Data.Floats, key, value); }

		static void Set<T>(Dictionary<string, T> table, string key, T value)
		{
			Store s = Data;
			bool changed = !table.TryGetValue(key, out T old) || !EqualityComparer<T>.Default.Equals(old, value);
			if (!ReferenceEquals(table, s.Ints))
				changed |= s.Ints.Remove(key);
			if (!ReferenceEquals(table, s.Floats))
				changed |= s.Floats.Remove(key);
			if (!ReferenceEquals(table, s.Strings))
				changed |= s.Strings.Remove(key);
			table[key] = value;
			if (changed)
				Save();
		}
	}

	public enum NetworkReachability { NotReachable, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		static string s_DataPath;

		public static void Quit() { Engine.Quitting = true; }

		public static void OpenURL(string url) { Console.Out.WriteLine("OpenURL: " + url); }

		/// <summary>From the GAME_ONLINE setting ("1" = online).</summary>
		public static NetworkReachability internetReachability
		{
			get
			{
				return Environment.GetEnvironmentVariable("GAME_ONLINE") == "1"
					? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;
			}
		}

		public static bool isWebPlayer { get { return false; } }

		/// <summary>GAME_DATA_DIR, else ./gamedata; created when missing. Setting it (null = back to the setting) is for tests.</summary>
		public static string persistentDataPath
		{
			get
			{
				string path = DataPathSetting;
				Directory.CreateDirectory(path);
				return path;
			}
			set { s_DataPath = value; }
		}

		internal static string DataPathSetting
		{
			get
			{
				string path = s_DataPath ?? Environment.GetEnvironmentVariable("GAME_DATA_DIR");
				return string.IsNullOrEmpty(path) ? Path.Combine(Directory.GetCurrentDirectory(), "gamedata") : path;
			}
		}
	}

	/// <summary>
	/// Reads file:// URLs; every other URL fails (no network). Done in the frame after it was made, so a
	/// coroutine that yields it goes on in the next frame.
	/// </summary>
	public sealed class WWW
	{
		readonly int m_Frame = Engine.Frame;
		readonly byte[] m_Bytes;
		Texture2D m_Texture;

		public WWW(string url)
		{
			if (url.StartsWith("file://", StringComparison.OrdinalIgnoreCase))
			{
				try
				{
					m_Bytes = File.ReadAllBytes(url.Substring("file://".Length));
				}
				catch (Exception e)
				{
					error = e.Message;
				}
			}
			else
				error = "No network: " + url;
		}

		public bool isDone { get { return Engine.Frame > m_Frame; } }
		public string error { get; private set; }
		public byte[] bytes { get { return m_Bytes ?? new byte[0]; } }

		/// <summary>The image read (a blank 8x8 texture when it failed).</summary>
		public Texture2D texture
		{
			get
			{
				if (m_Texture == null)
				{
					m_Texture = new Texture2D(8, 8);
					m_Texture.LoadImage(m_Bytes);
				}
				return m_Texture;
			}
		}
	}
}
