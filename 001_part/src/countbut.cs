/*
 * A country button on a paged selection screen works out whether its country is unlocked, and
 * turns a tap into a scene load or a purchase request. Start looks up the purchase listener, the
 * shared "shibshib" store and the countrysel pager on the main camera. It also widens the backdrop
 * for the screen shape and hooks the sprite's input and mouse-exit callbacks. Then it unlocks the
 * button from stored scores (purchaseID 4) or a stored purchase marker. OnInput shows the pressed
 * sprite and sets pager.allow to false on press. A release with little drag stores the pager's
 * page as the selected stage and calls lod_evsavik, which loads levelSelect2 or starts the
 * purchase flow.
 */
using UnityEngine;
using System;
using Parse;

public class countbut : MonoBehaviour {

	/// <summary>
	/// Besides forming the "Bought_Countries_" key, a value of 3 routes taps to achievement syncing
	/// and a value of 4 unlocks by scores.
	/// </summary>
	public int purchaseID;

	public int countryID;
	public bool unlocked;
	bool FT = true;
	public OTSprite buttDown;
	public OTSprite background;
	public Texture unlockBG;
	/// <summary>
	/// This is the countrysel on "Main Camera". Its allow, diff and curpage fields are read and
	/// written here.
	/// </summary>
	countrysel pager;
	
	private PersistentStore localPersStore;

	public GameObject CountryPurchase;

	private bool shaking;
	private float ShakingAmount;
	
	
	public static GameObject Locker;
	
	private GameObject OpenIABListener;
	private OpenIABTest openIABObj;
	private bool allowedEntry;
	private float aspect;
	
	public AudioClip soundDown;

  	public AudioClip soundUp;
	public AudioClip LockShaking;

  	/// <summary>
  	/// This is set on a press over this sprite and cleared by a release that passes the drag
  	/// checks. A release without a prior press here is ignored.
  	/// </summary>
  	bool down;
	int shakeCount;
	Transform lockTransform;
	Vector3 tpos;

  	public void finishedConnecting()
  	{
  		checkLebanon();
  	}

	void checkLebanon()
	{
	}
	
	/// <summary>
	/// For purchaseID 4 only, the button unlocks when every SCORE_i_x for stages 1 to 10 and levels
	/// 1 to 12 holds at least 1. A stored 0 gives -1 here and clears the flag, and nothing sets the
	/// flag back.
	/// </summary>
	void checkYemen()
	{
		if(purchaseID == 4)
		{
			bool allHighScoresSet = true;
			for(int i = 1;i<11;i++)
			{
				for(int x = 1;x<13;x++)
				{
					string key = "SCORE_" + i + "_" + x;
					int value = localPersStore.GetInt(key);
					value = value - 1;
					if(value < 0)
					{
						allHighScoresSet = false;
						break;
					}
					
				}
			}
			if(allHighScoresSet)
			{
				unlocked = true;
				buttDown.visible = true;
			    // FindChild returns null when the parent has no child of that name, so "lock" and
			    // "YemenConnect" must exist under the parent or this line throws.
			    transform.parent.FindChild("lock").gameObject.SetActive(false);
			    background.image = unlockBG;
				transform.parent.FindChild("YemenConnect").gameObject.SetActive(false);
				
			}

			
		}
	}
		
	void checkIAPPack()
	{
		// The purchase marker is a string equal to its own key. Any other stored value leaves the
		// state alone, so this never re-locks a button that checkYemen unlocked.
		if(localPersStore.GetString("Bought_Countries_"+purchaseID)=="Bought_Countries_"+purchaseID)
		{
			unlocked = true;
			buttDown.visible = true;
		    background.image = unlockBG;
		    transform.parent.FindChild("lock").gameObject.SetActive(false);
		}
	}
	
