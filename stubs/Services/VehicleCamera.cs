// Stands in for the standard asset VehicleCamera: the camera follows its target from behind and above.
using UnityEngine;

public class VehicleCamera : MonoBehaviour
{
	public Transform target;
	public float distance = 6f;
	public float height = 2f;

	void LateUpdate()
	{
		if (!target)
			return;
		transform.position = target.position - target.forward * distance + Vector3.up * height;
		transform.forward = target.position - transform.position;
	}
}
