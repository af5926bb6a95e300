/*
 * Each frame, launches idle birds (state 0) by bumping their state until the number launched
 * catches up with numBirdsFlying.
 */
using UnityEngine;

public class BirdManager: MonoBehaviour {

	// Use this for initialization

	public int numBirdsFlying = 0;
	private int cNumBirdsFlying = 0;
	private bird_script bird;

	void Start() { }
	
	// Update is called once per frame
	void Update () {
		if (cNumBirdsFlying < numBirdsFlying) {
			int numNeed = numBirdsFlying - cNumBirdsFlying;
			GameObject[] birds = GameObject.FindGameObjectsWithTag("bird");
			foreach(GameObject b in birds) {
				bird = ((bird_script)b.GetComponent("bird_script"));
				if (bird.state == 0) {
					numNeed--;
					bird.state++;
				}
				if (numNeed == 0)
					break;
			}
			// Recorded even when too few idle birds were found, so a shortfall is not retried
			// until numBirdsFlying rises again.
			cNumBirdsFlying = numBirdsFlying;
		}
	}
}
