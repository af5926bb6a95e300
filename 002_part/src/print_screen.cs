/*
 * Onclicked writes "Clicked" to the console; Start and Update are empty.
 */
using UnityEngine;

[System.Serializable]
public class print_screen : MonoBehaviour
{
	
	
	public virtual void Start ()
	{
		
		
	}
	
	
	
	
	public virtual void Update ()
	{
		
		
	}
	
	
	public virtual void Onclicked ()
	{
		
		Debug.Log ("Clicked");
	}
}
