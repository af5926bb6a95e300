/*
 * Records the object's starting x/y position and scale at start, moving the recorded x 200 units
 * left and widening the recorded x scale by 10 percent for back objects.
 */
using UnityEngine;

[System.Serializable]
public class pos_res : MonoBehaviour
{
	private float initY;
	private float initX;
	private float initsY;
	private float initsX;
	public bool back;
	
	
	public virtual void Start ()
	{
		
		
		
		initX = transform.position.x;
		initY = transform.position.y;
		initsX = transform.localScale.x;
		initsY = transform.localScale.y;
		
		if (back) {
			
			// Example: x 50 becomes -150, and an x scale of 2 becomes 2.2.
			initX -= 200;
			
			initsX *= 1.1f;
			
			
		}
		
		
		
		
		
		
	}
	
	
	
	
	
	public virtual void Update ()
	{
		
		
		
		
		
		if (back) {
			
			
			
			
			
		} else {
			
			
			
			
			
			
			
		} 
		
		
		
		
		
	}
}
