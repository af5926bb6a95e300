using UnityEngine;

public class AchievementsTable : MonoBehaviour {
	
	// Use this for initialization

	public GameObject cell;
	public Shader unlitTransparent;
	PersistentStore localPersStore;
	
	void Start () {
		localPersStore = PersistentStore.GetInstance("shibshib");
		string[] names = new string[] { "First ShibShib", "12 ShibShibs", "36 ShibShibs", "60 ShibShibs", "100 ShibShibs", "150 ShibShibs", "200 ShibShibs", "264 ShibShibs", "330 ShibShibs", "396 ShibShibs"};
		string[] descriptions = new string[] { "Get your frist ShibShib", "Get 12 ShibShibs", "Get 36 ShibShibs", "Get 60 ShibShibs", "Get 100 ShibShibs", "Get 150 ShibShibs", "Get 200 ShibShibs", "Get 264 ShibShibs", "Get 330 ShibShibs", "Get 396 ShibShibs"};
		for(int i = 0; i < 10; i++) {
			GameObject newCell = Instantiate(cell) as GameObject;
			newCell.name = "cell"+string.Format("{0:00000}", i);
			newCell.transform.parent = this.transform;
			if (i%2 == 0)
				newCell.GetComponent<AchievementsCell>().background.GetComponent<UISprite>().color = new Color(1,1,1);
			newCell.GetComponent<AchievementsCell>().name.GetComponent<UILabel>().text = names[i];
			newCell.GetComponent<AchievementsCell>().description.GetComponent<UILabel>().text = descriptions[i];
			GetComponent<UIGrid>().repositionNow = true;
			newCell.GetComponent<AchievementsCell>().unlocked = localPersStore.GetInt(names[i]) == 1;
			if (newCell.GetComponent<AchievementsCell>().unlocked)
				newCell.GetComponent<AchievementsCell>().picture.GetComponent<UISprite>().spriteName = "achievement_unlocked";
			else
				newCell.GetComponent<AchievementsCell>().picture.GetComponent<UISprite>().spriteName = "achievement_locked";
			newCell.transform.localScale = new Vector3(1,1,1);
			newCell.transform.localPosition = new Vector3(1,1,5);
		}
		GetComponent<UIGrid>().sorted = true;
		GetComponent<UIGrid>().repositionNow = true;

	}

	public void gotQuaravelAchievements(string json) {
		foreach (Transform child in transform) {
         	GameObject.Destroy(child.gameObject);
     	}
		string[] names = new string[] { "First ShibShib", "12 ShibShibs", "36 ShibShibs", "60 ShibShibs", "100 ShibShibs", "150 ShibShibs", "200 ShibShibs", "264 ShibShibs", "330 ShibShibs", "396 ShibShibs"};
		string[] descriptions = new string[] { "Get your frist ShibShib", "Get 12 ShibShibs", "Get 36 ShibShibs", "Get 60 ShibShibs", "Get 100 ShibShibs", "Get 150 ShibShibs", "Get 200 ShibShibs", "Get 264 ShibShibs", "Get 330 ShibShibs", "Get 396 ShibShibs"};
		for(int i = 0; i < 10; i++) {
			GameObject newCell = Instantiate(cell) as GameObject;
			newCell.name = "cell"+string.Format("{0:00000}", i);
			newCell.transform.parent = this.transform;
			if (i%2 == 0)
				newCell.GetComponent<AchievementsCell>().background.GetComponent<UISprite>().color = new Color(1,1,1);
			newCell.GetComponent<AchievementsCell>().name.GetComponent<UILabel>().text = names[i];
			newCell.GetComponent<AchievementsCell>().description.GetComponent<UILabel>().text = descriptions[i];
			GetComponent<UIGrid>().repositionNow = true;
			newCell.GetComponent<AchievementsCell>().unlocked = localPersStore.GetInt(names[i]) == 1;
			if (newCell.GetComponent<AchievementsCell>().unlocked) {
				newCell.GetComponent<AchievementsCell>().picture.GetComponent<UISprite>().spriteName = "achievement_unlocked";
				PlayerPrefs.SetInt("Acheivement_Unlocked_"+i, 1);
			}
			else
				newCell.GetComponent<AchievementsCell>().picture.GetComponent<UISprite>().spriteName = "achievement_locked";
			newCell.transform.localScale = new Vector3(1,1,1);
			newCell.transform.localPosition = new Vector3(1,1,5);
		}
		GetComponent<UIGrid>().sorted = true;
		GetComponent<UIGrid>().repositionNow = true;

	}
	
	// Update is called once per frame
	void Update () {
	}
	
	private void SaveEncryptedAchievement(string val) {
		string[] names = new string[] { "First ShibShib", "12 ShibShibs", "36 ShibShibs", "60 ShibShibs", "100 ShibShibs", "150 ShibShibs", "200 ShibShibs", "264 ShibShibs", "330 ShibShibs", "396 ShibShibs"};
		for(int i = 0; i < names.Length; i++) {
			if (names[i] == val)
				localPersStore.Set(names[i], 1);
		}
		localPersStore.Save();
	}

	private void checkAchievements(string nothing = "") {
			int[] starThresholds = { 1, 12, 36, 60, 100, 150, 200, 264, 330, 396};
			string[] names = new string[] { "First ShibShib", "12 ShibShibs", "36 ShibShibs", "60 ShibShibs", "100 ShibShibs", "150 ShibShibs", "200 ShibShibs", "264 ShibShibs", "330 ShibShibs", "396 ShibShibs"};
			int numStars = 0;
			for (int i = 1; i <= 11; i++) {
				for(int j = 1; j <= 12; j++) {
					string levelString = "SCORE_"+i.ToString() +"_"+j.ToString();
					if (localPersStore.GetInt(levelString)-1 < 0)
						numStars += localPersStore.GetInt(levelString);
					else
						numStars += localPersStore.GetInt(levelString)-1;
				}
			}
			for(int i = 0; i < names.Length; i++) {
				if (numStars >= starThresholds[i]) {
					if (localPersStore.GetInt(names[i]) == 0) {
						
						localPersStore.Set(names[i], 1);
						localPersStore.Save();
						PlayerPrefs.SetInt("Acheivement_Unlocked_"+i, 1);
                        #if UNITY_ANDROID      
                        using (AndroidJavaClass up = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))    
                        {    
                            using (AndroidJavaObject currentActivity = up.GetStatic<AndroidJavaObject>("currentActivity"))    
                            {     
                                AndroidJavaClass pluginClass =     
                                    new AndroidJavaClass("com.quaravel.shibshibwar.UnityPlayerNativeActivity");    
                                pluginClass.CallStatic("awardQuaravelAchievement", i);    
                            }    
                        }    
                        #endif
					}
				}
			}
	}
}
