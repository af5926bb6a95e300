/*
 * Loops a UISprite through numbered frames "1" to "9", one every 0.1 seconds, from enable onward.
 */
using UnityEngine;
using System.Collections;

public class AnimateWalk: MonoBehaviour {

	UISprite sprite;
	// Use this for initialization
	void Start () {}

	void OnEnable() {
		sprite = GetComponent<UISprite>();
		StartCoroutine(animate());
	}

	IEnumerator animate () {
		while(true) {
			int next = 0;
			// Names must parse as integers; "9" plus one gives 10, so it wraps to "1".
			if (int.Parse(sprite.spriteName) + 1 < 10) {
				next = int.Parse(sprite.spriteName) + 1;
				sprite.spriteName = next.ToString();
			}
			else
				sprite.spriteName = "1";
			sprite.MakePixelPerfect();
			yield return new WaitForSeconds(0.1f);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
