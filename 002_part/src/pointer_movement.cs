/*
 * Turns the object about Y by y degrees each frame while its Y Euler angle (0–360) is under 20.
 */
using UnityEngine;

[System.Serializable]
public class pointer_movement : MonoBehaviour
{
	public float x;
	public float y;
	public float z;

	public void Start ()
	{
		
	}

	public void Update ()
	{
		if(!(transform.eulerAngles.y <= 350))
		{
			transform.Rotate(0,0,0);
		}
		if(!(transform.eulerAngles.y >= 20))
		{
			// For example, with y = 5 an angle of 10 becomes 15, then 20, where turning stops.
			transform.Rotate(0,y,0);
		}
	}

	public void Main ()
	{
	}
}
