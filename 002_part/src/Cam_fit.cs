/*
 * Pushes this object to z = -1010 at start and keeps its x and y; Update does nothing.
 */
using UnityEngine;

[System.Serializable]
public class Cam_fit : MonoBehaviour
{
	
	
	public virtual void Start ()
	{
		
		int CamHeight = -1010;
		
		Vector3 position = transform.position;
		position.z = CamHeight;
		
		transform.position = position;
		
		
	}
	
	
	
	
	public virtual void Update ()
	{
		
		
	}
}
