/*
 * Drives one menu button built on an OTSprite. On a press, its flag fields pick what it does: open
 * an external page, load the credits scene, show the achievements or leaderboard window, log out
 * of Facebook, or toggle music or sound-effect muting. Mute state is kept in the PlayerPrefs keys
 * "mMusic" and "mSFX", which Start reads to silence scene audio again. The toggle's state lives in
 * which sprite buttDown points to: the assigned pressed sprite (also kept in buttDownO) or this
 * object's own sprite. The windows need a Facebook login first, and a press on the movie button
 * lets OnGUI start the intro movie and OnApplicationPause grant the intro achievement.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class buttonScript : MonoBehaviour {
	/// <summary>
	/// Pressed-look sprite. Mute toggles repoint it at this object's own sprite, and OnInput
	/// compares it with that sprite to tell muted (equal) from unmuted (different).
	/// </summary>
	public OTSprite buttDown;
	/// <summary>
	/// Start overwrites this with buttDown, so it always holds the assigned pressed sprite,
	/// whatever the inspector value was.
	/// </summary>
	public OTSprite buttDownO;
	OTSprite me;
	public Texture conncted;
	public Texture connctedCheck;
	public Texture notConncted;
	public Texture notConnctedDown;
	GameObject palringoA;
	GameObject palringoL;
	GameObject check;
	public GameObject LeaderBoard;
	public GameObject Achievement;
	public GameObject DisablePlaybutton;
	public GameObject loadingChar;
	public Texture2D LoggedOut;
	/// <summary>
	/// Time.realtimeSinceStartup at the last press or movie start; OnApplicationPause subtracts it
	/// to get the time spent away.
	/// </summary>
	float pressTime;
	WWW www;
	private PersistentStore localPersStore;
	public bool playVid;
	public GUITexture aaa;
	
	public bool isFB;
	public bool isMail;
	public bool isGC;
	public bool isLB;
	public bool isPalringo;
	
	public AudioClip soundDown;
	public AudioClip soundUp;
	/// <summary>
	/// Set when the intro movie starts and cleared on the first resume after it, so only that
	/// resume can grant the intro achievement.
	/// </summary>
	bool didMov;
	
	mainMenuManager mm;
	/// <summary>
	/// Set on every press but acted on by OnGUI only when playVid is also set.
	/// </summary>
	public bool pV;
	
	public bool isMusic;
	public bool isSFX;
	
	public bool isTW;
	
	/// <summary>
	/// Camera music volume as read in Start; unmuting restores this value instead of a fixed one.
	/// </summary>
	float oMusic;
	
	void playMusic(){
		GameObject.Find("Main Camera").audio.Play();
	}
	
	void Start () {
		// Same store name as chooselev; checkAchievements and calculateHighScoreTotal read the
		// per-level score keys from it.
		localPersStore = PersistentStore.GetInstance("shibshib");
		check = GameObject.Find("fb3");
		// removeLeaders slides this object back with its tween.
		palringoL = LeaderBoard;
		
		if(isPalringo){
			if(PlayerPrefs.GetInt("ConnectedToPalringo",0) == 1){
				GetComponent<OTSprite>().image = conncted;
			}
		}
		
		GetComponent<OTSprite>().onInput = OnInput;
		buttDown.visible = false;
		buttDownO = buttDown;
		me = GetComponent<OTSprite>();
		GetComponent<OTSprite>().onExit = onDragEnd;
		
		//sound
		if(!GetComponent<AudioSource>()){
			// Later code calls audio.volume and audio.Play without a null check, so an AudioSource
			// has to exist.
			gameObject.AddComponent("AudioSource");
		}
		if(PlayerPrefs.GetInt("mSFX",0) == 1){
			audio.volume = 0.0f;
		}
		// Read before the muting below sets it to zero, so it holds the scene's own music volume.
		oMusic = GameObject.Find("Main Camera").audio.volume;
		if(isMusic){
			if(PlayerPrefs.GetInt("mMusic",0) == 1){
				PlayerPrefs.SetInt("mMusic",1);
				GameObject.Find("Main Camera").audio.volume = 0;
				
				if(GameObject.Find("Stage_Jordan_g")){
					GameObject.Find("Stage_Jordan_g").audio.volume = 0;
				}
				if(GameObject.Find("HUD")){
					GameObject.Find("HUD").audio.volume = 0;
				}
				
				// Repointing buttDown at this sprite marks the muted state. Hiding this sprite and
				// showing the pressed one then gives the muted look.
				buttDown = GetComponent<OTSprite>();
				buttDown.visible = false;
				buttDownO.visible = true;
			}else{
				// Music starts one second after load, and only when it is not muted.
				Invoke("playMusic",1);
			}
		}
		
		if(isSFX){
			if(PlayerPrefs.GetInt("mSFX",0) == 1){
				AudioSource[] aArray = GameObject.FindObjectsOfType(typeof(AudioSource)) as AudioSource[];
				foreach (AudioSource a in aArray){
					// Looping sources, the camera and "amb" are skipped, so only one-shot effects
					// are silenced.
					if(a.loop == false && a.transform.name != "Main Camera" && a.transform.name != "amb"){
						a.volume = 0;
					}
				}
				buttDown = GetComponent<OTSprite>();
				buttDown.visible = false;
				buttDownO.visible = true;
			}
		}
	}
	void gotAlert(){
	}
	/// <summary>
	/// A value of 1 shows the connected image and the check sprite, and 0 shows the not-connected
	/// image; any other stored value leaves the icon unchanged.
	/// </summary>
	void finishedConnecting(){
		if(isPalringo){
			if(PlayerPrefs.GetInt("ConnectedToPalringo",0) == 1){
				GetComponent<OTSprite>().image = conncted;
				
				if(PlayerPrefs.GetInt("ConnectedToPalringo",0) == 1){
					check.GetComponent<OTSprite>().visible = true;
				}
			}else if(PlayerPrefs.GetInt("ConnectedToPalringo",0) == 0){
				GetComponent<OTSprite>().image = notConncted;
			}
		}
	}
	public void removeLeaders(){
		// Play(false) runs the tween in reverse, sliding the leaderboard out, and the two tab
		// sprites go back to friends selected.
		palringoL.GetComponent<TweenPosition>().Play(false);
		GameObject.Find("GlobalButton").transform.GetChild(0).GetComponent<UISprite>().spriteName = "btn_global";
		GameObject.Find("FriendsButton").transform.GetChild(0).GetComponent<UISprite>().spriteName = "btn_friends_clicked";
		
		if(isLB){
			buttDown.visible = false;
		}
		
	}
	public void removeAchievements(){
	}
	
	void Update () {
	}

	protected IEnumerator CoroutinePlayMovie() {
		// The wait after the call does not stop the game from going on; the return is handled in
		// OnApplicationPause.
		Handheld.PlayFullScreenMovie ("Intro_blackTrans_1.mp4", Color.black, FullScreenMovieControlMode.CancelOnInput, FullScreenMovieScalingMode.Fill);
		yield return new WaitForSeconds(2.0f);
	}
	
	void onDragEnd(OTObject owner){
	}
	
	/// <summary>
	/// Handles return from the full-screen movie: the intro achievement is granted only if more
	/// than 49 seconds passed on MainMenu, or at once on MainMenuBUY.
	/// </summary>
	void OnApplicationPause(bool pauseStatus) {
		// Only a resume (false) is handled. Example on MainMenu: pressed at 10 s, resumed at 70 s
		// gives 60 > 49, so the achievement is granted; resumed at 40 s gives 30, and nothing is
		// granted.
		if(pauseStatus == false){
			// didMov limits this to resumes that follow the movie's start.
			if(didMov == false){
				return;
			}
			
			// Cleared before the time check, so a too-early resume also uses up the chance.
			didMov = false;
			
			GameCenterSingleton gc = GameCenterSingleton.Instance;
			Debug.Log(Time.realtimeSinceStartup-pressTime);
			 if((Time.realtimeSinceStartup-pressTime > 49 && Application.loadedLevelName == "MainMenu") || (Application.loadedLevelName == "MainMenuBUY")){
					// The local "intro" value is written even offline; the Game Center report goes
					// out only when authenticated and not already complete.
					PlayerPrefs.SetFloat("intro",100.0f);
					if(gc.IsUserAuthenticated()){if(!gc.IsAchievementComplete("intro")){gc.ReportAchievementProgress("intro", 100.0f);}}
			 }
			
			
		}
	}
	void OnGUI() {
		// OnGUI can run several times per frame, so pV is cleared first and the movie starts once
		// per press.
		if(playVid && pV){
			pV = false;
			didMov = true;
			pressTime = Time.realtimeSinceStartup;
		 	buttDown.visible = false;
			StartCoroutine(CoroutinePlayMovie());
		}
	}
	void Awake () {
	}
	void sta(){
	}

	void showL(){
		GameCenterSingleton gc = GameCenterSingleton.Instance;
		
		if(gc.IsUserAuthenticated() == false){
			UnityEngine.Social.ShowLeaderboardUI();
		}else{	
			UnityEngine.Social.ShowLeaderboardUI();
		}
	}
	void showA(){
		GameCenterSingleton gc = GameCenterSingleton.Instance;
		
		if(gc.IsUserAuthenticated() == false){
		    UnityEngine.Social.ShowAchievementsUI();
		}else{	
			// Achievements are synced before showing the UI only for an authenticated user.
			gc.SyncAchievements();
			UnityEngine.Social.ShowAchievementsUI();
		}
	}
	
	
  	    /// <summary>
  	    /// On release, only the isPalringo button acts, scheduling SyncAchivements after one second
  	    /// when the network is reachable. On press, the first set flag wins in the order isFB,
  	    /// isMail, isGC, isLB, isTW; otherwise the button works as a mute toggle.
  	    /// </summary>
  	    public void OnInput(OTObject owner){
			if(Input.GetMouseButtonUp(0)){
				if(isPalringo){
					if(Application.internetReachability != NetworkReachability.NotReachable){
						Invoke("SyncAchivements",1f);
					}
					
					buttDown.visible = false;		
				}
			}
			if(Input.GetMouseButtonDown(0)){
	 			// Every press records a start time; only the movie button sets didMov, so only a
	 			// resume after the intro movie can grant the intro achievement.
	 			pV = true;
				buttDown.visible = false;
				audio.clip = soundUp;
				// Only the movie button arms the resume check; any other press disarms it.
				didMov = playVid;
				pressTime = Time.realtimeSinceStartup;
				if(isFB){
					audio.Play();
					Debug.Log("OFB");
					Application.OpenURL("http://www.facebook.com/examplegamestudio");
				}else if(isMail){
					audio.Play();
					Debug.Log("OCR");
					Application.LoadLevel("credits");
				}else if(isGC){
					// Invoke by name with zero delay runs showAhieves from Unity's invoke queue,
					// not inside this input call.
					Invoke("showAhieves",0.0f);
				}else if(isLB){
					Invoke("showLeaders",0.0f);
				}else if(isTW){
					audio.Play();
					Invoke("LogOutFB",0);
				}else if(buttDown != GetComponent<OTSprite>()){
					
					if(isMusic){
						Debug.Log("MUTE MUSIC");
						PlayerPrefs.SetInt("mMusic",1);
						GameObject.Find("Main Camera").audio.volume = 0;
						if(GameObject.Find("Stage_Jordan_g")){
							GameObject.Find("Stage_Jordan_g").audio.volume = 0;
						}
						if(GameObject.Find("HUD")){
							GameObject.Find("HUD").audio.volume = 0;
						}
					}
					
					if(isSFX){
						Debug.Log("MUTE SFX");
						PlayerPrefs.SetInt("mSFX",1);
						
						AudioSource[] aArray = GameObject.FindObjectsOfType(typeof(AudioSource)) as AudioSource[];
						foreach (AudioSource a in aArray){
							Debug.Log(a.transform.name);
							if(a.loop == false && a.transform.name != "Main Camera" && a.transform.name != "amb"){
								a.volume = 0;
							}
						}
					}
					
					if(isSFX || isMusic){
						// Same swap as in Start, recording the muted state for the next press.
						buttDown = GetComponent<OTSprite>();
						buttDown.visible = false;
						buttDownO.visible = true;
					}
				}else{
					if(isMusic){
						Debug.Log("NORMAL MUSIC");
						// Unmuting restores the volume the camera had at Start.
						GameObject.Find("Main Camera").audio.volume = oMusic;
						PlayerPrefs.SetInt("mMusic",0);
						
						if(GameObject.Find("Manager")){
							// Asks Manager to restart ambient music, which the camera volume alone
							// does not do.
							GameObject.Find("Manager").GetComponent<Manager_CS>().ambMusic();
						}
					}
					
					if(isSFX){
						PlayerPrefs.SetInt("mSFX",0);
						Debug.Log("NORMAL SFX");
						AudioSource[] aArray = GameObject.FindObjectsOfType(typeof(AudioSource)) as AudioSource[];
						foreach (AudioSource a in aArray){
							if(a.loop == false && a.transform.name != "Main Camera" && a.transform.name != "amb"){
								// Effects go back to full volume 1, not to the volume they had
								// before muting.
								a.volume = 1;
							}
						}
					}
					Debug.Log("G");
					
					if(isSFX || isMusic){
						buttDown.visible = true;
						buttDown = buttDownO;
						buttDown.visible = false;
					}
					audio.Play();
				}
			}
		}
		
		void LogOutFB(){
			 			// Does nothing when logged out. The scene reloads both after logout and
			 			// after an exception, so the UI is rebuilt from the BlueFacebookIcon
			 			// preference.
			 			if(FacebookManager.Instance.LoggedIn){
							try{
								FacebookManager.Instance.Logout();
								PlayerPrefs.SetInt("BlueFacebookIcon",0);
								
								Application.LoadLevel(Application.loadedLevel);
							}catch(System.Exception){
								Debug.Log("Exception App Crashed On FB LogOut CCCCCCCCCCCCCCCCCCCCCCCCCCCCCCCCCCCCCCCCCCCCCCCCCCCCCCCCCC");
								Application.LoadLevel(Application.loadedLevel);
							}
						}
		}
		
		void hidePlaybtn(){
			DisablePlaybutton.SetActive(false);
		}
		
		void ShowLeaderBoards()
		{
			// Returns if the window already exists, so repeated presses do not replay the show
			// animation.
			if(GameObject.Find("UI_Leaderboard") != null)
			{
				return;
			}
			else
			{
				audio.clip = soundDown;
				audio.Play();
				PlayerPrefs.SetInt("Horizontal",0);
				Achievement.SetActive(false);
				LeaderBoard.SetActive(true);
				Manager_Leaderboard leaderboard = new Manager_Leaderboard();
				leaderboard.RefreshData();
				LeaderBoard.animation.Play("ShowWindow1");
				
				
				// The play button is hidden after 0.5 s, once the window's show animation is under
				// way.
				Invoke("hidePlaybtn",0.5f);
			}
		}
		void showLeaders(){
			if(FacebookManager.Instance.LoggedIn)
			{
				audio.clip = soundDown;
				audio.Play();
				// If the achievements window is open, it is hidden first and the leaderboard waits
				// 0.5 s for that animation; otherwise it opens at once.
				GameObject f = GameObject.Find("UI_Achievements");
				if(f != null){
					GameObject.Find("UI_Achievements").animation.Play("HideWindow");
					Invoke("ShowLeaderBoards",0.5f);
				}
				else
				{
					Invoke("ShowLeaderBoards",0.0f);
				}
			}
			else
			{
				FBLogin(1);
			}
		}
		void ShowAchievements23(){
			if(GameObject.Find("UI_Achievements") != null)
			{
				return;
			}
			else
			{
				LeaderBoard.SetActive(false);
				// The loading character is turned off so it does not show over the achievements
				// window.
				loadingChar.SetActive(false);
				Achievement.SetActive(true);
				Achievement.animation.Play("ShowWindow1");
				
				
				Invoke("hidePlaybtn",0.5f);
			}
		}
		void showAhieves(){
			if(FacebookManager.Instance.LoggedIn)
			{
				audio.clip = soundDown;
				audio.Play();
				// Mirror of showLeaders: an open leaderboard is hidden and the achievements window
				// opens 0.5 s later.
				GameObject f = GameObject.Find("UI_Leaderboard");
				if(f != null){
					GameObject.Find("UI_Leaderboard").animation.Play("HideWindow");
					loadingChar.SetActive(false);
					Invoke("ShowAchievements23",0.5f);
				}
				else
				{
					Invoke("ShowAchievements23",0.0f);
				}
			}
			else
			{
				FBLogin(2);
			}
		}
		
		/// <summary>
		/// key 1 resumes the leaderboard path and key 2 the achievements path after a successful
		/// login. Other keys only play the sound and hide the play button, and the failure callback
		/// does nothing.
		/// </summary>
		public void FBLogin(int key)
		{
			FacebookManager.Instance.Login("public_profile,user_friends,publish_actions", delegate {
				if(FacebookManager.Instance.LoggedIn)
					{
						audio.clip = soundDown;
						audio.Play();
						Invoke("hidePlaybtn",0.5f);
						if(key == 1){
							GameObject f = GameObject.Find("UI_Achievements");
							if(f != null){
								GameObject.Find("UI_Achievements").animation.Play("HideWindow");
								Invoke("ShowLeaderBoards",0.5f);
							}
							else
							{
								Invoke("ShowLeaderBoards",0.0f);
							}
						}else if(key == 2){
							GameObject f = GameObject.Find("UI_Leaderboard");
							if(f != null){
								GameObject.Find("UI_Leaderboard").animation.Play("HideWindow");
								Invoke("ShowAchievements23",0.5f);
							}
							else
							{
								Invoke("ShowAchievements23",0.0f);
							}
						}
					}
			},
			delegate(string reason) {
			});
		}
		
		void SyncAchivements()
		{
			calculateHighScoreTotal();
			checkAchievements();
		}
		
		/// <summary>
		/// Adds up stars over stages 1–11 and levels 1–12, which is 132 keys. A stored value above
		/// 1 adds value minus 1; a value of 1 or less adds itself. So 3 adds 2, 1 adds 1, and 0
		/// adds 0.
		/// </summary>
		void checkAchievements(string nothing = "")
		{
			
			int[] thresholds = new int[] {1,12,36,60,100,150,200,264,330,396};
			string[] achievementNames = new string[] {"First ShibShib", "12 ShibShibs", "36 ShibShibs", "60 ShibShibs", "100 ShibShibs", "150 ShibShibs", "200 ShibShibs", "264 ShibShibs", "330 ShibShibs", "396 ShibShibs"};
			
			int totalStars = 0;
			
			for(int i=1;i<12;i++)
			{
				for(int X=1;X<13;X++)
				{
					string scoreString = "SCORE_"+i.ToString()+"_"+X.ToString();
					if(localPersStore.GetInt(scoreString)-1 <= 0)
					{
						totalStars += localPersStore.GetInt(scoreString);
					}
					else
					{
						totalStars += localPersStore.GetInt(scoreString)-1;
					}
				}
			}
			
				// Index i of thresholds is the threshold for achievementNames[i]; both arrays need the same
				// length.
				for(int i = 0;i<achievementNames.Length;i++)
				{
					if(totalStars >= thresholds[i] && localPersStore.GetInt(achievementNames[i]) == 1)
					{
					}
				}
		}
		
		/// <summary>
		/// Sums the HIGH_SCORE keys over the same 11×12 grid and logs the total only when it is
		/// positive.
		/// </summary>
		void calculateHighScoreTotal()
		{
			int totalHighScore = 0;
			
			for(int i=1;i<12;i++)
			{
				for(int X=1;X<13;X++)
				{					
					string scoreString = "HIGH_SCORE_"+i.ToString()+"_"+X.ToString();
					totalHighScore += localPersStore.GetInt(scoreString);
				}
			}
			
			if(totalHighScore > 0){
				Debug.Log("AAAAAAAAAAAAAAAAAAAAAAAAA " + totalHighScore);
			}
		}
}
