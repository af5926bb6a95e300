using UnityEngine;
using System;
using Parse;

public class RecievePushes: MonoBehaviour{


	static EventHandler<ParsePushNotificationEventArgs> _hack;
	
	
	private void Awake()
	{
		// Each Awake adds another handler to this static event; none is removed here.
		ParsePush.ParsePushNotificationReceived+= (sender, args) =>
		{
			AndroidJavaClass PluginClass = new AndroidJavaClass( "com.parse.ParseUnityHelper" );
			AndroidJavaClass UnityClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");	
			AndroidJavaObject jActivity = UnityClass.GetStatic<AndroidJavaObject>("currentActivity");	
			// Hands the raw payload and the current activity to Java.
			PluginClass.CallStatic("handleParsePushNotificationReceived", jActivity, args.StringPayload);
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
