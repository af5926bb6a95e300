/*
 * Fires bursts of bullets from a cannon mounted on an asset. Three seconds after Start, shoot
 * spawns a bullet, drives it with a constant relative force and randomizes its sound pitch,
 * calling itself again every shotInterval until numberOfShots is reached, then pausing
 * waitInterval. Shooting stops for good once the parent's curState is above zero or the parent
 * tilts, and no shot fires once Manager reports the end. rotCW and rotCCW chain barrel-angle
 * tweens through onTweenFinish while canShoot holds.
 */
using UnityEngine;

public class cannonSC : MonoBehaviour {
	public bool canShoot = true;
	public int numberOfShots = 3;
	public float waitInterval = 3;
	public float shotInterval = 0.1f;
	public float bulletSpeed = 300;
	public float rotSpeed = 3;
	
	public bool isRandom = false;
	
	/// <summary>
	/// Shots fired in the current burst.
	/// </summary>
	int c = 0;
	public Transform bullet;
	
	assetScript parentAsset;
	Manager_CS mgr;
	
	float pitch =0;
	
	// Use this for initialization
	void Start () {
		
		mgr = GameObject.Find("Manager").GetComponent<Manager_CS>();
		parentAsset = transform.parent.GetComponent<assetScript>();
		
		if(canShoot == false){
			return;
		}
		
		pitch = Random.Range(0.5f,1.5f);
		
		Invoke("shoot",3f);
	}
	
	void shoot(){
		if(mgr.isEnd){
			return;
		}
		
		//if tilted too far
		if(parentAsset.curState > 0 || transform.parent.rotation.z > 0.1 || transform.parent.rotation.z < -0.1){
			canShoot = false;
		}
		
		if(canShoot == false){
			return;
		}
		
		Transform newBullet = (Transform)Instantiate(bullet);
		
		newBullet.rotation = transform.rotation;
		// The bullet spawns 45 right and 30 down from the parent sprite and is drawn at depth
		// -220.
		newBullet.GetComponent<OTSprite>().position = transform.parent.GetComponent<OTSprite>().position + new Vector2(45,-30);
		newBullet.GetComponent<OTSprite>().depth = -220;
		
		
		
	    newBullet.constantForce.relativeForce = new Vector3(0,bulletSpeed,0);
		
		pitch = Random.Range(0.5f,1.5f);
		newBullet.audio.pitch = pitch;
		
		c++;
		
		// With numberOfShots 3: c reaches 1 and then 2, each time scheduling the next shot after
		// shotInterval; at 3, c resets and the next burst waits waitInterval. With 0 or fewer
		// shots, neither test passes after the first shot and the chain ends.
		if(c<numberOfShots){
			Invoke("shoot",shotInterval);
		}
		
		if(c == numberOfShots){
			c =0;
			Invoke("shoot",waitInterval);
		}
	}
	
	void rotCW(OTTween t){
		if(canShoot == false){
			return;
		}
		// Integer Random.Range excludes the maximum, so the target angle is 201–300 degrees, and
		// the reverse swing aims at 270–329.
		OTTween ot = new OTTween(transform, rotSpeed,OTEasing.StrongInOut).Tween("eulerAngles", new Vector3(0,0,300-Random.Range(0,100)));
		ot.onTweenFinish = rotCCW;
	}
	
	void rotCCW(OTTween t){
		if(canShoot == false){
			return;
		}
		OTTween ot = new OTTween(transform, rotSpeed,OTEasing.StrongInOut).Tween("eulerAngles", new Vector3(0,0,300+Random.Range(-30,30)));
		ot.onTweenFinish = rotCW;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
