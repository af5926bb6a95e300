// Stand-in for the Unity engine: MonoBehaviour with Invoke and coroutines (scaled time), and the yield instructions.
using System;
using System.Collections;
using System.Collections.Generic;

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

	/// <summary>A running coroutine: a stack of routines (a yielded IEnumerator runs nested) and what it waits for.</summary>
	public sealed class Coroutine
	{
		internal readonly MonoBehaviour owner;
		readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal Func<bool> ready = () => true;
		internal bool done;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine) { this.owner = owner; stack.Push(routine); }

		internal void Step()
		{
			while (!done)
			{
				IEnumerator top = stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e) { Engine.Report(owner.GetType().Name + " coroutine", e); done = true; break; }
				if (!more)
				{
					stack.Pop();
					done = stack.Count == 0;
					continue;
				}
				object y = top.Current;
				if (y is IEnumerator) { stack.Push((IEnumerator)y); continue; }
				ready = Wait(y);
				return;
			}
			Engine.coroutines.Remove(this);
		}

		static Func<bool> Wait(object y)
		{
			WaitForSeconds w = y as WaitForSeconds;
			if (w != null) { double until = Time.now + w.seconds; return () => Time.now + 1e-5 >= until; }
			WWW www = y as WWW;
			if (www != null) return () => www.isDone;
			Coroutine c = y as Coroutine;
			if (c != null) return () => c.done;
			AsyncOperation op = y as AsyncOperation;
			if (op != null) return () => op.isDone;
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
