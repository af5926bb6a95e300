/*
 * Runs the car-brand shop. Each button stores a BrandSelected index from 0 to 6 and then goes to
 * the customization scene through CustomizeCar. Aston_martin, BMW and ThunderBird are free.
 * Camaro, pickUp, Mustang and Aston_martin_ventage are charged once from the CashText balance,
 * with a per-car bought flag in PlayerPrefs remembering each purchase. Start resets the selection
 * and shows the current cash.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Boo.Lang;
using UnityScript.Lang;

[Serializable]
public class Select_Brand : MonoBehaviour
{
	public int Counter;

	public UnityScript.Lang.Array cars;

	public AudioClip Click_sound;

	public Text MyCash;

	public AudioSource CantBuy;

	public Text text_change;

	public Select_Brand()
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
		// Resets the selection to index 0, so leaving without a choice keeps the first car.
		PlayerPrefs.SetInt("BrandSelected", 0);
		Debug.Log(Boo.Lang.Runtime.RuntimeServices.op_Addition("Counter at start = ", PlayerPrefs.GetInt("Car_number")));
		// Requires an object tagged my_current_cash with a Text component in the scene.
		MyCash = (Text)GameObject.FindGameObjectWithTag("my_current_cash").GetComponent(typeof(Text));
		// Shows the balance followed by a unit, for example "25000 KD".
		MyCash.text = Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(string.Empty, PlayerPrefs.GetInt("CashText")), " KD");
	}

	public virtual void Update()
	{
	}

	public virtual void Aston_martin()
	{
		PlayerPrefs.SetInt("BrandSelected", 0);
		CustomizeCar();
	}

	public virtual void BMW()
	{
		PlayerPrefs.SetInt("BrandSelected", 1);
		CustomizeCar();
	}

	public virtual void Camaro()
	{
		// On a first purchase with enough cash, the price is taken once and the flag set: 25000
		// minus 20000 leaves 5000. With too little, such as 15000, only the click sound plays and
		// the scene stays. A flag value other than 0 or 1 does nothing.
		if (PlayerPrefs.GetInt("Camaro_bought") == 0)
		{
			if (PlayerPrefs.GetInt("CashText") >= 20000)
			{
				PlayerPrefs.SetInt("BrandSelected", 2);
				PlayerPrefs.SetInt("Camaro_bought", 1);
				PlayerPrefs.SetInt("CashText", PlayerPrefs.GetInt("CashText") - 20000);
				CustomizeCar();
			}
			else
			{
				GetComponent<AudioSource>().PlayOneShot(Click_sound);
			}
		}
		else if (PlayerPrefs.GetInt("Camaro_bought") == 1)
		{
			PlayerPrefs.SetInt("BrandSelected", 2);
			PlayerPrefs.SetInt("Camaro_bought", 1);
			CustomizeCar();
		}
	}

	public virtual void pickUp()
	{
		if (PlayerPrefs.GetInt("pickUp_bought") == 0)
		{
			if (PlayerPrefs.GetInt("CashText") >= 12000)
			{
				PlayerPrefs.SetInt("BrandSelected", 3);
				PlayerPrefs.SetInt("pickUp_bought", 1);
				PlayerPrefs.SetInt("CashText", PlayerPrefs.GetInt("CashText") - 12000);
				CustomizeCar();
			}
			else
			{
				GetComponent<AudioSource>().PlayOneShot(Click_sound);
			}
		}
		else if (PlayerPrefs.GetInt("pickUp_bought") == 1)
		{
			PlayerPrefs.SetInt("BrandSelected", 3);
			PlayerPrefs.SetInt("pickUp_bought", 1);
			CustomizeCar();
		}
	}

	public virtual void Mustang()
	{
		if (PlayerPrefs.GetInt("Mustang_bought") == 0)
		{
			if (PlayerPrefs.GetInt("CashText") >= 17000)
			{
				PlayerPrefs.SetInt("BrandSelected", 4);
				PlayerPrefs.SetInt("Mustang_bought", 1);
				PlayerPrefs.SetInt("CashText", PlayerPrefs.GetInt("CashText") - 17000);
				CustomizeCar();
			}
			else
			{
				GetComponent<AudioSource>().PlayOneShot(Click_sound);
			}
		}
		else if (PlayerPrefs.GetInt("Mustang_bought") == 1)
		{
			PlayerPrefs.SetInt("BrandSelected", 4);
			PlayerPrefs.SetInt("Mustang_bought", 1);
			CustomizeCar();
		}
	}

	public virtual void ThunderBird()
	{
		PlayerPrefs.SetInt("BrandSelected", 5);
		CustomizeCar();
	}

	public virtual void Aston_martin_ventage()
	{
		if (PlayerPrefs.GetInt("ventage_bought") == 0)
		{
			if (PlayerPrefs.GetInt("CashText") >= 80000)
			{
				PlayerPrefs.SetInt("BrandSelected", 6);
				PlayerPrefs.SetInt("ventage_bought", 1);
				PlayerPrefs.SetInt("CashText", PlayerPrefs.GetInt("CashText") - 80000);
				CustomizeCar();
			}
			else
			{
				GetComponent<AudioSource>().PlayOneShot(Click_sound);
			}
		}
		else if (PlayerPrefs.GetInt("ventage_bought") == 1)
		{
			PlayerPrefs.SetInt("BrandSelected", 6);
			PlayerPrefs.SetInt("ventage_bought", 1);
			CustomizeCar();
		}
	}

	public virtual void CustomizeCar()
	{
		// Writes 0 here, while Color_picker.Back_to_main_menu writes 1 before loading the same
		// scene 5.
		PlayerPrefs.SetInt("Color_picker", 0);
		Application.LoadLevel(5);
	}

	public virtual void Main()
	{
	}
}
