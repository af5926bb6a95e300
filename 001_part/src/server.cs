using UnityEngine;

/// <summary>
/// Empty script with no behaviour of its own.
/// </summary>
public class server : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
