// Stands in for the standard asset VehicleCamera: the game only sets the target that the camera follows.
using UnityEngine;

public class VehicleCamera : MonoBehaviour
{
	public Transform target;
}
