// Stands in for the Flurry analytics plugin (FlurryAgent): sessions and events are written to the log.
using UnityEngine;

public class FlurryAgent
{
	static readonly FlurryAgent instance = new FlurryAgent();

	public static FlurryAgent Instance
	{
		get { return instance; }
	}

	public void onStartSession(string apiKey)
	{
		Debug.Log("FlurryAgent.onStartSession(" + apiKey + ")");
	}

	public void onEndSession()
	{
		Debug.Log("FlurryAgent.onEndSession()");
	}

	public void logEvent(string eventId)
	{
		Debug.Log("FlurryAgent.logEvent(" + eventId + ")");
	}
}
