/*
 * Turns a right-button press into a steering value: pressing sets the touch flag and a direction
 * of +1, and releasing clears both back to false and 0.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using Boo.Lang;
using UnityScript.Lang;

[Serializable]
public class Car_RIGHT_DIR : MonoBehaviour
{
	public bool Right_Touch_Axis;

	public float Right_Direction;

	public Car_RIGHT_DIR()
	{
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void OnRightDown()
	{
		Right_Touch_Axis = true;
		// Positive means right, the mirror of the -1 that Car_LEFT_DIR uses for left.
		Right_Direction = 1f;
	}

	public virtual void OnRightUp()
	{
		Right_Touch_Axis = false;
		Right_Direction = 0;
	}

	public virtual void Main()
	{
	}
}
