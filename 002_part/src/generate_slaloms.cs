/*
 * At scene start, spawns the Slaloms resource prefab at node1 when the Slaloms preference is above
 * zero.
 */
using UnityEngine;

[System.Serializable]
public class generate_slaloms : MonoBehaviour
{
	public Transform node1;
	
	
	public virtual void Start ()
	{
		
		if (PlayerPrefs.GetInt ("Slaloms") > 0) {
			
			Instantiate (Resources.Load ("Slaloms"), node1.transform.position, node1.transform.rotation);
			
			
		}
		
		
		
	}
	
	
	
	
	
	
	public virtual void Update ()
	{
		
		
		
		
	}
}
