/*
 * On Awake, spawns the car chosen in PlayerPrefs key User_Selection at node1, unless an
 * aston_martin clone already exists in the scene.
 */
using UnityEngine;

[System.Serializable]
public class add_car : MonoBehaviour
{
	public Transform node1;
	
	public GameObject block;
	public int spawning = 1;
	public int UserSelection;
	
	
	
	
	public virtual void Start ()
	{
		
		
	}
	
	
	
	
	public virtual void Awake ()
	{
		
		
		
		UserSelection = PlayerPrefs.GetInt ("User_Selection");
		
		
		
		// Finding the clone by name stops a second car from spawning when one is already present.
		GameObject CarPref = GameObject.Find ("aston_martin(Clone)");
		
		
		
		
		
		
		
		if (CarPref == null) {
			
			
			
			// 1 loads ford_thunderbird, 2 loads aston_martin, and any other value spawns nothing.
			if (UserSelection == 1) {
				
				
				Instantiate (Resources.Load ("ford_thunderbird"), node1.transform.position, node1.transform.rotation);
				
			} else if (UserSelection == 2) {
				
				
				
				Instantiate (Resources.Load ("aston_martin"), node1.transform.position, node1.transform.rotation);
				
				
				
				
				
				
			} 
			
			
			// Resetting the selection to 0 means a later scene load spawns no car until a new
			// choice is stored.
			PlayerPrefs.SetInt ("User_Selection", 0);
			
		}
		
		
		
		
		
		
		
		
	}
}
