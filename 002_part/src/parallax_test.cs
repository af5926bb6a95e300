/*
 * Moves this object on x each frame opposite to the main camera, scaled by speedX, giving a
 * parallax layer.
 */
using UnityEngine;

[System.Serializable]
public class parallax_test : MonoBehaviour
{
	public float speedX;
	public float originX;
	
	
	
	
	private Camera mainCamera;
	public int inc;
	
	
	
	
	
	
	public virtual void Start ()
	{
		
		
		mainCamera = Camera.main;
		
		// Multiplying by 1f forces float division; a 16:9 screen gives 0.5625, so on NELevel_2_
		// scenes every layer except Sky shifts 200 units.
		if ((Screen.height / (1f * Screen.width) < 0.65f) && (Application.loadedLevelName.StartsWith ("NELevel_2_")) && (name != "Sky")) {
			
			inc = 200;
			
		}
		
		
		
		
	}
	
	
	public virtual void LateUpdate ()
	{
		
		
		// LateUpdate runs after the camera has moved; with speedX 0.5, camera x 100, originX 10
		// and inc 0, x becomes -40.
		float x = inc - mainCamera.transform.position.x * speedX + originX;
		
		
		
		
		
		Vector3 position = transform.position;
		position.x = x;
		
		
		transform.position = position;
		
	}
}