	// Use this for initialization
	void Start () {
		
		// The object name must match exactly as written. If the object is absent, the next line
		// throws.
		OpenIABListener = GameObject.Find("OpenIABEventLestener");
		openIABObj = OpenIABListener.GetComponent<OpenIABTest>();
		
		PlayerPrefs.SetInt("YesNoClicked",0);

		localPersStore = PersistentStore.GetInstance("shibshib");
		
		
		// This is the screen's width-to-height ratio scaled by 768/1024, so 1024x768 gives 1.0 and
		// 1920x1080 gives about 1.33, widening the backdrop by a third.
		aspect = (float)Screen.width/(float)Screen.height*768f/1024f;
		
		// The backdrop is the parent's child at index 1. Only its width is scaled.
		GameObject backdrop = transform.parent.GetChild(1).gameObject;
		backdrop.GetComponent<OTSprite>().size = new Vector2( aspect*backdrop.GetComponent<OTSprite>().size.x*1f,1f*backdrop.GetComponent<OTSprite>().size.y*1f);
		
		GetComponent<OTSprite>().onInput = OnInput;
		
		buttDown.visible = false;
		pager = GameObject.Find("Main Camera").GetComponent<countrysel>();
		
		// Leaving the sprite sets pager.allow back to true and drops the pressed look.
		GetComponent<OTSprite>().onMouseExitOT = onDragEnd;
		if(!GetComponent<AudioSource>())
    	{
      		gameObject.AddComponent<AudioSource>();
    	}
    	
    	// A stored mSFX of 1 means sound effects are muted.
    	if(PlayerPrefs.GetInt("mSFX",0)==1)
    	{
    		audio.volume = 0f;
    	}
    	
    	checkLebanon();
    	// checkYemen runs before checkIAPPack. Either one can set unlocked, and neither clears it.
    	checkYemen();
    	Debug.Log(gameObject.name+" , "+purchaseID);
    	Debug.Log("is unlocked : "+unlocked);
    	checkIAPPack();
    	
    	// Locked buttons hide their count display, except for purchaseID 0.
    	if(!unlocked && purchaseID != 0)
    		transform.parent.FindChild("NumberOfShibShibs").gameObject.SetActive(false);
	}
	
	void onDragEnd(OTObject owner)
	{
		pager.allow = true;
			if(!unlocked)
			{
				buttDown.visible = false;
			}
		
	}
	
	/// <summary>
	/// Any left-button release anywhere drops the pressed sprite on a locked button, even if the
	/// release happens off this sprite.
	/// </summary>
	void Update(){
		if(Input.GetMouseButtonUp(0)){
			if(!unlocked)
			{
				buttDown.visible = false;
			}
		}
	}
	
