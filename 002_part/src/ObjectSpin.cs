/*
 * Clears local rotation at start, then spins the object by DegreesX/Y/Z per second on each axis.
 */
using UnityEngine;

[System.Serializable]
public class ObjectSpin : MonoBehaviour
{
	public float DegreesX;
	public float DegreesY;
	public float DegreesZ;
	
	
	public virtual void Start ()
	{
		
		transform.localRotation = Quaternion.identity;
		
		
	}
	
	
	
	
	public virtual void Update ()
	{
		
		
		// Scaling by deltaTime makes the rate frame-independent: DegreesY = 90 gives a quarter
		// turn each second.
		transform.Rotate (DegreesX * Time.deltaTime, DegreesY * Time.deltaTime, DegreesZ * Time.deltaTime);
		
		
	}
}
