/*
 * Rotates the object by x, y and z degrees every frame about world axes; this is not scaled by
 * deltaTime, so the speed follows frame rate.
 */
using UnityEngine;

[System.Serializable]
public class wheel_rotate : MonoBehaviour
{
	public float x;
	public float y;
	public float z;
	
	
	public virtual void Start ()
	{
		
		
	}
	
	public virtual void Update ()
	{
		
		transform.Rotate (x, y, z, Space.World);
		
		
	}
}
