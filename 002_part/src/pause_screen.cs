/*
 * Resuming hides the pause canvas and raises enable_sound. Exiting writes three PlayerPrefs
 * integers and loads scene index 6.
 */
using UnityEngine;

[System.Serializable]
public class pause_screen : MonoBehaviour
{
	public Canvas Pause_menu;
	public bool enable_sound = false;

	public void Start ()
	{
	}

	public void Update ()
	{
	}

	public void OnResume ()
	{
		Pause_menu.enabled = false;
		enable_sound = true;
	}

	public void OnExit ()
	{
		PlayerPrefs.SetInt ("Start_game",1);
		PlayerPrefs.SetInt ("Slaloms",0);
		PlayerPrefs.SetInt ("Car_color",0);

		// Time scale is global and outlasts scene loads, so it is restored first.
		Time.timeScale = 1;	
		Application.LoadLevel (6);
	}

	public void Main ()
	{
	}
}
