/*
 * Spawns the selected car for play and applies the saved paint. The car is picked by the
 * BrandSelected index from a seven-name resource list and placed at node1. Every object tagged
 * Car_Color is then tinted according to the Car_color code that Color_picker saved.
 */
using System;
using UnityEngine;
using Boo.Lang;
using UnityScript.Lang;

[Serializable]
public class Instance : MonoBehaviour
{
	public Transform node1;

	public UnityScript.Lang.Array cars;

	public GameObject[] car;

	public Instance()
	{
		cars = new UnityScript.Lang.Array();
	}

	public virtual void Start()
	{
		cars.push("aston_martin");
		cars.push("BMW_X6");
		cars.push("Camaro");
		cars.push("Ford_Pickup_F250");
		cars.push("mustang_gt500");
		cars.push("thunder_bird");
		cars.push("aston_martin_ventage");
		// Uses the same 0 to 6 order as Select_Brand, but without the _select suffix, so this
		// loads the driving versions of the cars.
		object obj = cars[PlayerPrefs.GetInt("BrandSelected")];
		if (!(obj is string))
		{
			obj = (string)Boo.Lang.Runtime.RuntimeServices.Coerce(obj, typeof(string));
		}
		UnityEngine.Object.Instantiate(Resources.Load((string)obj), node1.transform.position, node1.transform.rotation);
		// The search runs after Instantiate, so the freshly spawned car's tagged parts are
		// included along with any other Car_Color objects in the scene.
		car = GameObject.FindGameObjectsWithTag("Car_Color");
		// Codes 1 to 9 match Color_picker's Select methods. If the key is missing it reads as 0,
		// which, like any other unmatched value, leaves the materials as they are.
		int color = PlayerPrefs.GetInt("Car_color");
		if (color == 1)
		{
			foreach (GameObject part in car)
			{
				part.GetComponent<Renderer>().material.color = Color.red;
			}
		}
		else if (color == 2)
		{
			foreach (GameObject part in car)
			{
				part.GetComponent<Renderer>().material.color = Color.green;
			}
		}
		else if (color == 3)
		{
			foreach (GameObject part in car)
			{
				part.GetComponent<Renderer>().material.color = Color.blue;
			}
		}
		else if (color == 4)
		{
			foreach (GameObject part in car)
			{
				part.GetComponent<Renderer>().material.color = Color.black;
			}
		}
		else if (color == 5)
		{
			foreach (GameObject part in car)
			{
				part.GetComponent<Renderer>().material.color = Color.gray;
			}
		}
		else if (color == 6)
		{
			foreach (GameObject part in car)
			{
				part.GetComponent<Renderer>().material.color = Color.cyan;
			}
		}
		else if (color == 7)
		{
			foreach (GameObject part in car)
			{
				part.GetComponent<Renderer>().material.color = Color.magenta;
			}
		}
		else if (color == 8)
		{
			foreach (GameObject part in car)
			{
				part.GetComponent<Renderer>().material.color = Color.white;
			}
		}
		else if (color == 9)
		{
			foreach (GameObject part in car)
			{
				part.GetComponent<Renderer>().material.color = Color.yellow;
			}
		}
		else
		{
		}
	}

	public virtual void Main()
	{
	}
}
