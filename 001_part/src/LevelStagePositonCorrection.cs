/*
 * Shifts a stage object down once at start, by a fixed amount chosen from its GameObject name;
 * names not listed keep their position.
 */
using UnityEngine;
using System.Collections.Generic;

public class LevelStagePositonCorrection : MonoBehaviour {

	static Dictionary<string,int>  fv;
	private string stageName = string.Empty;

	// Use this for initialization
	void Start () {
	    // The name is read only here, so renaming the object after Start has no effect on its
	    // offset.
	    stageName = gameObject.name;
		switch (stageName)
		{
		case "Stage_Jordan_g":
			// This changes world position, so the shift is the same whatever the parent's scale.
			transform.position -= new Vector3(0, 40, 0);
			break;
		case "Stage_Lebanon":
			transform.position -= new Vector3(0, 40, 0);
			break;
		case "Stage_Jordan":
			transform.position -= new Vector3(0, 37, 0);
			break;
		case "Stage_Sudan":
			transform.position -= new Vector3(0, 40, 0);
			break;
		case "Stage_SYRIA":
			transform.position -= new Vector3(0, 40, 0);
			break;
		case "Stage_UAE":
			transform.position -= new Vector3(0, 35, 0);
			break;
		case "Stage_SAUDI":
			transform.position -= new Vector3(0, 40, 0);
			break;
		case "Stage_KUWAIT":
			transform.position -= new Vector3(0, 40, 0);
			break;
		case "Stage_MOR":
			transform.position -= new Vector3(0, 40, 0);
			break;
		case "Stage_YEM":
			transform.position -= new Vector3(0, 40, 0);
			break;
		case "Stage_Iraq":
			// Adding a negative y is the same as subtracting, so Iraq moves down by 38.
			transform.position += new Vector3(0, -38, 0);
			break;
		}
	}
	
	// Update is called once per frame
	void Update () {
	    
	}
}
