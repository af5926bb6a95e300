// Stand-in for the Unity engine: Time, Input, Screen, Application, QualitySettings, PlayerPrefs, Resources and Debug.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class Time
	{
		internal static double now, sinceLevel, real;
		static float scale = 1;

		/// <summary>Scaled seconds since the start.</summary>
		public static float time { get { return (float)now; } }
		/// <summary>This frame's length: the host's dt (capped by maximumDeltaTime) times timeScale; fixedDeltaTime inside FixedUpdate.</summary>
		public static float deltaTime { get; internal set; }
		public static float timeScale { get { return scale; } set { scale = Math.Max(0, value); } }
		public static float fixedDeltaTime { get; set; } = 0.02f;
		public static float maximumDeltaTime { get; set; } = 1f / 3;
		public static float timeSinceLevelLoad { get { return (float)sinceLevel; } }
		/// <summary>Unscaled seconds since the start.</summary>
		public static float realtimeSinceStartup { get { return (float)real; } }
		public static int frameCount { get; private set; }

		internal static void Advance(float dt)
		{
			frameCount++;
			real += dt;
			deltaTime = Math.Min(dt, maximumDeltaTime) * scale;
			now += deltaTime;
			sinceLevel += deltaTime;
		}

		internal static void Reset()
		{
			now = sinceLevel = real = 0; scale = 1; deltaTime = 0; frameCount = 0;
			fixedDeltaTime = 0.02f; maximumDeltaTime = 1f / 3;
		}
	}

	/// <summary>Screen size and dpi: host settings (defaults 1024x768, dpi 132).</summary>
	public sealed class Screen
	{
		public static int width = 1024;
		public static int height = 768;
		public static float dpi = 132;
	}

	public sealed class QualitySettings
	{
		/// <summary>Host setting: the quality level names.</summary>
		public static string[] names = new string[0];
		static int level;
		public static int GetQualityLevel() { return level; }
		public static void SetQualityLevel(int index, bool applyExpensiveChanges)
		{
			level = index;
			Host.Write("QualitySettings.SetQualityLevel(" + index + ")");
		}
		internal static void Reset() { names = new string[0]; level = 0; }
	}

	public enum RuntimePlatform { OSXEditor = 0, IPhonePlayer = 8, Android = 11 }
	public enum NetworkReachability { NotReachable = 0, ReachableViaLocalAreaNetwork = 2 }

	public sealed class Application
	{
		/// <summary>Host settings.</summary>
		public static RuntimePlatform platform = RuntimePlatform.OSXEditor;
		public static NetworkReachability internetReachability = NetworkReachability.NotReachable;

		public static string loadedLevelName { get; private set; } = "";
		public static int loadedLevel { get; private set; }

		/// <summary>At the end of this frame: the scene's objects (but those kept by DontDestroyOnLoad) are destroyed and the level changes.</summary>
		public static void LoadLevel(string name) { Engine.RequestLevel(name, -1, null); }
		public static void LoadLevel(int index) { Engine.RequestLevel(null, index, null); }
		public static AsyncOperation LoadLevelAsync(string levelName)
		{
			AsyncOperation op = new AsyncOperation();
			Engine.RequestLevel(levelName, -1, op);
			return op;
		}

		internal static void SetLevel(string name, int index)
		{
			loadedLevelName = name;
			loadedLevel = index;
			Time.sinceLevel = 0;
		}

		public static void OpenURL(string url) { Host.Write("Application.OpenURL(" + url + ")"); }

		/// <summary>Logs and sets Host.QuitRequested; the host decides whether to stop.</summary>
		public static void Quit() { Host.QuitRequested = true; Host.Write("Application.Quit()"); }
	}

	public enum KeyCode { Escape = 27 }

	public struct Touch
	{
		public Vector2 position;
	}

	/// <summary>Input as the host set it for this frame (Host.MoveMouse/MouseDown/MouseUp/SetTouches/PressKey).</summary>
	public sealed class Input
	{
		internal static readonly Queue<KeyValuePair<bool, Vector3>> clicks = new Queue<KeyValuePair<bool, Vector3>>();
		internal static readonly HashSet<string> keysNext = new HashSet<string>();
		static readonly HashSet<string> keys = new HashSet<string>();
		internal static Touch[] touches = new Touch[0];
		static bool held, down, up;

		public static Vector3 mousePosition { get; internal set; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
		public static bool GetMouseButton(int button) { return button == 0 && held; }
		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch(int index) { return touches[index]; }
		public static bool GetKeyDown(KeyCode key) { return keys.Contains(key.ToString().ToLowerInvariant()); }
		public static bool GetKeyDown(string name) { return keys.Contains(name.ToLowerInvariant()); }

		// One button change a frame, so that a press and a release given between two frames show in two frames.
		internal static void BeginFrame()
		{
			if (clicks.Count > 0)
			{
				KeyValuePair<bool, Vector3> e = clicks.Dequeue();
				mousePosition = e.Value;
				held = down = e.Key;
				up = !e.Key;
			}
			keys.UnionWith(keysNext);
			keysNext.Clear();
		}

		internal static void EndFrame() { down = up = false; keys.Clear(); }

		internal static void Reset()
		{
			clicks.Clear(); keysNext.Clear(); keys.Clear();
			touches = new Touch[0]; held = down = up = false; mousePosition = Vector3.zero;
		}
	}

	/// <summary>PlayerPrefs kept in memory for the run.</summary>
	public sealed class PlayerPrefs
	{
		internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		static T Get<T>(string key, T defaultValue)
		{
			object v;
			return values.TryGetValue(key, out v) && v is T ? (T)v : defaultValue;
		}
		public static int GetInt(string key) { return Get(key, 0); }
		public static int GetInt(string key, int defaultValue) { return Get(key, defaultValue); }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static float GetFloat(string key, float defaultValue) { return Get(key, defaultValue); }
		public static void SetFloat(string key, float value) { values[key] = value; }
		public static string GetString(string key) { return Get(key, ""); }
		public static string GetString(string key, string defaultValue) { return Get(key, defaultValue); }
		public static void SetString(string key, string value) { values[key] = value; }
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void DeleteKey(string key) { values.Remove(key); }
		internal static void DeleteAll() { values.Clear(); }
	}

	public sealed class Resources
	{
		internal static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
		/// <summary>What the host registered under that name (Host.Register), else null.</summary>
		public static Object Load(string path)
		{
			Object o;
			return assets.TryGetValue(path, out o) ? o : null;
		}
	}

	public sealed class Debug
	{
		/// <summary>Writes the message to standard output and Host.Log.</summary>
		public static void Log(object message) { Host.Write(message == null ? "Null" : message.ToString()); }
	}
}
