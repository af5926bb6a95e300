using UnityEngine;

/// <summary>
/// The thrower, on "Body": loads each weapon into the "Arm" sprite and throws it when the
/// joystick is let go. From a throw until the next weapon is loaded the arm shows armEmpty.
/// </summary>
public class BodyLogic : MonoBehaviour {

	public OTAnimation armEmpty;
	// The arm holding each weapon, and the thrown weapons (prefabs tagged "weapon", with a
	// Rigidbody), both in levelInfo.wepTypes order: Normal, Bomb, Fire, Ice.
	public OTAnimation[] armWeapons;
	public GameObject[] weaponPrefabs;
	// The weapon's speed per pixel of pull.
	public float power = 5;

	// The camera tween that follows a throw; Manager_CS stops it when it moves the camera itself.
	public OTTween OTT;

	OTAnimatingSprite arm;
	levelInfo.wepTypes loaded;
	GameObject thrown;

	void Start () {
		arm = GameObject.Find("Arm").GetComponent<OTAnimatingSprite>();
	}

	// A thrown weapon leaves the scene once it has come to rest (Manager_CS waits for it to go).
	void Update () {
		if (thrown && (thrown.rigidbody.IsSleeping() || thrown.rigidbody.velocity.magnitude <= .1f))
			Destroy(thrown);
	}

	public void SwitchWeapon(levelInfo.wepTypes weapon) {
		loaded = weapon;
		arm.animation = armWeapons[(int)weapon];
		arm.Play();
	}

	/// <summary>
	/// Throws the loaded weapon from the arm, pulled like a sling (pull: the pointer's way from
	/// release back to press, in pixels); the camera goes after it, and the manager is told of
	/// the throw and asked for the next weapon. An empty arm throws nothing.
	/// </summary>
	public void Throw(Vector3 pull) {
		if (arm.animation == armEmpty)
			return;
		arm.animation = armEmpty;
		arm.Play();
		
		thrown = Instantiate(weaponPrefabs[(int)loaded], arm.transform.position, Quaternion.identity) as GameObject;
		thrown.rigidbody.velocity = pull * power;
		
		Manager_CS mgr = GameObject.Find("Manager").GetComponent<Manager_CS>();
		mgr.didThrow = true;
		mgr.inThrowMode = true;
		// Each throw may return to the thrower and zoom out once again.
		mgr.RTCONCE = true;
		mgr.fTT = true;
		mgr.tb = true;
		
		OTT = new OTTween(OT.view, 2, OTEasing.StrongOut).Tween("position", new Vector2(0, 0));
	}
}
