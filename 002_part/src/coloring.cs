/*
 * At start, tints the material of every object tagged Car_Color with one colour chosen from the
 * stored Car_color value.
 */
using UnityEngine;

[System.Serializable]
public class coloring : MonoBehaviour
{
	public GameObject CAR;
	public GameObject[] car;
	public UnityScript.Lang.Array cars = new UnityScript.Lang.Array ();
	
	
	
	
	public virtual void Start ()
	{
		
		
		
		
		// Tagged objects are collected once here, so parts spawned later keep their colour, and
		// with no tagged objects every loop below does nothing.
		car = GameObject.FindGameObjectsWithTag ("Car_Color");
		// Color_picker writes 1–9 for red, green, blue, black, gray, cyan, magenta, white and
		// yellow (0–8 here). An unset key, or any other value, gives black.
		int colorIndex = PlayerPrefs.GetInt ("Car_color") - 1;
		
		// Worked case: a stored 3 gives index 2 and blue; an unset key reads 0, giving index -1,
		// which falls through to black. Index 3 is also black, so the fallback and a stored 4 look
		// the same.
		if (colorIndex == 0) {
			
			foreach (GameObject part in car) {
				
				part.renderer.material.color = Color.red;
				
			}
			
		} else if (colorIndex == 1) {
			
			foreach (GameObject part in car) {
				
				
				
				part.renderer.material.color = Color.green;
				
			}
			
		} else if (colorIndex == 2) {
			
			foreach (GameObject part in car) {
				
				part.renderer.material.color = Color.blue;
				
			}
			
		} else if (colorIndex == 3) {
			
			foreach (GameObject part in car) {
				
				part.renderer.material.color = Color.black;
				
			}
			
		} else if (colorIndex == 4) {
			
			foreach (GameObject part in car) {
				
				part.renderer.material.color = Color.gray;
				
			}
			
		} else if (colorIndex == 5) {
			
			foreach (GameObject part in car) {
				
				part.renderer.material.color = Color.cyan;
				
			}
			
		} else if (colorIndex == 6) {
			
			foreach (GameObject part in car) {
				
				part.renderer.material.color = Color.magenta;
				
			}
			
		} else if (colorIndex == 7) {
			
			foreach (GameObject part in car) {
				
				part.renderer.material.color = Color.white;
				
			}
			
		} else if (colorIndex == 8) {
			
			foreach (GameObject part in car) {
				
				part.renderer.material.color = Color.yellow;
				
			}
			
		} else {
			
			foreach (GameObject part in car) {
				
				part.renderer.material.color = Color.black;
				
			}
			
		}
		
		
		
		
		
		
	}
}
