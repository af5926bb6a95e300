using UnityEngine;
/// <summary>
/// Also runs in the editor, so the names are logged there too.
/// </summary>
[ExecuteInEditMode]

public class alienIns : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Lists the name of every animating sprite in the scene.
		OTAnimatingSprite [] sprites =  GameObject.FindObjectsOfType (typeof(OTAnimatingSprite))as OTAnimatingSprite [];
		foreach(OTAnimatingSprite sprite in sprites)
		{
			Debug.Log(sprite.transform.name);
		}
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	
}
