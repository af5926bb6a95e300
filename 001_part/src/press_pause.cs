using UnityEngine;

/// <summary>
/// On "pause button2": holds the score-screen prefab (ss) that Manager_CS puts up at the end of
/// a level, and pauses: a press on the pause button (Pause_Static, hidden once the level ends)
/// while the pause panel is up brings the panel down, to the same place on every pause, and
/// stops the game; pressPauser's close undoes it.
/// </summary>
public class press_pause : MonoBehaviour {

	public Transform ss;

	// The pause panel, and where it stands while the game is paused: 768 below its place when
	// the level began.
	Transform back;
	Vector3 down;

	void Start () {
		back = GameObject.Find("Pauser").transform.FindChild("Pause Back");
		down = back.localPosition - new Vector3(0, 768, 0);
	}

	void Update () {
		if (!Input.GetMouseButtonDown(0))
			return;
		GameObject button = GameObject.Find("Pause_Static");
		if (!button || !button.guiTexture.HitTest(Input.mousePosition))
			return;
		// Any pressPauser tap gives control back to Manager, so while it has none the panel is down.
		Manager_CS mgr = GameObject.Find("Manager").GetComponent<Manager_CS>();
		if (!mgr.externalPerm)
			return;
		mgr.externalPerm = false;
		GameObject.Find("JoyTest").GetComponent<OTSprite>().draggable = false;
		new OTTween(GameObject.Find("Back_Black-1").GetComponent<OTSprite>(), 0.5f, OTEasing.Linear).Tween("alpha", 0.5f);
		// Tweens run on scaled time, so the game stops once the panel is down.
		new OTTween(back, 0.5f, OTEasing.Linear).Tween("localPosition", down).onTweenFinish = stopGame;
	}

	void stopGame(OTTween tween) {
		Time.timeScale = 0;
	}
}
