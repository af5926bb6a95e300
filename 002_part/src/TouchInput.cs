/*
 * Collects on-screen button input in one place: gas, brake, left/right steering and handbrake
 * flags that pointer callbacks set and clear. Update also opens the pause canvas when Escape, or
 * the Android back button, is pressed.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using Boo.Lang;
using UnityScript.Lang;

[Serializable]
public class TouchInput : MonoBehaviour
{
	public bool Touched_Test;

	[NonSerialized]
	public static bool Touched;

	public CarControl car;

	public bool TouchGaz;

	public bool TouchBreak;

	public bool Touch_Axis;

	public bool HandBreake;

	public float hor_axis_value;

	public float Direction;

	public Canvas Pause_menu;

	public virtual void OnPointerDown()
	{
		// Touched_Test is shared between gas and brake, so releasing either one clears it even
		// while the other is still held.
		Touched_Test = true;
		TouchGaz = true;
	}

	public virtual void OnPointerUp()
	{
		Touched_Test = false;
		TouchGaz = false;
	}

	public virtual void OnBreakDown()
	{
		Touched_Test = true;
		TouchBreak = true;
	}

	public virtual void OnBreakUp()
	{
		Touched_Test = false;
		TouchBreak = false;
	}

	public virtual void OnLeftDown()
	{
		Touch_Axis = true;
		// Direction is -1 for left, +1 for right and 0 on release. Releasing either side zeroes it
		// even if the other side is still pressed.
		Direction = -1f;
	}

	public virtual void OnLeftUp()
	{
		Touch_Axis = false;
		Direction = 0;
	}

	public virtual void OnRightDown()
	{
		Touch_Axis = true;
		Direction = 1f;
	}

	public virtual void OnRightUp()
	{
		Touch_Axis = false;
		Direction = 0;
	}

	public virtual void OnHandbreakeHolded()
	{
		HandBreake = true;
	}

	public virtual void OnHandbreakeReleased()
	{
		HandBreake = false;
	}

	public virtual void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			// Only turns the menu on; nothing here turns it off again.
			Pause_menu.enabled = true;
		}
	}

	public virtual void Main()
	{
	}
}
