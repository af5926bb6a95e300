/*
 * Shows an achievement popup's text and, when that text exactly matches one of a fixed list of
 * milestone labels, marks the milestone as unlocked in PlayerPrefs and reports it through Wappier.
 * Start copies the stored text onto the child text sprite. Achievementfinished waits two seconds,
 * plays the scale tween in reverse, and the tween's finish callback destroys the parent object.
 */
using UnityEngine;

public class AchievementManager : MonoBehaviour {

	OTTextSprite achievementText;
	string text;

	// Use this for initialization
	void Start () {
	
		achievementText = transform.FindChild("AchievementText").GetComponent<OTTextSprite>();
		
		achievementText.spriteContainer = GameObject.Find("font1").GetComponent<OTContainer>();
		achievementText.text = text;

		achievementText.tintColor = new Color(1,1,1);
		achievementText.transform.localPosition = new Vector3(achievementText.transform.localPosition.x, achievementText.transform.localPosition.y, -105);
	}
	
	// Update is called once per frame
	void Update () {

	}

	public void setAchievementText(string newText)
	{
		

		text = newText;

		// Writes straight to the child sprite, so the text shows even when this runs before Start.
		transform.FindChild("AchievementText").GetComponent<OTTextSprite>().text = text;

		string[] shibs = new string[]{"First ShibShib","12 ShibShibs","36 ShibShibs", "60 ShibShibs", "100 ShibShibs", "150 ShibShibs","200 ShibShibs","264 ShibShibs","330 ShibShibs","396 ShibShibs"};
		Debug.Log (text);
		for(int i = 0; i <= shibs.Length-1; i++)
		{

			
			// The match is exact and case-sensitive, so text that is not in the list unlocks
			// nothing.
			if (text == shibs[i])
			{

				Debug.Log (string.Empty+shibs[i]);
				
				// The key uses the list position. For example, "36 ShibShibs" is index 2, so it
				// sets "Acheivement_Unlocked_2" to 1.
				PlayerPrefs.SetInt("Acheivement_Unlocked_"+i, 1);
				Debug.Log ("achieve " + PlayerPrefs.GetInt("Acheivement_Unlocked_"+i));

				Debug.Log ("<color=#00aa00> ACHIEVEMENT WIZZO </color>");
				Wappier wappier = new Wappier();
				wappier.TrackIAA("ACHIEVEMENT");
			}
		}

	}

	void Achievementfinished()
	{
		Invoke("removeAchievement", 2);
	}

	void removeAchievement()
	{
	
		GetComponent<TweenScale>().eventReceiver = gameObject;
		// The tween finds this callback by name, so it must match the method below.
		GetComponent<TweenScale>().callWhenFinished = "destoryAchievement";
		GetComponent<TweenScale>().Play(false);
	}

	void destoryAchievement()
	{
		Destroy (transform.parent.gameObject);
	}
}
