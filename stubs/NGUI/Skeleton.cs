// SKELETON (to be replaced): NGUI
// Stand-in skeleton for the subset of NGUI used by the probed scripts (global namespace).
using UnityEngine;

public class UISprite : MonoBehaviour
{
    public Color color { get; set; }
    public string spriteName { get; set; }
    public void MakePixelPerfect() { throw new System.NotImplementedException(); }
}

public class UILabel : MonoBehaviour
{
    public string text { get; set; }
}

public class UIGrid : MonoBehaviour
{
    public bool repositionNow;
    public bool sorted;
}

public abstract class UITweener : MonoBehaviour
{
    public GameObject eventReceiver;
    public string callWhenFinished;
    public void Play(bool forward) { throw new System.NotImplementedException(); }
}

public class TweenScale : UITweener { }
public class TweenPosition : UITweener { }
