using UnityEngine;

/// <summary>
/// On "pause button2": holds the score-screen prefab (ss) that Manager_CS puts up at the end of
/// a level.
/// </summary>
public class press_pause : MonoBehaviour {

	public Transform ss;
}
