// Stand-in for the Unity engine: WWW (real HTTP through HttpClient) and what the device or OS does (movies, Social UI, the Android bridge), logged.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	/// <summary>An HTTP GET (or POST of a form) started at once as a task; isDone when it ended. HttpClient honours HTTP_PROXY; no request leaves this machine.</summary>
	public sealed class WWW
	{
		readonly Task task;
		string body, failure;

		public WWW(string url) : this(url, null) { }
		public WWW(string url, WWWForm form)
		{
			Host.Write("WWW: " + (form == null ? "GET " : "POST ") + url);
			task = Fetch(url, form);
		}

		async Task Fetch(string url, WWWForm form)
		{
			try
			{
				// Loopback only: straight to a server on this machine, or through a proxy on it (HTTP_PROXY).
				Uri u = new Uri(url);
				if (!(HttpClient.DefaultProxy.GetProxy(u) ?? u).IsLoopback) { failure = "Cannot connect: only this machine is reachable (set HTTP_PROXY to a local server)"; body = ""; return; }
				// A client of its own: a client takes HttpClient.DefaultProxy at its first request, and the check above reads it now.
				using HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };
				HttpResponseMessage r = form == null ? await client.GetAsync(url) : await client.PostAsync(url, new FormUrlEncodedContent(form.fields));
				body = await r.Content.ReadAsStringAsync();
				if (!r.IsSuccessStatusCode) failure = (int)r.StatusCode + " " + r.ReasonPhrase;
			}
			catch (Exception e) { failure = e.Message; body = ""; }
		}

		public bool isDone { get { return task.IsCompleted; } }
		/// <summary>The failure (null on success); null while not done.</summary>
		public string error { get { return isDone ? failure : null; } }
		/// <summary>The response body ("" while not done).</summary>
		public string text { get { return isDone ? body ?? "" : ""; } }
	}

	public sealed class WWWForm
	{
		internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
		public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value)); }
	}

	public enum FullScreenMovieControlMode { CancelOnInput = 2 }
	public enum FullScreenMovieScalingMode { AspectFit = 1, Fill = 3 }

	public sealed class Handheld
	{
		public static bool PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode)
		{
			return PlayFullScreenMovie(path, bgColor, controlMode, FullScreenMovieScalingMode.AspectFit);
		}
		public static bool PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode, FullScreenMovieScalingMode scalingMode)
		{
			Host.Write("Handheld.PlayFullScreenMovie(" + path + ", " + controlMode + ", " + scalingMode + ")");
			return true;
		}
	}

	public static class Social
	{
		public static void ShowLeaderboardUI() { Host.Write("Social.ShowLeaderboardUI()"); }
		public static void ShowAchievementsUI() { Host.Write("Social.ShowAchievementsUI()"); }
	}

	/// <summary>A Java object on the device: calls are logged with the class, method and arguments.</summary>
	public class AndroidJavaObject : IDisposable
	{
		protected readonly string className;
		public AndroidJavaObject(string className, params object[] args) { this.className = className; }

		public void Dispose() { }

		protected void Log(string kind, string method, object[] args)
		{
			Host.Write("Android: " + className + "." + method + "(" + string.Join(", ", (args ?? new object[0]).Select(a => a == null ? "null" : a.ToString())) + ") [" + kind + "]");
		}
		public override string ToString() { return className; }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
		public void CallStatic(string methodName, params object[] args) { Log("CallStatic", methodName, args); }
		/// <summary>A new AndroidJavaObject for object types ("class.field"), the default otherwise.</summary>
		public FieldType GetStatic<FieldType>(string fieldName)
		{
			Log("GetStatic", fieldName, null);
			if (typeof(AndroidJavaObject).IsAssignableFrom(typeof(FieldType)))
				return (FieldType)(object)new AndroidJavaObject(className + "." + fieldName);
			return default(FieldType);
		}
	}
}
