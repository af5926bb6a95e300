/*
 * Routes launch by the Start_game number in PlayerPrefs: 0 loads scene 2, 1 loads scene 1, and any
 * other value loads the scene with that index.
 */
using System;
using UnityEngine;
using Boo.Lang;
using UnityScript.Lang;

[Serializable]
public class Start_game_splash : MonoBehaviour
{
	public int level_to_be_loaded;

	public Start_game_splash()
	{
	}

	public virtual void Start()
	{
		level_to_be_loaded = PlayerPrefs.GetInt("Start_game");
		// A missing key reads as 0, so a first launch goes to scene 2. A value of 4 stored by
		// Color_picker loads scene 4.
		if (level_to_be_loaded == 0)
		{
			Application.LoadLevel(2);
		}
		else if (level_to_be_loaded == 1)
		{
			Application.LoadLevel(1);
		}
		else
		{
			Application.LoadLevel(PlayerPrefs.GetInt("Start_game"));
		}
	}

	public virtual void Update()
	{
	}

	public virtual void Main()
	{
	}
}
