// Replacement for the Orthello 2D framework (only what the scripts call), written from its callers: tweens and their easing curves.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>An easing curve: progress 0..1 in time to progress 0..1 in value (Back and Elastic overshoot).</summary>
public class OTEase
{
	readonly Func<float, float> curve;
	internal OTEase(Func<float, float> curve) { this.curve = curve; }
	internal float Ease(float t) { return t >= 1 ? 1 : curve(t); }
}

/// <summary>The easing curves, from their standard definitions (Strong is the quintic curve).</summary>
public class OTEasing
{
	const float S = 1.70158f;
	static float Pow(float b, float e) { return (float)Math.Pow(b, e); }
	static float Sin(double r) { return (float)Math.Sin(r); }

	public static readonly OTEase Linear = new OTEase(t => t);
	public static readonly OTEase StrongIn = new OTEase(t => Pow(t, 5));
	public static readonly OTEase StrongOut = new OTEase(t => 1 - Pow(1 - t, 5));
	public static readonly OTEase StrongInOut = new OTEase(t => t < 0.5f ? 16 * Pow(t, 5) : 1 - Pow(2 - 2 * t, 5) / 2);
	public static readonly OTEase BackIn = new OTEase(t => t * t * ((S + 1) * t - S));
	public static readonly OTEase BackOut = new OTEase(t => { float u = t - 1; return u * u * ((S + 1) * u + S) + 1; });
	public static readonly OTEase BounceOut = new OTEase(Bounce);
	public static readonly OTEase ElasticOut = new OTEase(t => t <= 0 ? 0 : Pow(2, -10 * t) * Sin((10 * t - 0.75) * 2 * Math.PI / 3) + 1);
	public static readonly OTEase SineOut = new OTEase(t => Sin(t * Math.PI / 2));
	public static readonly OTEase CubicIn = new OTEase(t => t * t * t);

	static float Bounce(float t)
	{
		const float n = 7.5625f, d = 2.75f;
		if (t < 1 / d) return n * t * t;
		if (t < 2 / d) { t -= 1.5f / d; return n * t * t + 0.75f; }
		if (t < 2.5f / d) { t -= 2.25f / d; return n * t * t + 0.9375f; }
		t -= 2.625f / d;
		return n * t * t + 0.984375f;
	}
}

/// <summary>Tweens members of any object (field or property, any access level, found by name): float, int, Vector2, Vector3, Color,
/// from their values when Tween is called to the targets, over the duration on the easing curve; a number target may be an int
/// aimed at a float member. It advances each frame (OT's step after Update); a destroyed owner ends it without onTweenFinish.</summary>
public class OTTween
{
	public delegate void TweenDelegate(OTTween tween);
	internal static readonly List<OTTween> running = new List<OTTween>();

	sealed class Track { internal MemberInfo member; internal Type type; internal object from, to; }

	readonly object owner;
	readonly float duration;
	readonly OTEase easing;
	readonly List<Track> tracks = new List<Track>();
	float elapsed;

	public TweenDelegate onTweenFinish;
	public bool isRunning { get; private set; }

	public OTTween(object owner, float duration, OTEase easing)
	{
		OT.Hook();
		this.owner = owner;
		this.duration = duration;
		this.easing = easing ?? OTEasing.Linear;
		isRunning = true;
		running.Add(this);
	}

	public OTTween Tween(string var, object toValue)
	{
		MemberInfo m = null;
		for (Type t = owner.GetType(); t != null && m == null; t = t.BaseType)
		{
			const BindingFlags f = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
			m = (MemberInfo)t.GetProperty(var, f) ?? t.GetField(var, f);
		}
		if (m == null) throw new ArgumentException("OTTween: " + owner.GetType().Name + " has no member " + var);
		Track tr = new Track { member = m, type = m is PropertyInfo ? ((PropertyInfo)m).PropertyType : ((FieldInfo)m).FieldType };
		tr.from = Get(m);
		tr.to = toValue;
		if (tr.type == typeof(float) || tr.type == typeof(int))
		{
			tr.from = Convert.ToSingle(tr.from);
			tr.to = Convert.ToSingle(toValue);
		}
		else if (!(toValue is Vector2 || toValue is Vector3 || toValue is Color) || !tr.type.IsInstanceOfType(toValue))
			throw new ArgumentException("OTTween: " + var + " is a " + tr.type.Name + ", not a " + (toValue == null ? "null" : toValue.GetType().Name));
		tracks.Add(tr);
		return this;
	}

	/// <summary>Ends the tween where it is, without onTweenFinish.</summary>
	public void Stop()
	{
		isRunning = false;
		running.Remove(this);
	}

	internal static void Advance(float dt)
	{
		foreach (OTTween tw in running.ToArray()) if (tw.isRunning) tw.Step(dt);
	}

	void Step(float dt)
	{
		UnityEngine.Object uo = owner as UnityEngine.Object;
		if (!ReferenceEquals(uo, null) && !uo) { Stop(); return; }
		elapsed += dt;
		float p = duration > 0 ? Mathf.Clamp01(elapsed / duration) : 1;
		float k = easing.Ease(p);
		foreach (Track tr in tracks)
		{
			object v = Mix(tr.from, tr.to, k);
			if (tr.type == typeof(int)) v = Mathf.RoundToInt((float)v);
			PropertyInfo pi = tr.member as PropertyInfo;
			if (pi != null) pi.SetValue(owner, v); else ((FieldInfo)tr.member).SetValue(owner, v);
		}
		if (p < 1) return;
		Stop();
		OT.Call(onTweenFinish, this);
	}

	object Get(MemberInfo m)
	{
		PropertyInfo pi = m as PropertyInfo;
		return pi != null ? pi.GetValue(owner) : ((FieldInfo)m).GetValue(owner);
	}

	// a + (b - a) * k, unclamped (the Back and Elastic curves overshoot).
	static object Mix(object a, object b, float k)
	{
		if (a is float) return (float)a + ((float)b - (float)a) * k;
		if (a is Vector2) return (Vector2)a + ((Vector2)b - (Vector2)a) * k;
		if (a is Vector3) return (Vector3)a + ((Vector3)b - (Vector3)a) * k;
		Color x = (Color)a, y = (Color)b;
		return new Color(x.r + (y.r - x.r) * k, x.g + (y.g - x.g) * k, x.b + (y.b - x.b) * k, x.a + (y.a - x.a) * k);
	}
}
