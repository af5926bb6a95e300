// Stand-in for the Unity engine: the host's side (what the Unity player does around the scripts).
// The names and signatures below are a fixed contract that the other stand-ins, the tests and the example use.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>The host's side of the engine stand-in: frames, input, settings, resources, log, reset.</summary>
	public static class Host
	{
		/// <summary>Every line logged by Debug.Log, print and the device/OS stand-ins, in order.</summary>
		public static readonly List<string> Log = new List<string>();

		/// <summary>Scenes asked for by Application.LoadLevel/LoadLevelAsync, in order (names; an index as its number), recorded when the load takes effect at the end of the frame.</summary>
		public static readonly List<string> LoadedLevels = new List<string>();

		/// <summary>Called after a level load took effect (old scene destroyed), with the new scene's name and index, so that the host can build it.
		/// A name or index not paired before by StartScene comes as the index's number / -1; the callback may call StartScene to name the scene.
		/// What it builds wakes (Awake, OnEnable) at the next frame's start, as a loaded scene.</summary>
		public static Action<string, int> BuildScene;

		/// <summary>Raised once a frame after the scripts' Update, before LateUpdate (Orthello tweens and input use it).</summary>
		public static event Action Tick;

		/// <summary>Raised by Reset, so that stand-ins with static state clear it.</summary>
		public static event Action Resetting;

		/// <summary>Clears everything: objects, PlayerPrefs, Time, Input, settings (Screen 1024x768, dpi 132, platform OSXEditor, reachability NotReachable, quality names empty), Resources, Log, LoadedLevels, scene ("" index 0), BuildScene, QuitRequested. Live objects test as destroyed afterwards. Then raises Resetting.</summary>
		public static void Reset()
		{
			Engine.Clear();
			PlayerPrefs.DeleteAll();
			Time.Reset();
			Input.Reset();
			Screen.width = 1024; Screen.height = 768; Screen.dpi = 132;
			Application.platform = RuntimePlatform.OSXEditor;
			Application.internetReachability = NetworkReachability.NotReachable;
			QualitySettings.Reset();
			Resources.assets.Clear();
			Log.Clear();
			LoadedLevels.Clear();
			BuildScene = null;
			QuitRequested = false;
			Application.SetLevel("", 0);
			if (Resetting != null) Resetting();
		}

		/// <summary>Sets the current scene as if Unity had loaded it (loadedLevelName, loadedLevel, timeSinceLevelLoad 0) and pairs the name with the index for later loads.</summary>
		public static void StartScene(string name, int index = 0)
		{
			Engine.levelIndex[name] = index;
			Application.SetLevel(name, index);
		}

		/// <summary>Runs one frame of dt unscaled seconds (Time.deltaTime = dt * timeScale). Order: input for this frame; Awake/OnEnable of objects
		/// built outside a frame; Start; FixedUpdate per fixedDeltaTime of scaled time; Update; Invoke; coroutines; Tick; LateUpdate; OnGUI;
		/// Destroy; level load (then BuildScene). An exception in a script is logged ("Exception in Type.Method: ...") and the frame goes on.</summary>
		public static void Frame(float dt = 0.02f) { Engine.Frame(dt); }

		/// <summary>Runs frames of dt until the given unscaled seconds have passed.</summary>
		public static void Run(float seconds, float dt = 0.02f)
		{
			for (double t = 0; t < seconds - 1e-6; t += dt) Engine.Frame(dt);
		}

		/// <summary>Registers an asset for Resources.Load(name); a GameObject leaves the scene and becomes a prefab (no messages; Instantiate clones it into the scene).</summary>
		public static void Register(string name, Object asset)
		{
			GameObject go = asset as GameObject;
			if (go != null) Engine.MarkAsset(go);
			Resources.assets[name] = asset;
		}

		/// <summary>Pointer: moves it (Input.mousePosition, screen pixels).</summary>
		public static void MoveMouse(Vector3 position) { Input.mousePosition = position; }
		/// <summary>Pointer: presses button 0 at position; GetMouseButtonDown is true in the next frame only, GetMouseButton until release.</summary>
		public static void MouseDown(Vector3 position) { Input.clicks.Enqueue(new KeyValuePair<bool, Vector3>(true, position)); }
		/// <summary>Pointer: releases button 0 at position; GetMouseButtonUp is true in the next frame only.
		/// Button changes queue up and apply one a frame, so a press and a release given together show in two frames.</summary>
		public static void MouseUp(Vector3 position) { Input.clicks.Enqueue(new KeyValuePair<bool, Vector3>(false, position)); }
		/// <summary>Touches held from the next frame on (empty array: none).</summary>
		public static void SetTouches(params Vector2[] positions) { Input.touches = positions.Select(p => new Touch { position = p }).ToArray(); }
		/// <summary>A key pressed for the next frame (GetKeyDown(KeyCode) and GetKeyDown(name)).</summary>
		public static void PressKey(KeyCode key) { PressKey(key.ToString()); }
		public static void PressKey(string name) { Input.keysNext.Add(name.ToLowerInvariant()); }

		/// <summary>Set by Application.Quit (which only logs otherwise).</summary>
		public static bool QuitRequested;

		/// <summary>The application goes to the background (true) or comes back (false): OnApplicationPause on every active script.</summary>
		public static void Pause(bool paused)
		{
			foreach (GameObject g in Engine.Live().Where(g => g.activeInHierarchy).ToArray())
				foreach (Component c in g.components.ToArray())
					if (c is MonoBehaviour && c.awoken) Engine.Call(c, "OnApplicationPause", paused);
		}

		internal static void RaiseTick() { if (Tick != null) Tick(); }

		/// <summary>One log line: to Log and standard output.</summary>
		internal static void Write(string line)
		{
			Log.Add(line);
			Console.WriteLine(line);
		}
	}
}
