// Replacement for the Orthello 2D framework (only what the scripts call), written from its callers: objects, sprites, animations.
using UnityEngine;

/// <summary>An Orthello object: a 2D face of its transform (position = x,y; size = scale x,y; depth = local z; rotation about z)
/// that takes pointer input (OT runs Pointer once a frame).</summary>
public class OTObject : MonoBehaviour
{
	public delegate void ObjectDelegate(OTObject owner);
	/// <summary>The point of the object that position names: its centre unless set.</summary>
	public enum Pivot { Center = 0, BottomRight = 5, BottomLeft = 7 }

	/// <summary>In a frame where the pointer is pressed or released over the object (the script reads which from Input).</summary>
	public ObjectDelegate onInput;
	/// <summary>Both: when the pointer leaves the object after having been over it.</summary>
	public ObjectDelegate onExit;
	public ObjectDelegate onMouseExitOT;
	/// <summary>When a press that began on the object ends (wherever the pointer is).</summary>
	public ObjectDelegate onDragEnd;

	/// <summary>A draggable object follows the pointer while a press that began on it lasts.</summary>
	public bool draggable { get; set; }
	public Pivot pivot { get; set; }
	bool shown = true, over, pressed;
	Vector2 grab;

	public OTObject() { OT.Hook(); }

	public Vector2 position
	{
		get { return transform.position; }
		set { transform.position = new Vector3(value.x, value.y, transform.position.z); }
	}
	public Vector2 size
	{
		get { return transform.localScale; }
		set { transform.localScale = new Vector3(value.x, value.y, transform.localScale.z); }
	}
	/// <summary>Degrees about z (tweened by name: "rotation").</summary>
	public float rotation
	{
		get { return transform.localEulerAngles.z; }
		set { Vector3 e = transform.localEulerAngles; transform.localEulerAngles = new Vector3(e.x, e.y, value); }
	}
	/// <summary>Drawing order: lower is nearer (the local z).</summary>
	public int depth
	{
		get { return Mathf.RoundToInt(transform.localPosition.z); }
		set { Vector3 p = transform.localPosition; transform.localPosition = new Vector3(p.x, p.y, value); }
	}
	/// <summary>Shown or hidden (its renderer, if any, follows); a hidden object still takes input, as buttonScript's mute toggle needs.</summary>
	public bool visible
	{
		get { return shown; }
		set { shown = value; if (renderer) renderer.enabled = value; }
	}

	// The world rectangle: position and size (with the parents' scale), placed by the pivot; rotation is not taken into account.
	bool Contains(Vector2 p)
	{
		Vector3 s = transform.lossyScale;
		float w = Mathf.Abs(s.x), h = Mathf.Abs(s.y);
		Vector2 c = position;
		if (pivot == Pivot.BottomLeft) c = c + new Vector2(w / 2, h / 2);
		else if (pivot == Pivot.BottomRight) c = c + new Vector2(-w / 2, h / 2);
		return Mathf.Abs(p.x - c.x) <= w / 2 && Mathf.Abs(p.y - c.y) <= h / 2;
	}

	internal virtual void Step(float dt) { }

	/// <summary>The pointer this frame, in world units: held, and whether it was pressed or released in this frame.</summary>
	internal void Pointer(Vector2 p, bool held, bool down, bool up)
	{
		if (pressed && held && draggable) position = p - grab;
		bool inside = Contains(p);
		if (down && inside) { pressed = true; grab = p - position; }
		if ((down || up) && inside) OT.Call(onInput, this);
		if (over && !inside) { OT.Call(onExit, this); OT.Call(onMouseExitOT, this); }
		over = inside;
		if (up && pressed) { pressed = false; OT.Call(onDragEnd, this); }
	}
}

public class OTSprite : OTObject
{
	public Color _tintColor = Color.white;
	public Texture image { get; set; }
	/// <summary>The same as image.</summary>
	public Texture texture { get { return image; } set { image = value; } }
	public float alpha { get; set; } = 1;
	public Color tintColor { get { return _tintColor; } set { _tintColor = value; } }
	/// <summary>The sprite sheet or font the sprite draws from (kept only).</summary>
	public OTContainer spriteContainer { get; set; }
}

public class OTTextSprite : OTSprite
{
	public string text { get; set; } = "";
}

/// <summary>A sprite that plays an OTAnimation: Play runs it for the animation's duration; looping restarts it, otherwise it stops
/// and calls onAnimationFinish.</summary>
public class OTAnimatingSprite : OTSprite
{
	OTAnimation anim;
	float time;
	bool playing;

	public bool looping { get; set; } = true;
	/// <summary>Play starts at a random point of the animation.</summary>
	public bool _startAtRandomFrame;
	public ObjectDelegate onAnimationFinish;

	/// <summary>Swapping the animation starts the new one from its beginning (still playing if it was).</summary>
	public OTAnimation animation { get { return anim; } set { anim = value; time = 0; } }

	public void Play()
	{
		playing = anim;
		time = playing && _startAtRandomFrame ? Random.Range(0f, anim.duration) : 0;
	}
	public void Stop() { playing = false; }

	internal override void Step(float dt)
	{
		if (!playing) return;
		if (!anim) { playing = false; return; }
		time += dt;
		if (time < anim.duration) return;
		if (looping) { time = anim.duration > 0 ? time % anim.duration : 0; return; }
		playing = false;
		OT.Call(onAnimationFinish, this);
	}
}

/// <summary>An animation (its frames are scene data): only its length counts here.</summary>
public class OTAnimation : MonoBehaviour
{
	/// <summary>Seconds one run takes.</summary>
	public float duration = 1f;
}

/// <summary>A sprite sheet or font (scene data).</summary>
public class OTContainer : MonoBehaviour { }
