/*
 * Each frame, snaps this object onto targetTransform's position and, when faceForward is set,
 * turns it to the target's forward direction.
 */
using UnityEngine;

[System.Serializable]
public class FollowTransform : MonoBehaviour
{
	public Transform targetTransform;
	public bool faceForward;
	private Transform thisTransform;
	
	
	
	
	public virtual void Start ()
	{
		
		
		// Cached once here, so Update must not run before Start.
		thisTransform = transform;
		
		
		
	}
	
	
	public virtual void Update ()
	{
		
		
		thisTransform.position = targetTransform.position;
		if (faceForward) {
			thisTransform.forward = targetTransform.forward;
		}
		
		
		
		
		
		
		
	}
}
