/*
 * Breaks a coffin on a hard hit. A collision with total impact force above 50 hides this renderer,
 * turns on gg and plays its sound, and grants the "coffin" achievement; 3.5 s later, aaa shows the
 * renderer again. Start applies the effects mute preference to gg's audio.
 */
using UnityEngine;

public class coffin : MonoBehaviour {
	
	public GameObject gg;
	
	// Use this for initialization
	void Start () {
		gg.audio.playOnAwake = false;
		if(PlayerPrefs.GetInt("mSFX",0) == 1){
			//sound
			gg.audio.volume = 0.0f;
		}else{
			gg.audio.volume = 0.53f;
		}
	}
	
	void OnCollisionEnter(Collision collision) {
			// Each qualifying hit repeats the whole effect, including the achievement write.
			if(collision.impactForceSum.magnitude > 50){
				if(gg != null){
					gg.SetActive(true);
					gg.audio.Play();
					renderer.enabled = false;
					Invoke("aaa",3.5f);
					
					GameCenterSingleton gc = GameCenterSingleton.Instance;
					string achievementId = "coffin";
					// Written locally every time; reported to Game Center only when authenticated
					// and not yet complete.
					PlayerPrefs.SetFloat(achievementId, 100.0f);
					if(gc.IsUserAuthenticated()){if(!gc.IsAchievementComplete(achievementId)){gc.ReportAchievementProgress(achievementId, 100.0f);}}
				}
			}
	}
	void aaa(){
		renderer.enabled = true;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