	/// <summary>
	/// The loop adds up the stored score minus one for 11 stages of 12 levels, but takes the raw
	/// value when that is 0 or less. So a stored 0 adds 0, a stored 1 adds 1 and a stored 5 adds 4.
	/// Every achievement whose name is flagged 1 in the store is then sent to the plugin by its
	/// index.
	/// </summary>
	void checkAchievements(string nothing="")
  {
    int[] shibCheckVals = new int[]{1,12,36,60,100,150,200,264,330,396};
    // These names line up by index with shibCheckVals. SaveEncryptedAchievement writes their
    // flags.
    string[] achievementNames = new string[]{"First ShibShib" ,"12 ShibShibs" ,"36 ShibShibs" ,"60 ShibShibs" ,"100 ShibShibs" ,"150 ShibShibs" ,"200 ShibShibs" ,"264 ShibShibs" ,"330 ShibShibs" ,"396 ShibShibs"};
    
    int totalShibShib=0;
    
    for(int i=1;i<=11;i++)
    {
      for(int j=1;j<=12;j++)
      {
        string key = "SCORE_"+i+"_"+j;
        if((localPersStore.GetInt(key)-1)<=0)
        {
          totalShibShib+=localPersStore.GetInt(key);
        }
        else
        {
          totalShibShib+=(localPersStore.GetInt(key)-1);
        }
      }
    }
    for(int x=0;x < achievementNames.Length;x++)
    {
      if(localPersStore.GetInt(achievementNames[x])==1)
      {
        // AndroidJavaClass reaches into the Android runtime, so this path only does anything in an
        // Android player.
        using(AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
          using(AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
          {
            AndroidJavaClass pluginClass = new AndroidJavaClass("com.quaravel.shibshibwar.UnityPlayerNativeActivity");
            pluginClass.CallStatic("awardQuaravelAchievement",new object[]{x});
          }
        }
      }
    }
  }

		/// <summary>
		/// OnInput starts this by name through Invoke, so renaming it breaks the call. It asks the
		/// plugin to sync, then reports the high-score total, then awards the flagged achievements.
		/// </summary>
		void SyncAchivements(){
			
			using(AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
			{
				using(AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
				{
					AndroidJavaClass pluginClass = new AndroidJavaClass("com.quaravel.shibshibwar.UnityPlayerNativeActivity");
					pluginClass.CallStatic("SyncAchievements");
				}
			}
			
			calculateHighScoreTotal();
			checkAchievements();
		}
		/// <summary>
		/// This sums HIGH_SCORE_i_j over 11 stages of 12 levels. It reports to the plugin only when
		/// the total is above zero.
		/// </summary>
		private void calculateHighScoreTotal(){
			int totalHighScore=0;
			for(int i=1;i<=11;i++)
			{
				for(int j=1;j<=12;j++)
				{
					string key = "HIGH_SCORE_"+i+"_"+j;
					totalHighScore+=localPersStore.GetInt(key);
				}
			}
			if(totalHighScore > 0)
			{
				using(AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
				{
					using(AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
					{
						AndroidJavaClass pluginClass = new AndroidJavaClass("com.quaravel.shibshibwar.UnityPlayerNativeActivity");
						pluginClass.CallStatic("setQuaravelScore",new object[]{totalHighScore});
					}
				}
			}
			
		}

/// <summary>
/// This runs right after the purchase request. If Country_purchased is already positive, it sets
/// Unlocked_&lt;stage_sel&gt; to 1, which lod_evsavik checks later. It then clears the three
/// purchase flags and reloads levelSelect2. Otherwise it does nothing.
/// </summary>
private void CheckCountryPurchases()
{
  if(PlayerPrefs.GetInt("Country_purchased",0)>0) //IF THE COUNTRY WAS PURCHASED UNLOCK IT
  {
    PlayerPrefs.SetInt("Unlocked_"+PlayerPrefs.GetInt("stage_sel",0),1);
    Debug.Log("Unlocked " + PlayerPrefs.GetInt("Unlocked_"+PlayerPrefs.GetInt("stage_sel",0),0));
    PlayerPrefs.SetInt("Country_purchased",0);
    PlayerPrefs.SetInt("Country_purchase",0);
    PlayerPrefs.SetInt("Popup_opened",0);
    Application.LoadLevelAsync("levelSelect2");
  }
  
}

		
	public void OnInput(OTObject owner) {
		// With purchaseID 3 and the stored connection flag still 0, a tap skips the normal press
		// handling and only schedules SyncAchivements one second later.
		if(purchaseID==3 && PlayerPrefs.GetInt("ConnectedToQuaravel",0)==0)
		{
			using(AndroidJavaClass UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) 
			{
				using(AndroidJavaObject activity = UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity")) 
				{
					
				} 
			}
			 Invoke("SyncAchivements",1f);
			 return;
		}
		
		// A locked button with purchaseID 4 ignores every input.
		if(purchaseID == 4 && unlocked == false)
		{
			return;
		}
		
			// The input callback runs for both press and release, so the mouse-button state tells
			// them apart.
			if(Input.GetMouseButtonDown(0))
			{
				down = true;
				if(unlocked)
			      buttDown.visible = true;
				pager.allow = false;
			}
			
			if(Input.GetMouseButtonUp(0))
			{
				if(!unlocked)
				{
					buttDown.visible = false;
				}
			
				// The release counts as a tap only when the pager's drag stays between -90 and +30
				// units of a 1024-wide screen. At width 2048 that range is -180 to 60, so a diff
				// of 40 passes and one of 100 returns.
				if(pager.diff < -90*Screen.width/1024f || pager.diff > 90*Screen.width/1024f)
					return;
			
				if(!down)
					return;
			
				if(pager.diff > 30*Screen.width/1024f)
					return;

				down = false;
			
				pager.allow = true;
				if(!unlocked)
				{
					buttDown.visible = false;
				}
			
			// The chosen page is stored both in GameInstances and in stage_sel. countrysel.Start
			// and countshibs read stage_sel later.
			GameInstances.instance.selectedCountry = pager.curpage;
			PlayerPrefs.SetInt("stage_sel",pager.curpage);
			
			Invoke("lod_evsavik", 0);
			
		}
	}
	
	/// <summary>
	/// This plays the "daff" sound unless effects are muted. The lock is child 3 when the parent
	/// has more than 3 children, or else the child named "lock" when the page is past 0. The shake
	/// only runs for pages past 0.
	/// </summary>
	void playDaff()
	{
		
		string placename = "daff";
		OTSound sound = new OTSound(placename);
		sound.Idle();
		sound.Volume(1f);
		
		
		if(PlayerPrefs.GetInt("mSFX",0)!=1)
		sound.PlayClone();
		
		
		if(transform.parent.childCount > 3)
			lockTransform = transform.parent.GetChild(3);
		
		else
		{
			if(GameObject.Find("Main Camera").GetComponent<countrysel>().curpage > 0)
			lockTransform = transform.parent.FindChild("lock");
		}
		if(GameObject.Find("Main Camera").GetComponent<countrysel>().curpage > 0){
			shake();
		}
	}
	
	void shake()
	{
		shakeCount++;
		
		
		// Tilts the lock to a random angle within ±11 degrees on each call until shakeCount reaches 20.
		// It then levels the lock and clears shakeCount for the next shake.
		if(shakeCount < 20)
		{
			lockTransform.localEulerAngles = new Vector3(lockTransform.localEulerAngles.x, lockTransform.localEulerAngles.y,0+UnityEngine.Random.Range(-11f,11f));

			Invoke("shake",.01f);
			
		}
		else
		{
			shakeCount = 0;
			lockTransform.localEulerAngles = new Vector3(0,0,0);
			CancelInvoke("shake");
		}
	}
	
	/// <summary>
	/// Page 0, and any scene other than levelSelect, goes to levelSelect2BUY when "bought" is 1 and
	/// to levelSelect2 otherwise. In levelSelect, a locked button goes to NewStore after recording
	/// the current scene in comingFrom.
	/// </summary>
	void lod() {
		
		if(pager.curpage < 1)
		{
			if(
			PlayerPrefs.GetInt("bought",0)==1
			)
				{
			   Application.LoadLevelAsync("levelSelect2BUY");
				}
			else
			{
				Application.LoadLevelAsync("levelSelect2");
			}
		}
		else
		{
			
			if(Application.loadedLevelName == "levelSelect")
			{
				if(!unlocked)
				{
					GameInstances.instance.comingFrom = Application.loadedLevelName;
	        		Application.LoadLevelAsync("NewStore");
				}
				else
				{
					Application.LoadLevelAsync("levelSelect2");
				}
			}
			else 
			{
				if(
				PlayerPrefs.GetInt("bought",0)==1
				)
			   {
			   Application.LoadLevelAsync("levelSelect2BUY");
			   }
			   else
			   {
			   	Application.LoadLevelAsync("levelSelect2");
			   }
			}
		}
	}

	/// <summary>
	/// Page 0 always loads levelSelect2. Later pages need Unlocked_&lt;page&gt; equal to 1 in
	/// PlayerPrefs, not this button's unlocked field. If that flag is missing, the purchase popup
	/// opens instead.
	/// </summary>
	void lod_evsavik()
	{
		

		if(pager.curpage<=0)
		{
			Application.LoadLevelAsync("levelSelect2");
		}
		else if(pager.curpage > 0)
		{	
			if(PlayerPrefs.GetInt("Unlocked_"+pager.curpage,0)==1)
			{
				Application.LoadLevelAsync("levelSelect2");
			}
			else
			{
				Invoke("openPopUp",0);
			}
		}
		
	}
	
	void fintw(OTTween tween)
	{
	}

	private void openPopUp()
	{
		// CheckCountryPurchases runs straight after the request, so it unlocks only if
		// Country_purchased is already set by then.
		openIABObj.purchaseCountry();
		CheckCountryPurchases();
	}
	/// <summary>
	/// Only an exact name match sets that achievement's flag to 1. The store is saved even when
	/// nothing matched.
	/// </summary>
	void SaveEncryptedAchievement(string val)
	{
		
		string[] achievementNames = new string[]{"First ShibShib" ,"12 ShibShibs" ,"36 ShibShibs" ,"60 ShibShibs" ,"100 ShibShibs" ,"150 ShibShibs","200 ShibShibs" ,"264 ShibShibs" ,"330 ShibShibs" ,"396 ShibShibs"};
		
		for(int x=0;x < achievementNames.Length;x++)
		{
			if(achievementNames[x]==val)
			{
				localPersStore.Set(achievementNames[x],1);
			}
		}
		localPersStore.Save();
	}
}
