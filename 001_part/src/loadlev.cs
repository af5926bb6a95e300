using UnityEngine;

/// <summary>
/// The loading scene ("emptyScene"): opens the scene that chooselev or pressPauser named in
/// "tolev".
/// </summary>
public class loadlev : MonoBehaviour {

	void Start () {
		Application.LoadLevel(PlayerPrefs.GetString("tolev"));
	}
}
