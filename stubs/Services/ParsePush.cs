// Stands in for the Parse push SDK (Parse.ParsePush): a run delivers a push payload with ParsePush.Deliver.
using System;
using UnityEngine;

namespace Parse
{
	public class ParsePushNotificationEventArgs : EventArgs
	{
		public string StringPayload { get; private set; }

		public ParsePushNotificationEventArgs(string payload)
		{
			StringPayload = payload;
		}
	}

	public static class ParsePush
	{
		public static event EventHandler<ParsePushNotificationEventArgs> ParsePushNotificationReceived;

		static ParsePush()
		{
			Host.Resetting += () => ParsePushNotificationReceived = null;
		}

		/// <summary>Host side: a push notification with this payload arrives.</summary>
		public static void Deliver(string payload)
		{
			Debug.Log("ParsePush: notification received");
			EventHandler<ParsePushNotificationEventArgs> handler = ParsePushNotificationReceived;
			if (handler != null)
				handler(null, new ParsePushNotificationEventArgs(payload));
		}
	}
}
