/*
 * Shows a speed number in the attached Text element. It looks up the object tagged CAR_FOLLOW and
 * writes that object's Rigidbody speed, scaled by MaxVelocity, every frame.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Boo.Lang;
using UnityScript.Lang;

[Serializable]
public class Mph_val : MonoBehaviour
{
	public Rigidbody Car;

	public float minVelocity;

	public float MaxVelocity;

	private Text texter;

	public GameObject player;

	public Mph_val()
	{
		MaxVelocity = 10f;
	}

	public virtual void Start()
	{
		texter = (Text)GetComponent(typeof(Text));
	}

	public virtual void Update()
	{
		if (player == null)
		{
			// Searched each frame until a tagged car exists; while none does, the text waits.
			player = GameObject.FindGameObjectWithTag("CAR_FOLLOW");
			if (player == null)
			{
				return;
			}
		}
		// Speed magnitude is multiplied and then truncated to an int: 3.75 units per second times
		// 10 gives 37. MaxVelocity acts as a display scale, not a limit.
		int speed = (int)(player.GetComponent<Rigidbody>().velocity.magnitude * MaxVelocity);
		texter.text = Boo.Lang.Runtime.RuntimeServices.op_Addition(string.Empty, speed);
	}

	public virtual void Main()
	{
	}
}
