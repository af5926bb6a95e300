/*
 * Holds a handbrake flag: OnHandbreakeHolded sets it and OnHandbreakeReleased clears it. The empty
 * Start and Update hooks add no per-frame behaviour.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using Boo.Lang;
using UnityScript.Lang;

[Serializable]
public class Car_HANDBREAKE : MonoBehaviour
{
	public bool HandBreake;

	public Car_HANDBREAKE()
	{
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void OnHandbreakeHolded()
	{
		HandBreake = true;
	}

	public virtual void OnHandbreakeReleased()
	{
		HandBreake = false;
	}

	public virtual void Main()
	{
	}
}
