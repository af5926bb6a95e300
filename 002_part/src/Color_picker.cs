/*
 * Handles the colour and track menu. Start collects the car's paintable parts by tag, and each
 * colour button repaints all of them and saves a numeric colour code that Instance.Start later
 * reads back. Each track button stores a Start_game number, destroys the object named bg_sound,
 * and loads scene 6. The back button marks the Color_picker key and loads scene 5.
 */
using System;
using UnityEngine;
using Boo.Lang;
using UnityScript.Lang;

[Serializable]
public class Color_picker : MonoBehaviour
{
	public Material Ori_material;

	public GameObject CAR;

	public GameObject[] car;

	public UnityScript.Lang.Array cars;

	public Color_picker()
	{
		cars = new UnityScript.Lang.Array();
	}

	public virtual void Start()
	{
		// Collected once, so parts tagged Car_Color after Start are not repainted by the Select
		// methods.
		car = GameObject.FindGameObjectsWithTag("Car_Color");
	}

	public virtual void highway_track()
	{
		// Start_game_splash.Start reads this key and, for any value other than 0 or 1, loads the
		// scene with that index, here 4.
		PlayerPrefs.SetInt("Start_game", 4);
		// The object is looked up by name before the scene change and removed, so its audio does
		// not continue into the next scene.
		UnityEngine.Object.Destroy(GameObject.Find("bg_sound"));
		Application.LoadLevel(6);
	}

	public virtual void night_track()
	{
		PlayerPrefs.SetInt("Start_game", 7);
		UnityEngine.Object.Destroy(GameObject.Find("bg_sound"));
		Application.LoadLevel(6);
	}

	public virtual void mountains_track()
	{
		PlayerPrefs.SetInt("Start_game", 8);
		UnityEngine.Object.Destroy(GameObject.Find("bg_sound"));
		Application.LoadLevel(6);
	}

	public virtual void towers_track()
	{
		PlayerPrefs.SetInt("Start_game", 3);
		UnityEngine.Object.Destroy(GameObject.Find("bg_sound"));
		Application.LoadLevel(6);
	}

	public virtual void Back_to_main_menu()
	{
		// Select_Brand.CustomizeCar writes 0 to this key before loading the same scene 5, so the
		// key tells that scene which way it was entered.
		PlayerPrefs.SetInt("Color_picker", 1);
		UnityEngine.Object.Destroy(GameObject.Find("bg_sound"));
		Application.LoadLevel(5);
	}

	public virtual void SelectRed()
	{
		foreach (GameObject part in car)
		{
			part.GetComponent<Renderer>().material.color = Color.red;
			// The code is saved inside the loop, so when no parts were found nothing is stored.
			// Codes 1 to 9 match the branches in Instance.Start.
			PlayerPrefs.SetInt("Car_color", 1);
		}
	}

	public virtual void SelectGreen()
	{
		foreach (GameObject part in car)
		{
			part.GetComponent<Renderer>().material.color = Color.green;
			PlayerPrefs.SetInt("Car_color", 2);
		}
	}

	public virtual void SelectBlue()
	{
		foreach (GameObject part in car)
		{
			part.GetComponent<Renderer>().material.color = Color.blue;
			PlayerPrefs.SetInt("Car_color", 3);
		}
	}

	public virtual void SelectBlack()
	{
		foreach (GameObject part in car)
		{
			part.GetComponent<Renderer>().material.color = Color.black;
			PlayerPrefs.SetInt("Car_color", 4);
		}
	}

	public virtual void Selectgray()
	{
		foreach (GameObject part in car)
		{
			part.GetComponent<Renderer>().material.color = Color.gray;
			PlayerPrefs.SetInt("Car_color", 5);
		}
	}

	public virtual void Selectcyan()
	{
		foreach (GameObject part in car)
		{
			part.GetComponent<Renderer>().material.color = Color.cyan;
			PlayerPrefs.SetInt("Car_color", 6);
		}
	}

	public virtual void Selectmagenta()
	{
		foreach (GameObject part in car)
		{
			part.GetComponent<Renderer>().material.color = Color.magenta;
			PlayerPrefs.SetInt("Car_color", 7);
		}
	}

	public virtual void Selectwhite()
	{
		foreach (GameObject part in car)
		{
			part.GetComponent<Renderer>().material.color = Color.white;
			PlayerPrefs.SetInt("Car_color", 8);
		}
	}

	public virtual void Selectyellow()
	{
		foreach (GameObject part in car)
		{
			part.GetComponent<Renderer>().material.color = Color.yellow;
			PlayerPrefs.SetInt("Car_color", 9);
		}
	}

	public virtual void Main()
	{
	}
}
