using UnityEngine;

/// <summary>
/// Paints every object tagged "Car_Color" once at Start, using the saved colour index.
/// </summary>
[System.Serializable]
public class coloring : MonoBehaviour
{
	public GameObject CAR;
	public GameObject[] car;
	public UnityScript.Lang.Array cars = new UnityScript.Lang.Array ();
	
	
	
	
	public virtual void Start ()
	{
		
		
		
		
		car = GameObject.FindGameObjectsWithTag ("Car_Color");
		// Color_picker writes 1–9 for red, green, blue, black, gray, cyan, magenta, white and
		// yellow (0–8 here). An unset key, or any other value, gives black.
		int a = PlayerPrefs.GetInt ("Car_color") - 1;
		
		if ((a == 0)) {
			
			foreach (GameObject ua in car) {
				
				// Every tagged object needs a Renderer, or this line throws.
				ua.renderer.material.color = Color.red;
				
			}
			
		} else if ((a == 1)) {
			
			foreach (GameObject ub in car) {
				
				
				
				ub.renderer.material.color = Color.green;
				
			}
			
		} else if ((a == 2)) {
			
			foreach (GameObject uc in car) {
				
				uc.renderer.material.color = Color.blue;
				
			}
			
		} else if ((a == 3)) {
			
			foreach (GameObject ud in car) {
				
				ud.renderer.material.color = Color.black;
				
			}
			
		} else if ((a == 4)) {
			
			foreach (GameObject ue in car) {
				
				ue.renderer.material.color = Color.gray;
				
			}
			
		} else if ((a == 5)) {
			
			foreach (GameObject uf in car) {
				
				uf.renderer.material.color = Color.cyan;
				
			}
			
		} else if ((a == 6)) {
			
			foreach (GameObject ug in car) {
				
				ug.renderer.material.color = Color.magenta;
				
			}
			
		} else if ((a == 7)) {
			
			foreach (GameObject uh in car) {
				
				uh.renderer.material.color = Color.white;
				
			}
			
		} else if ((a == 8)) {
			
			foreach (GameObject ui in car) {
				
				ui.renderer.material.color = Color.yellow;
				
			}
			
		} else {
			
			foreach (GameObject uj in car) {
				
				uj.renderer.material.color = Color.black;
				
			}
			
		}
		
		
		
		
		
		
	}
}
