using System;
using UnityEngine;

/// <summary>
/// The car's speed for the other car scripts: Speed is the rigidbody's speed in km/h.
/// </summary>
[Serializable]
public class CarControl : MonoBehaviour
{
	public float Speed;

	public virtual void Update()
	{
		Speed = rigidbody.velocity.magnitude * 3.6f;
	}
}
