/*
 * Moves the menu camera smoothly toward a mount transform that SetMount swaps in, easing position
 * and rotation together every frame. Sound_Off mutes the attached AudioSource.
 */
using System;
using UnityEngine;
using Boo.Lang;
using UnityScript.Lang;

[Serializable]
public class Menu_cameras_script : MonoBehaviour
{
	public Transform currentMount;

	public float SpeedFactor;

	public Canvas exit_menu;

	public Menu_cameras_script()
	{
		SpeedFactor = 0.1f;
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		// Each frame covers a fixed fraction of the remaining gap. At 0.1 that is 10 percent, so
		// the approach slows as it nears the mount and depends on frame rate.
		transform.position = Vector3.Lerp(transform.position, currentMount.position, SpeedFactor);
		transform.rotation = Quaternion.Slerp(transform.rotation, currentMount.rotation, SpeedFactor);
	}

	public virtual void Sound_Off()
	{
		GetComponent<AudioSource>().volume = 0;
	}

	public virtual void SetMount(Transform newMount)
	{
		currentMount = newMount;
	}

	public virtual void Main()
	{
	}
}
