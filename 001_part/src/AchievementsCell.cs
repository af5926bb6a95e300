using UnityEngine;

public class AchievementsCell : MonoBehaviour {

	// Use this for initialization

	public GameObject name;
	public GameObject description;
	public GameObject picture;
	public GameObject background;
	/// <summary>
	/// Set by AchievementsTable; true selects the unlocked picture.
	/// </summary>
	public bool unlocked = false;

	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
