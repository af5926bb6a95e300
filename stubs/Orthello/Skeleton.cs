// SKELETON (to be replaced): Orthello
// Stand-in skeleton for the subset of the Orthello 2D framework used by the probed scripts (global namespace).
using UnityEngine;

public class OT
{
    public static OTView view;
}

public class OTView
{
    public float zoom { get; set; }
    public Vector2 position { get; set; }
    public GameObject movementTarget { get; set; }
    public bool alwaysPixelPerfect { get; set; }
    public Vector2 pixelPerfectResolution { get; set; }
    public Rect worldBounds { get; set; }
    public void Update() { throw new System.NotImplementedException(); }
}

public class OTObject : MonoBehaviour
{
    public delegate void ObjectDelegate(OTObject owner);
    public enum Pivot { BottomRight = 5, BottomLeft = 7 }

    public Vector2 position { get; set; }
    public Vector2 size { get; set; }
    public int depth { get; set; }
    public bool visible { get; set; }
    public bool draggable { get; set; }
    public Pivot pivot { get; set; }

    public ObjectDelegate onInput;
    public ObjectDelegate onExit;
    public ObjectDelegate onMouseExitOT;
    public ObjectDelegate onDragEnd;
}

public class OTSprite : OTObject
{
    public Texture image { get; set; }
    public Texture texture { get; set; }
    public float alpha { get; set; }
    public Color tintColor { get; set; }
    public Color _tintColor;
    public OTContainer spriteContainer { get; set; }
}

public class OTAnimatingSprite : OTSprite
{
    public OTAnimation animation { get; set; }
    public bool looping { get; set; }
    public bool _startAtRandomFrame;
    public ObjectDelegate onAnimationFinish;
    public void Play() { throw new System.NotImplementedException(); }
    public void Stop() { throw new System.NotImplementedException(); }
}

public class OTTextSprite : OTSprite
{
    public string text { get; set; }
}

public class OTAnimation : MonoBehaviour { }
public class OTContainer : MonoBehaviour { }

public class OTSound
{
    public OTSound(string name) { throw new System.NotImplementedException(); }
    public OTSound Idle() { throw new System.NotImplementedException(); }
    public OTSound Volume(float val) { throw new System.NotImplementedException(); }
    public OTSound PlayClone() { throw new System.NotImplementedException(); }
}

public class OTEase { }

public class OTEasing
{
    public static OTEase Linear;
    public static OTEase ElasticOut;
    public static OTEase BounceOut;
    public static OTEase StrongIn;
    public static OTEase StrongOut;
    public static OTEase StrongInOut;
    public static OTEase BackIn;
    public static OTEase BackOut;
    public static OTEase SineOut;
    public static OTEase CubicIn;
}

public class OTTween
{
    public delegate void TweenDelegate(OTTween tween);
    public OTTween(object owner, float duration, OTEase easing) { throw new System.NotImplementedException(); }
    public OTTween Tween(string var, object toValue) { throw new System.NotImplementedException(); }
    public bool isRunning;
    public void Stop() { throw new System.NotImplementedException(); }
    public TweenDelegate onTweenFinish;
}
