/*
 * Holds a throttle-pressed flag that OnPointerDown sets and OnPointerUp clears, so other code can
 * read the gas input.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using Boo.Lang;
using UnityScript.Lang;

[Serializable]
public class Car_GAZ : MonoBehaviour
{
	public bool TouchGaz;

	public Car_GAZ()
	{
	}

	public virtual void OnPointerDown()
	{
		TouchGaz = true;
	}

	public virtual void OnPointerUp()
	{
		TouchGaz = false;
	}

	public virtual void Main()
	{
	}
}
