/*
 * MonoBehaviour with empty Start and Update; attaching it changes nothing.
 */
using UnityEngine;

[System.Serializable]
public class nzshib : MonoBehaviour
{
	
	
	public virtual void Start ()
	{
		
		
	}
	
	
	
	
	public virtual void Update ()
	{
		
		
		
	}
}
