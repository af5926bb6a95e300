/*
 * Steps through a six-car showroom list with next and previous buttons. Car_number in PlayerPrefs
 * holds the current index. Each step destroys the object tagged CAR_FOLLOW and spawns the new
 * entry's resource at node1. Start resets the index to 0 but spawns nothing itself.
 */
using System;
using UnityEngine;
using Boo.Lang;
using UnityScript.Lang;

[Serializable]
public class Select_car_logo : MonoBehaviour
{
	public Transform node1;

	public GameObject block;

	public int Counter;

	public UnityScript.Lang.Array cars;

	public Select_car_logo()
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
		// The list holds six entries, indices 0 to 5, without the aston_martin_ventage entry that
		// Select_Brand and Find_car use.
		PlayerPrefs.SetInt("Car_number", 0);
		Debug.Log(Boo.Lang.Runtime.RuntimeServices.op_Addition("Counter at start = ", PlayerPrefs.GetInt("Car_number")));
	}

	public virtual void NextClicked()
	{
		// With six entries the index stops at 5, since 4 < 5 allows one last step and 5 does not.
		if (PlayerPrefs.GetInt("Car_number") < cars.length - 1)
		{
			// The tagged car is removed first, so only one showroom model stays in the scene at a
			// time.
			UnityEngine.Object.Destroy(GameObject.FindGameObjectWithTag("CAR_FOLLOW"));
			// Counter only counts forward steps; PrevClicked leaves it unchanged.
			Counter++;
			PlayerPrefs.SetInt("Car_number", PlayerPrefs.GetInt("Car_number") + 1);
			Debug.Log(Boo.Lang.Runtime.RuntimeServices.op_Addition("Counter = ", PlayerPrefs.GetInt("Car_number")));
			object obj = cars[PlayerPrefs.GetInt("Car_number")];
			if (!(obj is string))
			{
				obj = (string)Boo.Lang.Runtime.RuntimeServices.Coerce(obj, typeof(string));
			}
			UnityEngine.Object.Instantiate(Resources.Load((string)obj), node1.transform.position, node1.transform.rotation);
		}
	}

	public virtual void PrevClicked()
	{
		// The index cannot go below 0; at 0 the click does nothing.
		if (PlayerPrefs.GetInt("Car_number") > 0)
		{
			UnityEngine.Object.Destroy(GameObject.FindGameObjectWithTag("CAR_FOLLOW"));
			PlayerPrefs.SetInt("Car_number", PlayerPrefs.GetInt("Car_number") - 1);
			Debug.Log(Boo.Lang.Runtime.RuntimeServices.op_Addition("Rev_Counter = ", PlayerPrefs.GetInt("Car_number")));
			object obj = cars[PlayerPrefs.GetInt("Car_number")];
			if (!(obj is string))
			{
				obj = (string)Boo.Lang.Runtime.RuntimeServices.Coerce(obj, typeof(string));
			}
			UnityEngine.Object.Instantiate(Resources.Load((string)obj), node1.transform.position, node1.transform.rotation);
		}
	}

	public virtual void Main()
	{
	}
}
