/*
 * Exit only sets a flag, and the next Update call turns it into Application.Quit. Cancel changes
 * nothing.
 */
using UnityEngine;

[System.Serializable]
public class exit_menu : MonoBehaviour
{
	public bool quit;

	public void Start ()
	{
	}

	public void Update ()
	{
		if (quit) {
			Application.Quit ();
		}
	}

	public void Exit ()
	{
		quit = true;
	}

	public void Cancel ()
	{
	}

	public void Main ()
	{
	}
}
