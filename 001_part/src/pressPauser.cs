/*
 * Turns a sprite into a multi-purpose button for the pause and score screens. Inspector flags
 * choose each instance's action, and OnInput runs the first matching branch when a left click
 * reaches the sprite while PERMIT is true. Start wires the input callback, hides the pressed-state
 * child sprite and reapplies the mute settings saved in the PlayerPrefs keys mSFX and mMusic.
 * Level navigation writes stage_sel, curlev, emp and tolev before loading a scene, and most
 * branches first stop the Manager_CS routines through cancelall or the ISN and ISR helpers. On
 * Android, static Java calls post a score message, request a token and push achievements and a
 * summed high score.
 */
using UnityEngine;
using Facebook;

public class pressPauser : MonoBehaviour {
	
	/// <summary>
	/// OnInput tests the action flags in a fixed order: isTW (only while fully opaque), isClose,
	/// isReplay, isWRanking, isFRanking, isSelect, isNext, isSFX, isPalringo, isMusic. Only the
	/// first true one runs. isClose defaults to true, so an instance that sets a later flag must
	/// clear isClose, or the close branch wins.
	/// </summary>
	public bool isReplay,isSelect,isWRanking,isFRanking,isClose = true,isNext,isMusic,isSFX;
	
	public bool isPalringo;
	
	/// <summary>
	/// Pressed-state sprite. It starts as the first child, but the mute toggles repoint it at this
	/// object's own sprite and back, so it is not always the child.
	/// </summary>
	OTSprite buttDown;
	
	public GameObject HidePauseButton,LeaderBoard;
	
	/// <summary>
	/// When false, OnInput returns at once and every click is ignored.
	/// </summary>
	public bool PERMIT = true;
	public bool isTW;
	
	public AudioClip soundDown,soundUp;
	
	GameObject loadingChar;
	
	PersistentStore localPersStore;
	
	/// <summary>
	/// Guards the next-level branch, so repeated clicks before the scene loads advance curlev only
	/// once.
	/// </summary>
	private bool once = true;
	
	bool isPaused;
	
	/// <summary>
	/// Set when the close branch sends the pause panel away.
	/// </summary>
	public bool isGoingUp;
	
	/// <summary>
	/// Keeps the child sprite captured in Start, so the mute toggles can point buttDown back at it
	/// after swapping to the own sprite.
	/// </summary>
	public OTSprite buttDownO;
	
	/// <summary>
	/// Scene name built by the next branch and loaded by ISN.
	/// </summary>
	string nextLevel;
	
	void Start () {
		loadingChar = GameObject.Find ("LoadingChar");
		// Persistent store shared by the high-score, score and achievement lookups below.
		localPersStore = PersistentStore.GetInstance("shibshib");
		// Routes this sprite's input to OnInput; without this line clicks do nothing.
		GetComponent<OTSprite>().onInput = OnInput ;
		buttDown = transform.GetChild(0).GetComponent<OTSprite>();
		
		// Every instance except FriendsRank starts with its pressed child hidden. The ranking
		// branches return early while that child is visible.
		if (gameObject.name != "FriendsRank")
		buttDown.visible = false;
		
		buttDownO = buttDown;
		
		// The audio property is used below and in OnInput, so a source is added when none exists.
		if (!gameObject.GetComponent<AudioSource>()) {
			gameObject.AddComponent<AudioSource>();
		}
		
		// Any instance, not only the effects button, silences its own click source when effects
		// are muted.
		if (PlayerPrefs.GetInt ("mSFX",0)==1) {
		audio.volume = 0;
		}
		
		// Reapplies a saved effects mute on load. Non-looping sources are zeroed, except those on
		// objects named Main Camera, amb and HUD; SetInt writes back the value just read.
		if (isSFX && PlayerPrefs.GetInt ("mSFX",0)==1) {
			Debug.Log ("MUTE SFX");
			PlayerPrefs.SetInt("mSFX",1);
			
			foreach (AudioSource au in FindObjectsOfType(typeof(AudioSource)) as AudioSource[]) {
				if (!au.loop && au.transform.name != "Main Camera" && au.transform.name != "amb" && au.transform.name != "HUD") {
					au.volume = 0;
					
				}
			}
			// Muted look: buttDown now points at the own sprite, which is hidden, and the child is
			// shown, so the unmute branch can swap them back.
			buttDown = GetComponent<OTSprite>();
			buttDown.visible = false;
			buttDownO.visible = true;
		}
		
		// Reapplies a saved music mute by zeroing every looping source plus the HUD and
		// Stage_Jordan_g sources. HUD is looked up without a null check, so the scene needs it.
		if (isMusic && PlayerPrefs.GetInt ("mMusic",0)==1) {
			Debug.Log ("MUTE Music");
			PlayerPrefs.SetInt("mMusic",1);
			if (GameObject.Find ("Stage_Jordan_g")) {
			GameObject.Find ("Stage_Jordan_g").audio.volume = 0;
			}
			GameObject.Find ("HUD").audio.volume = 0;
			foreach (AudioSource au in FindObjectsOfType(typeof(AudioSource)) as AudioSource[]) {
				if (au.loop) {
					au.volume = 0;
					
				}
			}
			buttDown = GetComponent<OTSprite>();
			buttDown.visible = false;
			buttDownO.visible = true;
		}
		
		
	}
	
