// Replacement for NGUI (only what the scripts call), written from its callers: the tween components.
using UnityEngine;

/// <summary>An NGUI tween: while enabled it runs from `from` to `to` over duration (an enabled tween plays forward from the
/// start, as NGUI's do on enable); at its end it disables itself and sends callWhenFinished to eventReceiver.</summary>
public abstract class UITweener : MonoBehaviour
{
	public float duration = 1f;
	public GameObject eventReceiver;
	public string callWhenFinished;
	float factor;
	bool forward = true;

	/// <summary>Runs the tween from where it is towards `to` (forward) or back towards `from`.</summary>
	public void Play(bool forward)
	{
		this.forward = forward;
		enabled = true;
	}

	void Update()
	{
		float step = duration > 0 ? Time.deltaTime / duration : 1;
		factor = Mathf.Clamp01(factor + (forward ? step : -step));
		Apply(factor);
		if (factor != (forward ? 1 : 0)) return;
		enabled = false;
		if (eventReceiver && !string.IsNullOrEmpty(callWhenFinished)) eventReceiver.SendMessage(callWhenFinished);
	}

	protected abstract void Apply(float f);
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one;
	public Vector3 to = Vector3.one;
	protected override void Apply(float f) { transform.localScale = from + (to - from) * f; }
}

public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;
	protected override void Apply(float f) { transform.localPosition = from + (to - from) * f; }
}
