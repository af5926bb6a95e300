/*
 * Waits one second after start, then loads the scene with build index level_to_be_loaded, which
 * defaults to 1.
 */
using UnityEngine;

[System.Serializable]
public class transition_script : MonoBehaviour
{
	public int level_to_be_loaded = 1;
	
	
	public virtual void Start ()
	{
		
		// Invoke finds LateStart by name, so renaming that method stops the scene change.
		Invoke ("LateStart", 1f);
		
		
		
	}
	
	public virtual void LateStart ()
	{
		
		
		Application.LoadLevel (level_to_be_loaded);
		
	}
	
	
	public virtual void Update ()
	{
		
		
		
	}
}
