using UnityEngine;

public class main : MonoBehaviour 
{
	string FLURRY_API = "YOUR_FLURRY_API_KEY";
	// Use this for initialization
	void Start () 
	{
		//Start the flurry session
		FlurryAgent.Instance.onStartSession(FLURRY_API);
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
	void OnDestroy()
	{
		// Closes the Flurry session opened in Start when this object is destroyed.
		FlurryAgent.Instance.onEndSession();
	}
}
