using UnityEngine;

/// <summary>
/// A level object or alien that can be hit. Each impact above 50, and burning once, moves it one
/// state on; at Dead it scores its points, leaves its explosion and leaves the scene.
/// </summary>
public class assetScript : MonoBehaviour {

	public enum State { Normal, Hit, Dead }
	public enum Points { Fifty = 50, FiveHundred = 500, FiveThousand = 5000 }

	public State curState;
	public Points points = Points.FiveHundred;
	// Explosive objects are let alone by the manager's movement checks unless they fly fast.
	public bool explosive;
	public GameObject explosionPrefab;

	// Where the object started, for the manager's movement checks.
	public Vector3 prevPos;
	public float prevRot;

	// setFire sets sBurn; didBurn marks that the object burned, so it burns once.
	public bool sBurn;
	public bool didBurn;

	void Start () {
		prevPos = transform.position;
		prevRot = transform.rotation.z;
	}

	void Update () {
		if (sBurn && !didBurn) {
			didBurn = true;
			Hit();
		}
	}

	void OnCollisionEnter(Collision collision) {
		if (collision.impactForceSum.magnitude > 50)
			Hit();
	}

	void Hit() {
		if (curState == State.Dead)
			return;
		curState++;
		if (curState < State.Dead)
			return;
		
		GameObject.Find("Manager").GetComponent<Manager_CS>().addPoints((int)points);
		if (explosionPrefab)
			Instantiate(explosionPrefab, transform.position, Quaternion.identity);
		Destroy(gameObject);
	}
}
