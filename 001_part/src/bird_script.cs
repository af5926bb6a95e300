using UnityEngine;

/// <summary>
/// A bird on the level: idle (state 0) until BirdManager launches it (state 1), then it flies
/// off with a steady velocity (units per second).
/// </summary>
public class bird_script : MonoBehaviour {

	public int state;
	public Vector3 velocity = new Vector3(150, 75, 0);

	void Update () {
		if (state > 0)
			transform.position += velocity * Time.deltaTime;
	}
}
