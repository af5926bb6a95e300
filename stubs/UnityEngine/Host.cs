// Stand-in for the Unity engine: the host's side (what the Unity player does around the scripts).
// CONTRACT SKELETON: names and signatures are fixed; bodies are to be written.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>The host's side of the engine stand-in: frames, input, settings, resources, log, reset.</summary>
    public static class Host
    {
        /// <summary>Every line logged by Debug.Log, print and the device/OS stand-ins, in order.</summary>
        public static readonly List<string> Log = new List<string>();

        /// <summary>Scenes asked for by Application.LoadLevel/LoadLevelAsync, in order (names; an index as its number).</summary>
        public static readonly List<string> LoadedLevels = new List<string>();

        /// <summary>Called after a level load took effect (old scene destroyed), with the new scene's name and index, so that the host can build it.</summary>
        public static Action<string, int> BuildScene;

        /// <summary>Raised once a frame after the scripts' Update, before LateUpdate (Orthello tweens and input use it).</summary>
        public static event Action Tick;

        /// <summary>Raised by Reset, so that stand-ins with static state clear it.</summary>
        public static event Action Resetting;

        /// <summary>Clears everything: objects, PlayerPrefs, Time, Input, settings (Screen 1024x768, dpi 132, platform OSXEditor, reachability NotReachable, quality names empty), Resources, Log, LoadedLevels, scene ("" index 0).</summary>
        public static void Reset() { throw new NotImplementedException(); }

        /// <summary>Sets the current scene as if Unity had loaded it (loadedLevelName, loadedLevel, timeSinceLevelLoad 0).</summary>
        public static void StartScene(string name, int index = 0) { throw new NotImplementedException(); }

        /// <summary>Runs one frame of dt unscaled seconds (Time.deltaTime = dt * timeScale).</summary>
        public static void Frame(float dt = 0.02f) { throw new NotImplementedException(); }

        /// <summary>Runs frames of dt until the given unscaled seconds have passed.</summary>
        public static void Run(float seconds, float dt = 0.02f) { throw new NotImplementedException(); }

        /// <summary>Registers an asset for Resources.Load(name).</summary>
        public static void Register(string name, Object asset) { throw new NotImplementedException(); }

        /// <summary>Pointer: moves it (Input.mousePosition, screen pixels).</summary>
        public static void MoveMouse(Vector3 position) { throw new NotImplementedException(); }
        /// <summary>Pointer: presses button 0 at position; GetMouseButtonDown is true in the next frame only, GetMouseButton until release.</summary>
        public static void MouseDown(Vector3 position) { throw new NotImplementedException(); }
        /// <summary>Pointer: releases button 0 at position; GetMouseButtonUp is true in the next frame only.</summary>
        public static void MouseUp(Vector3 position) { throw new NotImplementedException(); }
        /// <summary>Touches held from the next frame on (empty array: none).</summary>
        public static void SetTouches(params Vector2[] positions) { throw new NotImplementedException(); }
        /// <summary>A key pressed for the next frame (GetKeyDown(KeyCode) and GetKeyDown(name)).</summary>
        public static void PressKey(KeyCode key) { throw new NotImplementedException(); }
        public static void PressKey(string name) { throw new NotImplementedException(); }
    }
}
