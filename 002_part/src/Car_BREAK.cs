/*
 * Holds a brake-pressed flag that OnBreakDown sets and OnBreakUp clears, so other code can read
 * the brake input.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using Boo.Lang;
using UnityScript.Lang;

[Serializable]
public class Car_BREAK : MonoBehaviour
{
	public bool TouchBreak;

	public Car_BREAK()
	{
	}

	public virtual void OnBreakDown()
	{
		TouchBreak = true;
	}

	public virtual void OnBreakUp()
	{
		TouchBreak = false;
	}

	public virtual void Main()
	{
	}
}