	void Update () {
	}
	
    public void OnInput(OTObject owner){
		if (!PERMIT) 
			return;
		
		// Acts only on the frame the left button goes down; other input calls do nothing.
		if (Input.GetMouseButtonDown(0)) {
			
			// A ranking tab whose pressed child shows is already the active tab, so clicking it
			// again is ignored.
			if (isWRanking || isFRanking) {
				if (buttDown.visible) 	return;
			}
			
			// Every accepted click sets the Manager's externalPerm and makes JoyTest draggable
			// before any branch runs.
			if (GameObject.Find ("Manager")) {
				GameObject.Find ("Manager").GetComponent<Manager_CS>().externalPerm = true;
			}
			
			if (GameObject.Find ("JoyTest")) {
				GameObject.Find ("JoyTest").GetComponent<OTSprite>().draggable = true;
			}
			buttDown.visible = false;
			
			
			// checkP sets alpha to 1 after takeScreen. Below full opacity, control falls through
			// to the other flags.
			if (isTW && GetComponent<OTSprite>().alpha == 1) {
				
				if (Application.platform == RuntimePlatform.Android && Application.internetReachability != NetworkReachability.NotReachable) {
					string stage_sell = "";
					// stage_sel is zero-based, so adding 1 maps 0 to 9 onto ten stage names; any
					// other value leaves the name empty. Example: stage_sel 2 and curlev 5 give
					// levelSel "Egypt-5" and levelCode "HIGH_SCORE_3_5".
					if (PlayerPrefs.GetInt ("stage_sel") + 1 == 1) {
						stage_sell = "Jordan";
					}
					if (PlayerPrefs.GetInt ("stage_sel") + 1 == 2) {
						stage_sell = "Lebanon";
					}
					if (PlayerPrefs.GetInt ("stage_sel") + 1 == 3) {
						stage_sell = "Egypt";
					}
					if (PlayerPrefs.GetInt ("stage_sel") + 1 == 4) {
						stage_sell = "Sudan";
					}
					if (PlayerPrefs.GetInt ("stage_sel") + 1 == 5) {
						stage_sell = "Syria";
					}
					if (PlayerPrefs.GetInt ("stage_sel") + 1 == 6) {
						stage_sell = "UAE";
					}
					if (PlayerPrefs.GetInt ("stage_sel") + 1 == 7) {
						stage_sell = "Saudi Arabia";
					}
					if (PlayerPrefs.GetInt ("stage_sel") + 1 == 8) {
						stage_sell = "Kuwait";
					}
					if (PlayerPrefs.GetInt ("stage_sel") + 1 == 9) {
						stage_sell = "Morocco";
					}
					if (PlayerPrefs.GetInt ("stage_sel") + 1 == 10) {
						stage_sell = "Yemen";
					}
					string levelSel = string.Empty + stage_sell + "-" + PlayerPrefs.GetInt ("curlev").ToString ();
					string levelCode = "HIGH_SCORE_" + (PlayerPrefs.GetInt ("stage_sel")+1) + "_" + PlayerPrefs.GetInt ("curlev");
					// Calls the static Java showTweet with a message holding Manager_CS.getPoints
					// and the stored best for levelCode.
					using (AndroidJavaClass iab = new AndroidJavaClass("com.mivirix.iab.IAB"))
						iab.CallStatic("showTweet", "Check out my score in Level "+levelSel+": "+GameObject.Find ("Manager").GetComponent<Manager_CS>().getPoints().ToString () +
							" (Best: " + localPersStore.GetInt(levelCode).ToString() +
							"). Play ShibShib War now!");
				}
				
			} else if (isClose) {
				// Close: resumes time, re-enables the joystick, fades Back_Black-1 to alpha 0 over
				// 0.5 s and tweens the Pause Back child of Pauser upward in steps of 768 units.
				Time.timeScale = 1;
				GameObject.Find ("JoyTest").GetComponent<OTSprite>().draggable = true;
				GameObject g =  GameObject.Find ("Pauser");
				GameObject g1 = g.transform.FindChild ("Pause Back").gameObject;
				Debug.Log (g1.transform.position.x);
				new OTTween(GameObject.Find ("Back_Black-1").GetComponent<OTSprite>(), 0.5f, OTEasing.Linear)
					.Tween("alpha",0);
				new OTTween(g1.transform,0.5f,OTEasing.Linear)
					.Tween("localPosition",new Vector3(g1.transform.localPosition.x,g1.transform.position.y+768,g1.transform.position.z));
				new OTTween(g1.transform,0.5f,OTEasing.Linear)
					.Tween("localPosition",new Vector3(g1.transform.localPosition.x,g1.transform.position.y+768*2,g1.transform.position.z));
				isGoingUp = true;
			}else if (isReplay) {
				buttDown.visible = true;
				Time.timeScale = 1;
				
				// A negative zoom means the view is zoomed out. Back_Black-1 is then made opaque,
				// given depth -999 and sized to four times the screen, so it covers the view
				// during the reload.
				if (OT.view.zoom<0) {
				GameObject.Find ("Back_Black-1").GetComponent<OTSprite>().alpha = 1;
				GameObject.Find ("Back_Black-1").GetComponent<OTSprite>().depth = -999;
				GameObject.Find ("Back_Black-1").GetComponent<OTSprite>().size = new Vector2(Screen.width*4,Screen.height*4);
				}
				
				// Pending Invokes here and on the Manager are cancelled, the zooms routine is
				// stopped and cancelall runs before zoom resets. ISR then reloads the current
				// scene.
				CancelInvoke();
				GameObject.Find ("Manager").GetComponent<Manager_CS>().CancelInvoke ();
				if (GameObject.Find ("Manager").GetComponent<Manager_CS>().zooms != null && GameObject.Find ("Manager").GetComponent<Manager_CS>().zooms.isRunning) {
					GameObject.Find ("Manager").GetComponent<Manager_CS>().zooms.Stop ();
				}
				GameObject.Find ("Manager").GetComponent<Manager_CS>().cancelall();
				OT.view.zoom = 0;
				ISR();
			} else if (isWRanking) {
				// World tab: over 0.2 s, FriendsRank slides to x -189.8191 and this button to x
				// -303. The other tab shows unpressed, this one pressed, and showGlobal runs after
				// 0.5 s.
				GameObject g = GameObject.Find ("FriendsRank");
				
				new OTTween(g.transform,0.2f,OTEasing.Linear)
					.Tween("localPosition",new Vector3(-189.8191f,g.transform.localPosition.y,g.transform.localPosition.z));
				new OTTween(transform,0.2f,OTEasing.Linear)
					.Tween("localPosition",new Vector3(-303,transform.localPosition.y,transform.localPosition.z));
				g.GetComponent<pressPauser>().buttDown.visible = false;
				
				buttDown.visible = true;
				Invoke ("showGlobal",0.5f);
			}else if (isFRanking) {
				// Friends tab mirrors the world tab with WorldRank, but first shows loadingChar
				// and later calls showPrivate.
				GameObject g = GameObject.Find ("WorldRank");
				
				new OTTween(g.transform,0.2f,OTEasing.Linear)
					.Tween("localPosition",new Vector3(-189.8191f,g.transform.localPosition.y,g.transform.localPosition.z));
				new OTTween(transform,0.2f,OTEasing.Linear)
					.Tween("localPosition",new Vector3(-303,transform.localPosition.y,transform.localPosition.z));
				g.GetComponent<pressPauser>().buttDown.visible = false;
				
				buttDown.visible = true;
				
				loadingChar.SetActive (true);
				
				Invoke ("showPrivate",0.5f);
			} else if (isSelect) {
			
				
				buttDown.visible = true;
				
				if (OT.view.zoom<0) {
				GameObject.Find ("Back_Black-1").GetComponent<OTSprite>().alpha = 1;
				GameObject.Find ("Back_Black-1").GetComponent<OTSprite>().depth = -999;
				GameObject.Find ("Back_Black-1").GetComponent<OTSprite>().size = new Vector2(Screen.width*4,Screen.height*4);
				}
				
				CancelInvoke();
				
				OT.view.zoom = 0;
				
				if (GameObject.Find ("Manager").GetComponent<Manager_CS>().m2 != null && GameObject.Find ("Manager").GetComponent<Manager_CS>().m2.isRunning) {
					GameObject.Find ("Manager").GetComponent<Manager_CS>().m2.Stop ();
				}
				
				if (GameObject.Find ("Manager").GetComponent<Manager_CS>().m1 != null && GameObject.Find ("Manager").GetComponent<Manager_CS>().m1.isRunning) {
					GameObject.Find ("Manager").GetComponent<Manager_CS>().m1.Stop();
				}
				GameObject.Find ("Manager").GetComponent<Manager_CS>().cancelall();
				
				
				Time.timeScale = 1;
				
				Debug.Log ("OOPP");
				// emp and tolev are set before emptyScene loads. tolev is chosen in order:
				// NELevel_1_12 with a Winner object and bought not 1 gives levelSelect2. Otherwise
				// Android, iPhone or the macOS editor give levelSelect, then bought 1 gives
				// levelSelect2BUY, and anything else gives levelSelect2.
				PlayerPrefs.SetString ("emp", "emptySceneLoading3");
				
				if (Application.loadedLevelName == "NELevel_1_12" && GameObject.Find ("Winner") && PlayerPrefs.GetInt ("bought")!=1) {
					PlayerPrefs.SetString("tolev","levelSelect2");
				}
				else if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.OSXEditor) {
					PlayerPrefs.SetString("tolev","levelSelect");
				} else if (PlayerPrefs.GetInt("bought",0) == 1) {
					PlayerPrefs.SetString("tolev","levelSelect2BUY");
				}else {
					PlayerPrefs.SetString("tolev","levelSelect2");
				}
				
				// A second round of cancellation (Invokes, zooms, cancelall) runs right before
				// emptyScene loads.
				CancelInvoke();
				GameObject.Find ("Manager").GetComponent<Manager_CS>().CancelInvoke ();
				if (GameObject.Find ("Manager").GetComponent<Manager_CS>().zooms != null && GameObject.Find ("Manager").GetComponent<Manager_CS>().zooms.isRunning) {
					GameObject.Find ("Manager").GetComponent<Manager_CS>().zooms.Stop ();
				}
				GameObject.Find ("Manager").GetComponent<Manager_CS>().cancelall();
				Application.LoadLevel ("emptyScene");
				
			} else if (isNext) {
			
				if (once) {
					audio.Play();
					once = false;
					buttDown.visible = true;
					
					Time.timeScale = 1;
					
					// A stage holds 12 levels. Past level 12, stage_sel increments, Unlocked_ plus
					// the new value is set, and the game returns to levelSelect. Example:
					// stage_sel 0 with curlev 12 sets stage_sel 1 and Unlocked_1.
					if (PlayerPrefs.GetInt("curlev") + 1 > 12) {
						PlayerPrefs.SetInt ("stage_sel",  PlayerPrefs.GetInt ("stage_sel")+1);
						int Next_Level = PlayerPrefs.GetInt ("stage_sel");			
						UnlockNextLevel(Next_Level);
						
						PlayerPrefs.SetString ("emp", "emptySceneLoading3");
						
						PlayerPrefs.SetString("tolev","levelSelect");
						
						Application.LoadLevel("emptyScene");
						
						return;
					}
					// Otherwise curlev advances: stage_sel 1 and curlev 4 become curlev 5, giving
					// lvl "NELevel_2_5".
					PlayerPrefs.SetInt("curlev",PlayerPrefs.GetInt("curlev") + 1);
					
					if (OT.view.zoom<0) {
					GameObject.Find ("Back_Black-1").GetComponent<OTSprite>().alpha = 1;
					GameObject.Find ("Back_Black-1").GetComponent<OTSprite>().depth = -999;
					GameObject.Find ("Back_Black-1").GetComponent<OTSprite>().size = new Vector2(Screen.width*4,Screen.height*4);
					}
					
					OT.view.zoom = 0;
					
					GameObject.Find ("Manager").GetComponent<Manager_CS>().CancelInvoke();
					
					if (GameObject.Find ("Manager").GetComponent<Manager_CS>().zooms != null && GameObject.Find ("Manager").GetComponent<Manager_CS>().zooms.isRunning) {
						GameObject.Find ("Manager").GetComponent<Manager_CS>().zooms.Stop ();
					}
					
					string lvl;
					
					// Both branches build the same name, NELevel_ plus stage number plus _ plus
					// curlev.
					if (PlayerPrefs.GetInt("stage_sel") + 1 == 1) {
						lvl = "NELevel_" +  (PlayerPrefs.GetInt("stage_sel") + 1)
							+"_" + PlayerPrefs.GetInt ("curlev");
					} else {
						lvl = "NELevel_" +  (PlayerPrefs.GetInt("stage_sel") + 1)
							+"_" + PlayerPrefs.GetInt ("curlev");
					}
					
					Debug.Log (lvl);
					// emp is overwritten with lvl a few lines later, and tolev also holds lvl. ISN
					// then loads nextLevel directly, not through emptyScene.
					PlayerPrefs.SetString ("emp", "emptySceneLoading");
					PlayerPrefs.SetString("tolev",lvl);
					CancelInvoke();
					
					PlayerPrefs.SetString ("emp", lvl);
					
					GameObject.Find ("Manager").GetComponent<Manager_CS>().cancelall();
					
					nextLevel = lvl;
					ISN();
				}
			} else if (isSFX) {
				// mSFX 0 means effects are on. Muting zeroes the same non-looping sources as Start
				// and swaps buttDown to the own sprite.
				if (PlayerPrefs.GetInt ("mSFX",0) == 0) {
					Debug.Log ("MUTE SFX");
					PlayerPrefs.SetInt("mSFX",1);
					
					foreach (AudioSource au in FindObjectsOfType(typeof(AudioSource)) as AudioSource[]) {
						Debug.Log (au.transform.name);
						if (!au.loop && au.transform.name != "Main Camera" && au.transform.name != "amb" && au.transform.name != "HUD") {
							au.volume = 0;
						
						
							
						}
					}
					buttDown = GetComponent<OTSprite>();
					buttDown.visible = false;
					buttDownO.visible = true;
				} else {
					// Unmuting restores those sources to volume 1, shows the own sprite and hides
					// the child again through buttDownO, then plays this button's click.
					PlayerPrefs.SetInt ("mSFX",0);
					Debug.Log ("NORMAL SFX");
					foreach (AudioSource au in FindObjectsOfType(typeof(AudioSource)) as AudioSource[]) {
						if (!au.loop && au.transform.name != "Main Camera" && au.transform.name != "amb" && au.transform.name != "HUD") {
							au.volume = 1;
						}
					}
					buttDown.visible = true;
					buttDown = buttDownO;
					buttDown.visible = false;
					audio.Play ();
				}
			} else if (isPalringo) {
				// When the stored connection flag is 1, the click does nothing.
				if (PlayerPrefs.GetInt ("ConnectedToPalringo",0) == 1) {
					
				} else {
					// Otherwise it plays soundDown, asks the native activity for a token, runs
					// SyncAchivements after 1 second and logs a FlurryAgent event.
					audio.clip = soundDown;
					audio.Play ();
					using (AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
						using (AndroidJavaObject objActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity")) {
							using (AndroidJavaClass plugClass = new AndroidJavaClass("com.palringo.shibshibwar.UnityPlayerNativeActivity"))
								plugClass.CallStatic ("requesPalringotToken");
						}
					}
					
					Invoke ("SyncAchivements",1);
					string name1 = "Palringo button on score screen was clicked ";
					FlurryAgent.Instance.logEvent(name1);
				}
			} else if (isMusic) {
				// Muting music zeroes looping sources and the HUD and stage sources. Unmuting
				// leaves volumes alone and calls Manager_CS.ambMusic instead.
				if (PlayerPrefs.GetInt ("mMusic",0) == 0) {
					Debug.Log ("MUTE mMusic");
					PlayerPrefs.SetInt("mMusic",1);
					if (GameObject.Find ("Stage_Jordan_g")) {
					GameObject.Find ("Stage_Jordan_g").audio.volume = 0;
					}
					GameObject.Find ("HUD").audio.volume = 0;
					foreach (AudioSource au in FindObjectsOfType(typeof(AudioSource)) as AudioSource[]) {
						if (au.loop) {
							au.volume = 0;
						}
					}
					buttDown = GetComponent<OTSprite>();
					buttDown.visible = false;
					buttDownO.visible = true;
				} else {
					PlayerPrefs.SetInt ("mMusic",0);
					Debug.Log ("NORMAL SFX");
					
					GameObject.Find ("Manager").GetComponent<Manager_CS>().ambMusic ();
					
					buttDown.visible = true;
					buttDown = buttDownO;
					buttDown.visible = false;
				}
			}
        }
    }
	
	/// <summary>
	/// Next_Level is the already incremented, zero-based stage_sel, so Unlocked_ keys use the
	/// zero-based index.
	/// </summary>
	public void UnlockNextLevel(int Next_Level) {
		Debug.Log("Next_Level is " + Next_Level);
		PlayerPrefs.SetInt ("Unlocked_"+Next_Level,1);
	}
	void showGlobal() {
		
	}
	
	/// <summary>
	/// LeaderBoard is activated before the login check. When already logged in, loadingChar is
	/// hidden; otherwise FBLogin handles it.
	/// </summary>
	void showPrivate() {
		LeaderBoard.SetActive (true);
		if (FacebookManager.Instance.LoggedIn) {
			loadingChar.SetActive (false);
			LeaderBoard.SetActive (true);
		} else {
			FBLogin ();
		}
	}
	
	/// <summary>
	/// Asks for three permissions. Only the success callback, once logged in, hides loadingChar;
	/// the failure callback ignores its reason, so loadingChar stays shown.
	/// </summary>
	public void FBLogin(){
		FacebookManager.Instance.Login("public_profile,user_friends,publish_actions", delegate() {
			
			if (FacebookManager.Instance.LoggedIn) {
				loadingChar.SetActive (false);
				LeaderBoard.SetActive (true);
			}
        }, delegate(string reason) {
        });
    }
	
	public void takeScreen2() {
	}
	
	/// <summary>
	/// checkP runs after 1.5 s and makes this sprite and FB button(Clone) fully opaque, which
	/// enables the share branch of OnInput.
	/// </summary>
	public void takeScreen() {
		Invoke ("takeScreen2",0.5f);
		Invoke ("checkP",1.5f);
	}
	
	void checkP() {
		GetComponent<OTSprite>().alpha = 1;
		GameObject.Find ("FB button(Clone)").GetComponent<OTSprite>().alpha = 1;
	}
	
	/// <summary>
	/// Stops m2 and m1 when running and calls cancelall before loading. nextLevel must already be
	/// set, as the next branch does.
	/// </summary>
	void ISN () {
		if (GameObject.Find ("Manager").GetComponent<Manager_CS>().m2 != null && GameObject.Find ("Manager").GetComponent<Manager_CS>().m2.isRunning) {
					GameObject.Find ("Manager").GetComponent<Manager_CS>().m2.Stop ();
				}
				
				if (GameObject.Find ("Manager").GetComponent<Manager_CS>().m1 != null && GameObject.Find ("Manager").GetComponent<Manager_CS>().m1.isRunning) {
					GameObject.Find ("Manager").GetComponent<Manager_CS>().m1.Stop();
				}
				GameObject.Find ("Manager").GetComponent<Manager_CS>().cancelall();
		
		Application.LoadLevel (nextLevel);
	}
	
	/// <summary>
	/// Same cleanup as ISN, then reloads the current scene by index.
	/// </summary>
	void ISR () {
		if (GameObject.Find ("Manager").GetComponent<Manager_CS>().m2 != null && GameObject.Find ("Manager").GetComponent<Manager_CS>().m2.isRunning) {
					GameObject.Find ("Manager").GetComponent<Manager_CS>().m2.Stop ();
				}
				
				if (GameObject.Find ("Manager").GetComponent<Manager_CS>().m1 != null && GameObject.Find ("Manager").GetComponent<Manager_CS>().m1.isRunning) {
					GameObject.Find ("Manager").GetComponent<Manager_CS>().m1.Stop();
				}
				GameObject.Find ("Manager").GetComponent<Manager_CS>().cancelall();
		Application.LoadLevel (Application.loadedLevel);
	}
	
	/// <summary>
	/// Same cleanup, but it restores time scale instead of loading a scene.
	/// </summary>
	void ts1() {
		if (GameObject.Find ("Manager").GetComponent<Manager_CS>().m2 != null && GameObject.Find ("Manager").GetComponent<Manager_CS>().m2.isRunning) {
					GameObject.Find ("Manager").GetComponent<Manager_CS>().m2.Stop ();
				}
				
				if (GameObject.Find ("Manager").GetComponent<Manager_CS>().m1 != null && GameObject.Find ("Manager").GetComponent<Manager_CS>().m1.isRunning) {
					GameObject.Find ("Manager").GetComponent<Manager_CS>().m1.Stop();
				}
				GameObject.Find ("Manager").GetComponent<Manager_CS>().cancelall();
		Time.timeScale = 1;
	}
	
	void checkAchievements(string nothing = "") {
		
		int[] totals = new int[] {1,12,36,60,100,150,200,264,330,396 };
		
		string[] total_messages = new string[] {
			"First ShibShib", "12 ShibShibs", "36 ShibShibs",
			"60 ShibShibs", "100 ShibShibs", "150 ShibShibs",
			"200 ShibShibs", "264 ShibShibs", "330 ShibShibs","396 ShibShibs"
		};
		
			// Sums SCORE_i_j over stages 1 to 11 and levels 1 to 12, counting one less than any
			// stored value above 1. Example: 0 counts 0, 1 counts 1, 2 counts 1, 3 counts 2.
			int total = 0;
			
			for (int i =1 ; i <12 ; i++){
					for (int j =1 ; j <13 ; j++){
						string LEVEL = "SCORE_" + i + "_" + j;
						if (localPersStore.GetInt(LEVEL) - 1 <= 0)
							total += localPersStore.GetInt(LEVEL);
						else if (localPersStore.GetInt(LEVEL) - 1 > 0)
							total += localPersStore.GetInt(LEVEL) - 1;
					}
			}
			
		// The index sent to the plugin is the position in total_messages, so reordering that array
		// changes which achievement is awarded. Every entry flagged 1 is sent again on each call.
		for (int i=0; i < total_messages.Length; i++) {
			if (localPersStore.GetInt (total_messages[i]) == 1) {
				using (AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
					using (AndroidJavaObject objActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity")) {
						using (AndroidJavaClass plugClass = new AndroidJavaClass("com.palringo.shibshibwar.UnityPlayerNativeActivity"))
							plugClass.CallStatic ("awardPalringoAchievement",i);
					}
				}
				}
			
		}
		
		
	}
	
	/// <summary>
	/// Sets val's key to 1 only when val exactly matches one of the ten names. Save runs either
	/// way.
	/// </summary>
	void SaveEncryptedAchievement(string val) {
		
		string[] total_messages = new string[] 
		{"First ShibShib", "12 ShibShibs", "36 ShibShibs",
			"60 ShibShibs", "100 ShibShibs", "150 ShibShibs",
			"200 ShibShibs", "264 ShibShibs", "330 ShibShibs","396 ShibShibs"}
		;
		
		
					for (int u = 0; u < total_messages.Length; u++ ) {
						if (total_messages[u] == val) {
							localPersStore.Set (total_messages[u], 1);
						}
					}
		
		localPersStore.Save ();
	}
	
	/// <summary>
	/// Order of steps: native achievement sync, then the summed high score, then re-sending the
	/// flagged achievements.
	/// </summary>
	void SyncAchivements() {
		
		using (AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
			using (AndroidJavaObject objActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity")) {
				using (AndroidJavaClass plugClass = new AndroidJavaClass("com.palringo.shibshibwar.UnityPlayerNativeActivity"))
					plugClass.CallStatic ("SyncAchievements");
			}
		}
		
		calculateHighScoreTotal();
		
		checkAchievements ();
	}

	/// <summary>
	/// Runs the replay branch's cleanup from code: sets isReplay, resumes time, covers the view if
	/// zoomed out, stops the Manager's routines, resets zoom, then calls ISR.
	/// </summary>
	public void Purchased_replayScene(){
		isReplay = true;
		Time.timeScale = 1;
				if (OT.view.zoom<0) {
				GameObject.Find ("Back_Black-1").GetComponent<OTSprite>().alpha = 1;
				GameObject.Find ("Back_Black-1").GetComponent<OTSprite>().depth = -999;
				GameObject.Find ("Back_Black-1").GetComponent<OTSprite>().size = new Vector2(Screen.width*4,Screen.height*4);
				}
				GameObject.Find ("Manager").GetComponent<Manager_CS>().CancelInvoke ();
				if (GameObject.Find ("Manager").GetComponent<Manager_CS>().zooms != null && GameObject.Find ("Manager").GetComponent<Manager_CS>().zooms.isRunning) {
					GameObject.Find ("Manager").GetComponent<Manager_CS>().zooms.Stop ();
				}
				GameObject.Find ("Manager").GetComponent<Manager_CS>().cancelall();
				OT.view.zoom = 0;
				ISR();
				Application.LoadLevel (Application.loadedLevel);
	}

	/// <summary>
	/// Adds the 132 keys HIGH_SCORE_i_j (stages 1 to 11, levels 1 to 12), the same format the share
	/// message reads. The total is sent only when positive, so a player with no scores sends
	/// nothing.
	/// </summary>
	void calculateHighScoreTotal() {
    		int totalScore = 0;

		for (int i =1 ; i <12 ; i++){
				for (int j =1 ; j <13 ; j++){
					string LEVEL = "HIGH_SCORE_" + i + "_" + j;
					totalScore += localPersStore.GetInt(LEVEL);
				}
		}
		if (totalScore>0)
		{
			using (AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
				using (AndroidJavaObject objActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity")) {
					using (AndroidJavaClass plugClass = new AndroidJavaClass("com.palringo.shibshibwar.UnityPlayerNativeActivity"))
						plugClass.CallStatic ("setPalringoScore", totalScore);
				}
			}
		}
	}
}
