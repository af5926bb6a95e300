using UnityEngine;

/// <summary>
/// Empty script with no behaviour of its own.
/// </summary>
public class serv_test : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
