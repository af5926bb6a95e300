using System;
using UnityEngine;
using Boo.Lang;
using UnityScript.Lang;

/// <summary>
/// Spawns the car chosen by BrandSelected at node1 and repaints it from the saved Car_color.
/// </summary>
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
		// Push order defines the index BrandSelected refers to; it must match the order in
		// Select_Brand and Find_car.
		cars.push("aston_martin");
		cars.push("BMW_X6");
		cars.push("Camaro");
		cars.push("Ford_Pickup_F250");
		cars.push("mustang_gt500");
		cars.push("thunder_bird");
		cars.push("aston_martin_ventage");
		// An index outside 0 to 6 from a bad saved value has no matching entry.
		object obj = cars[PlayerPrefs.GetInt("BrandSelected")];
		if (!(obj is string))
		{
			obj = (string)Boo.Lang.Runtime.RuntimeServices.Coerce(obj, typeof(string));
		}
		// Resources.Load needs a prefab with this exact name under a Resources folder.
		UnityEngine.Object.Instantiate(Resources.Load((string)obj), node1.transform.position, node1.transform.rotation);
		// Searched after Instantiate so the new car's tagged parts are included.
		car = GameObject.FindGameObjectsWithTag("Car_Color");
		// A value of 0, meaning no colour chosen, or anything above 9 keeps the prefab's own
		// colour.
		int color = PlayerPrefs.GetInt("Car_color");
		if (color == 1)
		{
			GameObject[] array;
			GameObject[] gameObjects = (array = car);
			int num = 0;
			for (int length = array.Length; num < length; num++)
			{
				gameObjects[num].GetComponent<Renderer>().material.color = Color.red;
			}
		}
		else if (color == 2)
		{
			GameObject[] array2;
			GameObject[] gameObjects2 = (array2 = car);
			int num2 = 0;
			for (int length2 = array2.Length; num2 < length2; num2++)
			{
				gameObjects2[num2].GetComponent<Renderer>().material.color = Color.green;
			}
		}
		else if (color == 3)
		{
			GameObject[] array3;
			GameObject[] gameObjects3 = (array3 = car);
			int num3 = 0;
			for (int length3 = array3.Length; num3 < length3; num3++)
			{
				gameObjects3[num3].GetComponent<Renderer>().material.color = Color.blue;
			}
		}
		else if (color == 4)
		{
			GameObject[] array4;
			GameObject[] gameObjects4 = (array4 = car);
			int num4 = 0;
			for (int length4 = array4.Length; num4 < length4; num4++)
			{
				gameObjects4[num4].GetComponent<Renderer>().material.color = Color.black;
			}
		}
		else if (color == 5)
		{
			GameObject[] array5;
			GameObject[] gameObjects5 = (array5 = car);
			int num5 = 0;
			for (int length5 = array5.Length; num5 < length5; num5++)
			{
				gameObjects5[num5].GetComponent<Renderer>().material.color = Color.gray;
			}
		}
		else if (color == 6)
		{
			GameObject[] array6;
			GameObject[] gameObjects6 = (array6 = car);
			int num6 = 0;
			for (int length6 = array6.Length; num6 < length6; num6++)
			{
				gameObjects6[num6].GetComponent<Renderer>().material.color = Color.cyan;
			}
		}
		else if (color == 7)
		{
			GameObject[] array7;
			GameObject[] gameObjects7 = (array7 = car);
			int num7 = 0;
			for (int length7 = array7.Length; num7 < length7; num7++)
			{
				gameObjects7[num7].GetComponent<Renderer>().material.color = Color.magenta;
			}
		}
		else if (color == 8)
		{
			GameObject[] array8;
			GameObject[] gameObjects8 = (array8 = car);
			int num8 = 0;
			for (int length8 = array8.Length; num8 < length8; num8++)
			{
				gameObjects8[num8].GetComponent<Renderer>().material.color = Color.white;
			}
		}
		else if (color == 9)
		{
			GameObject[] array9;
			GameObject[] gameObjects9 = (array9 = car);
			int num9 = 0;
			for (int length9 = array9.Length; num9 < length9; num9++)
			{
				gameObjects9[num9].GetComponent<Renderer>().material.color = Color.yellow;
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
