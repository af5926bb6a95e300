/*
 * Spawns the chosen car's showroom model at node1. It reads the BrandSelected index from
 * PlayerPrefs and loads the resource with that name from a fixed seven-entry list.
 */
using System;
using UnityEngine;
using Boo.Lang;
using UnityScript.Lang;

[Serializable]
public class Find_car : MonoBehaviour
{
	public Transform node1;

	public UnityScript.Lang.Array cars;

	public Find_car()
	{
		cars = new UnityScript.Lang.Array();
	}

	public virtual void Start()
	{
		cars.push("aston_martin_select");
		cars.push("BMW_X6_select");
		cars.push("Camaro_select");
		cars.push("Ford_Pickup_F250_select");
		cars.push("mustang_gt500_select");
		cars.push("thunder_bird_select");
		cars.push("aston_martin_ventage_select");
		// The entry order must match the indices 0 to 6 that Select_Brand writes; for example, 4
		// selects mustang_gt500_select.
		object obj = cars[PlayerPrefs.GetInt("BrandSelected")];
		if (!(obj is string))
		{
			obj = (string)Boo.Lang.Runtime.RuntimeServices.Coerce(obj, typeof(string));
		}
		UnityEngine.Object.Instantiate(Resources.Load((string)obj), node1.transform.position, node1.transform.rotation);
	}

	public virtual void Update()
	{
	}

	public virtual void Main()
	{
	}
}
