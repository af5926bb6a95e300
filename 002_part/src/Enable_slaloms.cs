/*
 * Enable_Slaloms stores Slaloms = 1 in PlayerPrefs, which generate_slaloms checks when a scene
 * starts.
 */
using UnityEngine;

[System.Serializable]
public class Enable_slaloms : MonoBehaviour
{
	
	
	public virtual void Start ()
	{
		
		
	}
	
	
	
	
	public virtual void Update ()
	{
		
		
		
	}
	
	public virtual void Enable_Slaloms ()
	{
		
		PlayerPrefs.SetInt ("Slaloms", 1);
	}
}
