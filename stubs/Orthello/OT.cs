// Replacement for the Orthello 2D framework (only what the scripts call), written from its callers: OT, its view, the frame step and OTSound.
using UnityEngine;

/// <summary>Orthello's entry point: the scene's view, and the once-a-frame step (Host.Tick) that runs tweens, animations, the view and sprite input.</summary>
public class OT
{
	static OTView current;
	static string currentScene;
	static bool hooked, wasHeld, wasTouch;
	static Vector2 lastScreen;

	/// <summary>The scene's view, made on first use; a new scene (or Host.Reset) starts with a new one.</summary>
	public static OTView view
	{
		get
		{
			Hook();
			if (current == null || currentScene != Application.loadedLevelName)
			{
				current = new OTView();
				currentScene = Application.loadedLevelName;
			}
			return current;
		}
	}

	internal static void Hook()
	{
		if (hooked) return;
		hooked = true;
		Host.Tick += Tick;
		Host.Resetting += () => { current = null; wasHeld = wasTouch = false; OTTween.running.Clear(); };
	}

	// Tweens and animations run on Time.deltaTime (scaled): while the game is paused (timeScale 0) they stand still.
	static void Tick()
	{
		float dt = Time.deltaTime;
		OTTween.Advance(dt);
		OTObject[] all = (OTObject[])Object.FindObjectsOfType(typeof(OTObject));
		foreach (OTObject o in all) if (o) o.Step(dt);
		OTView v = current != null && currentScene == Application.loadedLevelName ? current : null;
		if (v != null) v.Update();

		// The pointer: mouse button 0, or the first touch (a touch that just ended is released where it was last seen).
		bool touching = Input.touchCount > 0;
		bool held = touching || Input.GetMouseButton(0);
		Vector2 screen = touching ? Input.GetTouch(0).position : wasTouch ? lastScreen : (Vector2)Input.mousePosition;
		bool down = held && !wasHeld, up = !held && wasHeld;
		wasHeld = held; wasTouch = touching; lastScreen = screen;
		if (all.Length == 0) return;
		// Without a view made by a script, the default one maps the pointer (and the camera is left alone).
		Vector2 world = (v ?? new OTView()).ToWorld(screen);
		foreach (OTObject o in all) if (o) o.Pointer(world, held, down, up);
	}

	/// <summary>Calls a script's callback; an exception in it is logged, as Unity does, and the frame goes on.</summary>
	internal static void Call(System.Delegate d, object arg)
	{
		if (d == null) return;
		try { d.DynamicInvoke(arg); }
		catch (System.Reflection.TargetInvocationException e)
		{
			Debug.Log("Exception in " + d.Method.DeclaringType.Name + "." + d.Method.Name + ": " + e.InnerException.GetType().Name + ": " + e.InnerException.Message);
		}
	}
}

/// <summary>The 2D camera: position is the world point at the screen's centre; zoom 0 is normal, above 0 closer, below 0 farther.</summary>
public class OTView
{
	public float zoom { get; set; }
	public Vector2 position { get; set; }
	/// <summary>When set, the view follows this object's position each frame.</summary>
	public GameObject movementTarget { get; set; }
	public bool alwaysPixelPerfect { get; set; }
	public Vector2 pixelPerfectResolution { get; set; }
	/// <summary>When set, the view is kept so that what it shows stays inside these bounds.</summary>
	public Rect worldBounds { get; set; }

	// Screen pixels per world unit. Zoom z multiplies it by 1+z for z >= 0 and by 1/(1-z) for z < 0, so zoom -1 shows twice
	// the world (Manager_CS makes its world bounds 768*(1-zoom) high). Unless alwaysPixelPerfect, a pixelPerfectResolution
	// fits its height to the screen's; otherwise one unit is one pixel.
	float Scale
	{
		get
		{
			float z = zoom >= 0 ? 1 + zoom : 1 / (1 - zoom);
			float h = pixelPerfectResolution.y;
			return !alwaysPixelPerfect && h > 0 ? z * Screen.height / h : z;
		}
	}

	// Sprite input: world = position + (screen - screen centre) / Scale.
	internal Vector2 ToWorld(Vector2 screen)
	{
		return position + (screen - new Vector2(Screen.width / 2f, Screen.height / 2f)) / Scale;
	}

	/// <summary>Applies the view (also done each frame): follows movementTarget, keeps inside worldBounds, moves the main camera there.</summary>
	public void Update()
	{
		if (movementTarget) position = movementTarget.transform.position;
		Rect b = worldBounds;
		if (b.width > 0 && b.height > 0)
			position = new Vector2(Fit(position.x, b.xMin, b.xMax, Screen.width / 2f / Scale), Fit(position.y, b.yMin, b.yMax, Screen.height / 2f / Scale));
		Camera cam = Camera.main;
		if (cam) cam.transform.position = new Vector3(position.x, position.y, cam.transform.position.z);
	}

	// The centre that keeps [v - half, v + half] inside [min, max]; the middle when the bounds are narrower than the view.
	static float Fit(float v, float min, float max, float half)
	{
		return max - min <= 2 * half + 0.001f ? (min + max) / 2 : Mathf.Clamp(v, min + half, max - half);
	}
}

/// <summary>An Orthello sound; sound is a device here, so playing it writes a line to the log.</summary>
public class OTSound
{
	readonly string name;
	float volume = 1;

	public OTSound(string name) { this.name = name; }
	/// <summary>Holds the sound without playing (a new sound does not play here anyway).</summary>
	public OTSound Idle() { return this; }
	public OTSound Volume(float val) { volume = val; return this; }
	public OTSound PlayClone()
	{
		Debug.Log("OTSound: play " + name + " (volume " + volume + ")");
		return this;
	}
}
