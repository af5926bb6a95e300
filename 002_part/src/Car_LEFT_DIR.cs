/*
 * Turns a left-button press into a steering value: pressing sets the touch flag and a direction of
 * -1, and releasing clears both back to false and 0.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using Boo.Lang;
using UnityScript.Lang;

[Serializable]
public class Car_LEFT_DIR : MonoBehaviour
{
	public bool Left_Touch_Axis;

	public float Left_Direction;

	public Car_LEFT_DIR()
	{
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void OnLeftDown()
	{
		Left_Touch_Axis = true;
		// Negative means left, matching the +1 that Car_RIGHT_DIR and TouchInput use for right.
		Left_Direction = -1f;
	}

	public virtual void OnLeftUp()
	{
		Left_Touch_Axis = false;
		Left_Direction = 0;
	}

	public virtual void Main()
	{
	}
}
