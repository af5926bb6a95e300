using UnityEngine;

public class camFun : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		// Fixed orthographic size of 384 world units.
		camera.orthographicSize = 384;
	}
	
	// Update is called once per frame
	void Update () {
	}
	public void zoomOut(){
	}
}
