/*
 * Component under the Vehicle/Wheel_Skidmark_Controller menu. It stores a skid caller object and a
 * slip threshold of 6.5, with no runtime behaviour.
 */
using System;
using UnityEngine;
using Boo.Lang;
using UnityScript.Lang;

[Serializable]
[AddComponentMenu("Vehicle/Wheel_Skidmark_Controller")]
public class SkidmarkHandler : MonoBehaviour
{
	public GameObject skidCaller;

	public float startSlipValue;

	private int lastSkidmark;

	private WheelCollider wheel_col;

	public SkidmarkHandler()
	{
		startSlipValue = 6.5f;
		lastSkidmark = 1;
	}

	public virtual void Main()
	{
	}
}
