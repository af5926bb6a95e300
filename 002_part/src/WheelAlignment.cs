/*
 * Places and spins a wheel mesh to follow its WheelCollider each frame. A downward ray sets the
 * height, the steer angle and accumulated spin set the rotation, and strong sideways slip spawns
 * SlipPrefab at the contact point.
 */
using System;
using UnityEngine;
using Boo.Lang;
using UnityScript.Lang;

[Serializable]
[AddComponentMenu("Vehicle/WheelAlignment")]
public class WheelAlignment : MonoBehaviour
{
	public WheelCollider CorrespondingCollider;

	public GameObject SlipPrefab;

	private float RotationValue;

	public WheelAlignment()
	{
	}

	public virtual void Update()
	{
		RaycastHit hitInfo = default(RaycastHit);
		Vector3 position = CorrespondingCollider.transform.TransformPoint(CorrespondingCollider.center);
		// The ray reaches as far as suspension travel plus wheel radius, the lowest point the tyre
		// surface can reach.
		if (Physics.Raycast(position, -CorrespondingCollider.transform.up, out hitInfo, CorrespondingCollider.suspensionDistance + CorrespondingCollider.radius))
		{
			// Lifting the hit point by one radius puts the wheel centre so that the tyre touches
			// the ground.
			transform.position = hitInfo.point + CorrespondingCollider.transform.up * CorrespondingCollider.radius;
		}
		else
		{
			// With no ground in reach, the wheel hangs at full suspension extension.
			transform.position = position - CorrespondingCollider.transform.up * CorrespondingCollider.suspensionDistance;
		}
		transform.rotation = CorrespondingCollider.transform.rotation * Quaternion.Euler(RotationValue, CorrespondingCollider.steerAngle, 0);
		// rpm times 360 degrees divided by 60 seconds equals rpm times 6 degrees per second: 100
		// rpm adds 600 degrees per second.
		RotationValue += CorrespondingCollider.rpm * 6 * Time.deltaTime;
		WheelHit hit = default(WheelHit);
		CorrespondingCollider.GetGroundHit(out hit);
		// Spawns one instance per frame while sideways slip exceeds 10 in either direction.
		if (!(Mathf.Abs(hit.sidewaysSlip) <= 10) && SlipPrefab)
		{
			UnityEngine.Object.Instantiate(SlipPrefab, hit.point, Quaternion.identity);
		}
	}

	public virtual void Main()
	{
	}
}
