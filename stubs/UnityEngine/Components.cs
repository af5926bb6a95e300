// Stand-in for the Unity engine: built-in components (camera, audio, rendering, GUI, UI) keeping plain state; devices log what they do.
namespace UnityEngine
{
	public sealed class Camera : Behaviour
	{
		/// <summary>The first enabled camera on an active object tagged "MainCamera".</summary>
		public static Camera main
		{
			get
			{
				foreach (GameObject g in GameObject.FindGameObjectsWithTag("MainCamera"))
				{
					Camera c = g.GetComponent<Camera>();
					if (c != null && c.enabled) return c;
				}
				return null;
			}
		}
		public float orthographicSize { get; set; } = 5;
		public Color backgroundColor { get; set; } = new Color(0.19f, 0.3f, 0.47f, 0);
	}

	public sealed class AudioClip : Object { }

	/// <summary>A sound source: playing is logged; once played, isPlaying stays true.</summary>
	public sealed class AudioSource : Behaviour
	{
		public float volume { get; set; } = 1;
		public float pitch { get; set; } = 1;
		public float pan { get; set; }
		public AudioClip clip { get; set; }
		public bool loop { get; set; }
		public int priority { get; set; } = 128;
		public bool playOnAwake { get; set; } = true;
		public bool isPlaying { get; private set; }

		void Awake() { if (playOnAwake && clip != null) Play(); }

		public void Play()
		{
			isPlaying = true;
			Host.Write("Audio: play " + (clip == null ? "(no clip)" : clip.name) + " on " + name + (loop ? " (loop)" : "") + " volume " + volume);
		}
		public void PlayOneShot(AudioClip clip)
		{
			Host.Write("Audio: play one shot " + (clip == null ? "(no clip)" : clip.name) + " on " + name + " volume " + volume);
		}
	}

	public class Renderer : Component
	{
		Material shared;
		public bool enabled { get; set; } = true;
		/// <summary>Plain state: true unless the host says otherwise.</summary>
		public bool isVisible { get; set; } = true;
		/// <summary>This renderer's own material (a clone keeps a copy).</summary>
		public Material material { get { return shared ?? (shared = new Material()); } }
		internal override void Cloned(Component original)
		{
			if (shared != null) shared = new Material { color = shared.color, name = shared.name };
		}
	}

	public class Material : Object
	{
		public Color color { get; set; } = Color.white;
	}

	public sealed class Shader : Object { }
	public class Texture : Object { }
	public sealed class Texture2D : Texture { }

	public enum TextAnchor { UpperRight = 2 }

	public sealed class GUIText : Behaviour
	{
		public string text { get; set; } = "";
		public TextAnchor anchor { get; set; }
		public Vector2 pixelOffset { get; set; }
		public int fontSize { get; set; }
	}

	public sealed class GUITexture : Behaviour
	{
		public Rect pixelInset { get; set; }
		/// <summary>Whether a screen point is on the texture: pixelInset, moved by the transform's position (a fraction of the screen).</summary>
		public bool HitTest(Vector3 screenPosition)
		{
			Rect r = pixelInset;
			return new Rect(transform.position.x * Screen.width + r.x, transform.position.y * Screen.height + r.y, r.width, r.height).Contains(screenPosition);
		}
	}

	/// <summary>Animation: Play logs the clip name.</summary>
	public sealed class Animation : Behaviour
	{
		public bool Play(string animation)
		{
			Host.Write("Animation: play " + animation + " on " + name);
			return true;
		}
	}

	public sealed class Canvas : Behaviour { }
}

namespace UnityEngine.UI
{
	public class Text : UnityEngine.Behaviour
	{
		public string text { get; set; } = "";
	}
}

// `using UnityEngine.EventSystems;` needs the namespace to exist in this assembly; no EventSystems type is used.
namespace UnityEngine.EventSystems
{
	public class EventSystem : UnityEngine.Behaviour { }
}
