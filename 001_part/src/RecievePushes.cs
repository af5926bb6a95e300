using UnityEngine;
using System;
using Parse;

public class RecievePushes: MonoBehaviour{


	static EventHandler<ParsePushNotificationEventArgs> handler;
	
	
	private void Awake()
	{
		// Each Awake replaces the handler an earlier one added, so a push is handed on once.
		ParsePush.ParsePushNotificationReceived-= handler;
		ParsePush.ParsePushNotificationReceived+= handler = (sender, args) =>
		{
			using (AndroidJavaClass PluginClass = new AndroidJavaClass( "com.parse.ParseUnityHelper" ))
			using (AndroidJavaClass UnityClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
			using (AndroidJavaObject jActivity = UnityClass.GetStatic<AndroidJavaObject>("currentActivity"))
			{
				// Hands the raw payload and the current activity to Java.
				PluginClass.CallStatic("handleParsePushNotificationReceived", jActivity, args.StringPayload);
			}
		};
	}

	


	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
}
