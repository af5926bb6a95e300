/*
 * On start, loads the scene whose build index is stored under Color_picker, or scene 2 when the
 * stored value is 0.
 */
using UnityEngine;

[System.Serializable]
public class color_picker_splash : MonoBehaviour
{
	public int level_to_be_loaded;
	
	public virtual void Start ()
	{
		
		
		
		level_to_be_loaded = PlayerPrefs.GetInt ("Color_picker");
		
		// An unset key reads as 0, so it also goes to scene 2.
		if (level_to_be_loaded == 0) {
			
			Application.LoadLevel (2);
			
		} else {
			Application.LoadLevel (PlayerPrefs.GetInt ("Color_picker"));
		}
		
		
		
	}
	
	
	
	
	public virtual void Update ()
	{
		
		
		
	}
}
