/*
 * Start switches to the quality level named "iPad2" when one exists and sets the "bought"
 * preference to 0.
 */
using UnityEngine;

public class qualitySET : MonoBehaviour {

	// Use this for initialization
	void Start () {

		string preset = "iPad2";
		string[] names = QualitySettings.names;
		
		for(int i = 0; i < names.Length; i++)
		{
			if(names[i] == preset)
				QualitySettings.SetQualityLevel(i, true);
		}

			PlayerPrefs.SetInt("bought",0);
	}
}
