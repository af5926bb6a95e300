// Stand-in for the Unity engine: MonoBehaviour with Invoke and coroutines (scaled time), and the yield instructions.
using System;
using System.Collections;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		/// <summary>Calls the named method (any access level) after time scaled seconds.</summary>
		public void Invoke(string methodName, float time) { InvokeRepeating(methodName, time, 0); }
		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Engine.invokes.Add(new Invocation { target = this, method = methodName, due = Time.now + time, repeat = repeatRate });
		}
		public void CancelInvoke() { Engine.invokes.RemoveAll(i => i.target == this); }
		public void CancelInvoke(string methodName) { Engine.invokes.RemoveAll(i => i.target == this && i.method == methodName); }

		/// <summary>Runs the routine to its first yield now, then resumes it each frame after Update when its wait is over.</summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine c = new Coroutine(this, routine);
			Engine.coroutines.Add(c);
			c.Step();
			return c;
		}

		public static void print(object message) { Debug.Log(message); }
	}

	internal sealed class Invocation
	{
		internal MonoBehaviour target;
		internal string method;
		internal double due;
		internal float repeat;
	}

	/// <summary>A running coroutine and what it waits for (WaitForSeconds, a WWW, else the next frame).</summary>
	public sealed class Coroutine
	{
		internal readonly MonoBehaviour owner;
		readonly IEnumerator routine;
		internal Func<bool> ready = () => true;
		internal bool done;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine) { this.owner = owner; this.routine = routine; }

		internal void Step()
		{
			try { done = !routine.MoveNext(); }
			catch (Exception e) { Engine.Report(owner.GetType().Name + " coroutine", e); done = true; }
			if (done) Engine.coroutines.Remove(this);
			else ready = Wait(routine.Current);
		}

		static Func<bool> Wait(object y)
		{
			WaitForSeconds w = y as WaitForSeconds;
			if (w != null) { double until = Time.now + w.seconds; return () => Time.now + 1e-5 >= until; }
			WWW www = y as WWW;
			if (www != null) return () => www.isDone;
			int frame = Time.frameCount;
			return () => Time.frameCount > frame;
		}
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	/// <summary>A level loading in the background: done at the end of the frame that asked for it.</summary>
	public class AsyncOperation
	{
		public bool isDone { get; internal set; }
	}
}
