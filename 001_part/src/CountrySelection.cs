using UnityEngine;

public class CountrySelection : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void CountrySelected(GameObject sender) {
	}
}
