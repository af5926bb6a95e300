using System;
using UnityEngine;

/// <summary>
/// The car's own script: Speed is the rigidbody's speed in km/h for the other car scripts, and
/// each physics step the touch buttons (the scene's TouchInput) steer, drive and brake the wheels
/// that WheelAlignment2 on the car holds.
/// </summary>
[Serializable]
public class CarControl : MonoBehaviour
{
	public float Speed;
	public float SteerAngle = 30;
	public float MotorTorque = 200;
	public float BrakeTorque = 500;
	TouchInput input;
	WheelAlignment2 wheels;

	public virtual void Start()
	{
		input = (FindObjectsOfType(typeof(TouchInput)) as TouchInput[])[0];
		wheels = GetComponent<WheelAlignment2>();
	}

	public virtual void Update()
	{
		Speed = rigidbody.velocity.magnitude * 3.6f;
	}

	public virtual void FixedUpdate()
	{
		wheels.Wheel_FL.steerAngle = wheels.Wheel_FR.steerAngle = input.Direction * SteerAngle;
		wheels.Wheel_RL.motorTorque = wheels.Wheel_RR.motorTorque = input.TouchGaz ? MotorTorque : 0;
		wheels.Wheel_FL.brakeTorque = wheels.Wheel_FR.brakeTorque = input.TouchBreak ? BrakeTorque : 0;
		wheels.Wheel_RL.brakeTorque = wheels.Wheel_RR.brakeTorque = input.TouchBreak || input.HandBreake ? BrakeTorque : 0;
	}
}
