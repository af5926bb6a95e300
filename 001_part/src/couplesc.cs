using UnityEngine;

public class couplesc : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Restarts the animation from a random frame every 4 s, first after 4 s.
		InvokeRepeating("ddd",4,4);
	}
	
	void ddd()
	{
		GetComponent<OTAnimatingSprite>()._startAtRandomFrame = true;
		GetComponent<OTAnimatingSprite>().Play();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
