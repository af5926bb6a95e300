/*
 * Plays a cat sequence in three steps. Jump shows the hidden sprite and plays the jump animation
 * once. Its finish calls RunP, which halves the scale, loops the run animation and tweens the cat
 * 500 units left over 4 seconds. The tween's finish calls Still, which loops the idle animation
 * and doubles the scale back. Setting test triggers Jump on the next Update.
 */
using UnityEngine;

public class catManager : MonoBehaviour {
	public OTAnimation jump;
	public OTAnimation runA;
	public OTAnimation stay;	public bool test;
	
	OTAnimatingSprite cat;
	
	// Use this for initialization
	void Start () {
		cat = GetComponent<OTAnimatingSprite>();
		// The cat starts 160 units below where it was placed, and hidden.
		cat.position = new Vector2(cat.position.x,cat.position.y-160);
		cat.visible = false;
	}
	void Still(OTTween tween){
			Debug.Log("In Still");
			cat.Stop();
			cat.animation = stay;
			cat.looping = true;
			cat.Play();
		// Doubling undoes RunP's halving, so the cat ends at its original scale.
		cat.transform.localScale = new Vector3(cat.transform.localScale.x*2,cat.transform.localScale.y*2,cat.transform.localScale.z);
	}
	
	void emp(OTObject animat){
	}
	
	void RunP(OTObject animat){
			cat.transform.localScale = new Vector3(cat.transform.localScale.x*0.5f,cat.transform.localScale.y*0.5f,cat.transform.localScale.z);
			cat.animation = runA;
			cat.looping = true;
			cat.Play();
			OTTween ot = new OTTween(cat, 4f, OTEasing.Linear).Tween("position", new Vector2(cat.position.x-500,cat.position.y));
			ot.onTweenFinish = Still;
			// Replacing RunP as the callback keeps the looping run from starting the run again.
			cat.onAnimationFinish = emp;
	
	}
	
	public void Jump(){
			Debug.Log("In Jump");
			cat.animation = jump;
			cat.looping = false;
			cat.Play();
			cat.onAnimationFinish = RunP;
			cat.visible = true;
	}
	
	// Update is called once per frame
	void Update () {
		if(test){
			Debug.Log("In Test");
			test = false;
			Jump();
		}
	}
}
