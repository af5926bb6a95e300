using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;
using System;

public class adderwin : MonoBehaviour
{
	Manager_CS gameManager;
	OTTextSprite scoreText;
	bool once = true;
	levelInfo level;
	OTSprite sh1, sh2, sh3;
	
	public AudioClip sw1, sw2, sl1, sl2;
    PersistentStore localPersStore;

    bool chartBoostShown;

    bool AFEventSent = false;

	bool isauth, ConnectedToQuaravel;
	int score;
	bool is_high_score, is_achievement_unlocked;
	int achievement_id;
	int shakeCount= 0;
	Vector2 posO;
	float shakePower;
	public GameObject puff1, puff2, puff3;
	public OTSprite www; 
	
	bool playedWin1;
	public OTAnimation win1, win2, win1loop, win2loop, lose1, lose2, lose1loop, lose2loop;
	public AudioClip sss;

	void FIXF()
	{
		GameObject.Find("manCelWin").renderer.enabled = true;
		return;
	}
    
    void Start()
	{
		localPersStore = PersistentStore.GetInstance("shibshib");
        AFEventSent = false;

		win1	   	= GameObject.Find("manWin1").GetComponent<OTAnimation>();
		win2   		= GameObject.Find("manWin2").GetComponent<OTAnimation>();
		win1loop   	= GameObject.Find("loopWin1").GetComponent<OTAnimation>();
		win2loop   	= GameObject.Find("win2loop").GetComponent<OTAnimation>();
		beep = Resources.Load("beepmoney") as AudioClip;
		gameManager = GameObject.Find("Manager").GetComponent<Manager_CS>();
		score = gameManager.getPoints();
		level = GameObject.Find("Level").GetComponent<levelInfo>();
		scoreText = GetComponent<OTTextSprite>();
		sh1 = GameObject.Find("shib1").GetComponent<OTSprite>();
		sh2 = GameObject.Find("shib2").GetComponent<OTSprite>();
		sh3 = GameObject.Find("shib3").GetComponent<OTSprite>();
		GameObject.Find("replay").GetComponent<pressPauser>().PERMIT = false;
		GameObject.Find("sel").GetComponent<pressPauser>().PERMIT = false;
		GameObject.Find("sel-1").GetComponent<pressPauser>().PERMIT = false;
		sh1.visible = false;
		sh2.visible = false;
		sh3.visible = false;
		Invoke("de",0.4f);
		Destroy(GameObject.Find("Body").gameObject);
		Destroy(GameObject.Find("Arm").gameObject);
		Destroy(GameObject.Find("JoyTest").gameObject);
		GameObject.Find("manCelWin").renderer.enabled = false;
		Invoke("FIXF",0.01f);
		
		if(UnityEngine.Random.Range(0.1f,0.9f) > 0.5f)
		{
			GameObject.Find("manCelWin").GetComponent<OTAnimatingSprite>().animation = win1;
			playedWin1 = true;
			GameObject.Find("manCelWin").audio.clip = sw1;
			GameObject.Find("manCelWin").   GetComponent<OTAnimatingSprite>().position = 
				new Vector2(179,		GameObject.Find("manCelWin").   GetComponent<OTAnimatingSprite>().position.y);
		}
		else
		{
			GameObject.Find("manCelWin").GetComponent<OTAnimatingSprite>().animation = win2;
			playedWin1 = false;
			GameObject.Find("manCelWin").   GetComponent<OTAnimatingSprite>().position = 
				new Vector2(-179,		GameObject.Find("manCelWin").   GetComponent<OTAnimatingSprite>().position.y + 10);
			GameObject.Find("manCelWin").audio.clip = sw2;
		}
		
		string key = "HIGH_SCORE_" + (PlayerPrefs.GetInt("stage_sel")+1).ToString() + "_" + PlayerPrefs.GetInt("curlev").ToString();
		int newScore = localPersStore.GetInt(key);
		
		GameObject.Find("High ScoreN-3").GetComponent<OTTextSprite>().text = newScore.ToString();
		GameObject.Find("High ScoreN-3").GetComponent<OTTextSprite>()._tintColor = new Color(245f/255f, 173f/255f, 24f/255f,1);
		GameObject.Find("High ScoreN-3").GetComponent<OTTextSprite>().spriteContainer = GameObject.Find("font1").GetComponent<OTContainer>();

		GetComponent<OTTextSprite>()._tintColor = new Color(245f/255f, 173f/255f, 24f/255f,1);
		GetComponent<OTTextSprite>().spriteContainer = GameObject.Find("font1").GetComponent<OTContainer>();

		GameObject.Find("Scori2").GetComponent<GUIText>().text = newScore.ToString();
		GameObject.Find("Scori2w").GetComponent<GUIText>().text = newScore.ToString();
		if(!sh1.GetComponent<AudioSource>()){sh1.gameObject.AddComponent<AudioSource>();}
		if(!sh2.GetComponent<AudioSource>()){sh2.gameObject.AddComponent<AudioSource>();}
		if(!sh3.GetComponent<AudioSource>()){sh3.gameObject.AddComponent<AudioSource>();}
		audio.volume = 0.75f;
		
		if(PlayerPrefs.GetInt("mSFX",0) == 1)
		{
			GameObject.Find("manCelWin").audio.volume = 0;
			sh1.audio.volume = 0;
			sh2.audio.volume = 0;
			sh3.audio.volume = 0;
			audio.volume = 0f;
		}			

		GameObject.Find("manCelWin").audio.Play();
		GameObject.Find("manCelWin").GetComponent<OTAnimatingSprite>().Play();
		
		GameObject.Find("manCelWin").GetComponent<OTAnimatingSprite>().onAnimationFinish = playLL;

		calculateStars();

		INC = level.scoreLev3/90;
	}

    void calculateStars()
    {
        if (score >= level.scoreLev3)
        {
            starScore = 4;

        }
        else if (score >= level.scoreLev2)
        {
            starScore = 3;

        }
        else if (score >= level.scoreLev1)
        {
            starScore = 2;

        }
        else if (score < level.scoreLev1)
        {
            starScore = 1;
        }

        string achEvent = "Finished Level  " + (PlayerPrefs.GetInt("stage_sel")+1).ToString() + "_" + PlayerPrefs.GetInt("curlev") + " with " + (starScore - 1).ToString() + " stars";
        try
        {
            FlurryAgent.Instance.logEvent(achEvent);
        }
        catch (System.Exception ce)
        {

        }

        string key = "HIGH_SCORE_" + (PlayerPrefs.GetInt("stage_sel") + 1).ToString() + "_" + PlayerPrefs.GetInt("curlev").ToString();
        int prevScore = localPersStore.GetInt(key);


        if (localPersStore.GetInt("SCORE_" + (PlayerPrefs.GetInt("stage_sel") + 1).ToString() + "_" + PlayerPrefs.GetInt("curlev").ToString()) < starScore)
        {
            localPersStore.Set("SCORE_" + (PlayerPrefs.GetInt("stage_sel") + 1).ToString() + "_" + PlayerPrefs.GetInt("curlev").ToString(), starScore);
            localPersStore.Save();
            PlayerPrefs.SetInt("SCORE_" + (PlayerPrefs.GetInt("stage_sel") + 1).ToString() + "_" + PlayerPrefs.GetInt("curlev").ToString(), starScore);

            Debug.Log("SCORE_" + (PlayerPrefs.GetInt("stage_sel") + 1).ToString() + "_" + PlayerPrefs.GetInt("curlev").ToString());
            Debug.Log(starScore);

            string achEvent2 = "Better Level " + (PlayerPrefs.GetInt("stage_sel") + 1).ToString() + "_" + PlayerPrefs.GetInt("curlev") + " with " + (starScore - 1).ToString() + " stars";
            try
            {
                FlurryAgent.Instance.logEvent(achEvent2);
            }
            catch (System.Exception ce)
            {
            }
        }

        if (score > prevScore)
        {
            Invoke("medI", 0.5f);
            is_high_score = true;
            localPersStore.Set(key, score);
            localPersStore.Save();
            calculateHighScoreTotal();
        }

        checkAchievements();

        if (is_high_score)
		{
			Debug.Log("<color=#ff69b4> HIGH SCORE WIZZO </color>");
			Wappier W = new Wappier();
			W.TrackIAA("HIGHSCORE");	

			
		}

		
	}

	void calculateHighScoreTotal()
	{
		int total_sum = 0;
		for(int i = 1; i < 12; i++)
		{
			for(int j = 1; j < 13; j++)
			{
				string key = "HIGH_SCORE_" + i.ToString() + "_" + j.ToString();
				total_sum += localPersStore.GetInt(key);
			}
		}
		
		if(total_sum > 0 && PlayerPrefs.GetInt("ConnectedToQuaravel",0) == 1)
		{		
			#if UNITY_ANDROID
			using (AndroidJavaClass up = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
			{
				using (AndroidJavaObject currentActivity = up.GetStatic<AndroidJavaObject>("currentActivity"))
				{
					AndroidJavaClass pluginClass = new AndroidJavaClass("com.quaravel.shibshibwar.UnityPlayerNativeActivity");
					pluginClass.CallStatic("setQuaravelScore", total_sum);
					
				}
			}
			#endif
		}
	}
	
	void checkAchievements()
	{
		int[] values = {
			1,12,36,60,100,
			150,200,264,330,396		
	}; 	
		
		string[] keys = { 
				"First ShibShib", 
				"12 ShibShibs", 
				"36 ShibShibs", 
				"60 ShibShibs", 
				"100 ShibShibs", 
				"150 ShibShibs", 
				"200 ShibShibs",
				"264 ShibShibs",
				"330 ShibShibs",
				"396 ShibShibs"};

		int total_score = 0;
		for(int i = 1; i < 12; i++)
		{
			for(int j = 1; j < 13; j++)
			{
				string key = "SCORE_" + i.ToString() + "_" + j.ToString();
				
				if(localPersStore.GetInt(key)-1 < 0){
					total_score += localPersStore.GetInt(key);
				}else{
					total_score += localPersStore.GetInt(key)-1;
				}
			}
		}
		
		for(int i = 0; i < keys.Length; i++)
		{
			
			if(total_score >= values[i] && localPersStore.GetInt(keys[i]) == 0)
			{
				localPersStore.Set(keys[i], 1);
				localPersStore.Save();
				
				is_achievement_unlocked = true;
				achievement_id = i;
				
				if(PlayerPrefs.GetInt("ConnectedToQuaravel",0) == 1)
				{
					#if UNITY_ANDROID
					using (AndroidJavaClass up = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
					{
						using (AndroidJavaObject currentActivity = up.GetStatic<AndroidJavaObject>("currentActivity"))
						{
							AndroidJavaClass pluginClass = new AndroidJavaClass("com.quaravel.shibshibwar.UnityPlayerNativeActivity");
							pluginClass.CallStatic("awardQuaravelAchievement", i);
							
						}
					}
					#endif
				}
			}
		}
	}
	
	void playLL(OTObject oo)
	{
		if(playedWin1)
		{
			GameObject.Find("manCelWin").GetComponent<OTAnimatingSprite>().animation =  win1loop;
			GameObject.Find("manCelWin").GetComponent<OTAnimatingSprite>().looping = true;
			GameObject.Find("manCelWin").GetComponent<OTAnimatingSprite>().Play();
		}
		else
		{
			GameObject.Find("manCelWin").GetComponent<OTAnimatingSprite>().animation =  win2loop;
			GameObject.Find("manCelWin").GetComponent<OTAnimatingSprite>().looping = true;
			GameObject.Find("manCelWin").GetComponent<OTAnimatingSprite>().Play();
		}
	}
	
	void de()
	{
		waiting= false;
	}
	
	void shake()
	{
		shakeCount ++;
		shakePower/=2;
		if(shakeCount < shakePower*2)
		{
			www.transform.localEulerAngles = new Vector3(www.transform.localEulerAngles.x,www.transform.localEulerAngles.y,0f + 
				                                                  UnityEngine.Random.Range(-shakePower,shakePower));
			Invoke("shake",0.01f);
		}
		else 
		{
			www.transform.localEulerAngles = new Vector3(0f,0f,0f);
			CancelInvoke("shake");
			OT.view.zoom = 0;
			shakeCount = 0;
		}
	}
	
	void ppf1()
	{
		puff1 = Instantiate( Resources.Load("puffer")) as GameObject;
		puff1.GetComponent<OTAnimatingSprite>().position = sh1.GetComponent<OTSprite>().position;
		puff1.transform.parent = sh1.transform.parent;
		puff1.transform.localPosition = sh1.transform.localPosition + new Vector3(0,0,-1);
		puff1.GetComponent<OTAnimatingSprite>().depth = sh1.GetComponent<OTSprite>().depth + 1;
		puff1.GetComponent<OTAnimatingSprite>().alpha= 0.5f;
		float scale = 0.5f;
		   new OTTween(puff1.GetComponent<OTAnimatingSprite>(), 0.005f, OTEasing.CubicIn)
				.Tween( "size", new Vector2(puff1.GetComponent<OTAnimatingSprite>().size.x/scale,puff1.GetComponent<OTAnimatingSprite>().size.y/scale) );
	}
	
	void ppf2()
	{
		puff1 = Instantiate( Resources.Load("puffer")) as GameObject;
		puff1.GetComponent<OTAnimatingSprite>().position = sh2.GetComponent<OTSprite>().position;
		puff1.transform.parent = sh2.transform.parent;
		puff1.transform.localPosition = sh2.transform.localPosition + new Vector3(0,0,-1);
		puff1.GetComponent<OTAnimatingSprite>().depth = sh2.GetComponent<OTSprite>().depth + 1;
		puff1.GetComponent<OTAnimatingSprite>().alpha= 0.5f;
		float scale = 0.5f;
		   new OTTween(puff1.GetComponent<OTAnimatingSprite>(), 0.005f, OTEasing.CubicIn)
				.Tween( "size", new Vector2(puff1.GetComponent<OTAnimatingSprite>().size.x/scale,puff1.GetComponent<OTAnimatingSprite>().size.y/scale) );
		
	}
	
	void ppf3()
	{
		puff1 = Instantiate( Resources.Load("puffer")) as GameObject;
		puff1.transform.parent = sh3.transform.parent;
		puff1.transform.localPosition = sh3.transform.localPosition + new Vector3(0,0,-1);
		puff1.GetComponent<OTAnimatingSprite>().depth = sh3.GetComponent<OTSprite>().depth + 1;
		puff1.GetComponent<OTAnimatingSprite>().alpha= 0.5f;
		float scale = 0.5f;
		   new OTTween(puff1.GetComponent<OTAnimatingSprite>(), 0.005f, OTEasing.CubicIn)
				.Tween( "size", new Vector2(puff1.GetComponent<OTAnimatingSprite>().size.x/scale,puff1.GetComponent<OTAnimatingSprite>().size.y/scale) );
		
		
	}
	
	int starScore;

    void SendAppsFlyerEvnt()
    {
        #if UNITY_ANDROID
        using (AndroidJavaClass up = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject currentActivity = up.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                currentActivity.Call("sendAFEvent", "Testing Event From ShibShib War");
                
            }
        }
        #endif
    }

	
	void Update () 
	{
		if(waiting) return;
		cs += Time.deltaTime;
		audio.clip = beep;
		audio.priority = 1;
		if(int.Parse(scoreText.text) < score)
		{
			if(!audio.isPlaying)
			{
				audio.Play();
				cs = 0;
			}
			
			if(int.Parse(scoreText.text)+INC<=score)
			{
				scoreText.text = (int.Parse(scoreText.text)+INC).ToString();
			}
			else
			{
				scoreText.text = score.ToString();
			}
			float popScale = 5;
			
			if( int.Parse(scoreText.text) >= level.scoreLev1 && starsShown<1)
			{
				posO = www.position;
				sh1.visible = true;
				sh1.size = sh1.size * popScale;
				new OTTween(sh1, 0.1f, OTEasing.CubicIn)
					.Tween( "size", new Vector2(sh1.size.x/popScale,sh1.size.y/popScale) );
				sh1.transform.localPosition = new Vector3(sh1.transform.localPosition.x,sh1.transform.localPosition.y,sh1.transform.localPosition.z);
				
				sh1.audio.clip = sss;
				sh1.audio.Play();
				audio.loop = false;
				Invoke("ppf1",0.1f);
				shakePower = 4;
				bp = 1;
				shakeCount = 0;
				Invoke("shake",0.1f);
				starsShown ++;
				
			}
			else if( int.Parse(scoreText.text) >= level.scoreLev2 && starsShown <2)
			{
				sh2.visible = true;	
				sh2.size = sh2.size * (popScale * 1.1f);
				sh2.transform.localPosition = new Vector3(sh2.transform.localPosition.x,sh2.transform.localPosition.y,sh2.transform.localPosition.z);
				
				new OTTween(sh2, 0.1f, OTEasing.CubicIn)
					.Tween( "size", new Vector2(sh2.size.x/popScale,sh2.size.y/popScale) );
				
				starsShown ++;
				sh2.audio.clip = sss;
				audio.loop = false;
				sh2.audio.Play();
				Invoke("ppf2",0.1f);
				shakePower = 7;
				bp = 2;
				shakeCount = 0;
				Invoke("shake",0.1f);
			}
			else if( int.Parse(scoreText.text) >= level.scoreLev3 && starsShown < 3)
			{
				sh3.visible = true;
				sh3.size = sh3.size * (popScale * 1.2f);
				sh3.transform.localPosition = new Vector3(sh3.transform.localPosition.x,sh3.transform.localPosition.y,sh3.transform.localPosition.z);
				
				new OTTween(sh3, 0.1f, OTEasing.CubicIn)
					.Tween( "size", new Vector2(sh3.size.x/popScale,sh3.size.y/popScale) );
				starsShown ++;
				sh3.audio.clip = sss;
				audio.loop = false;
				Invoke("ppf3",0.1f);
				shakePower = 9;
				sh3.audio.Play();
				bp = 3;
				shakeCount = 0;
				Invoke("shake",0.1f);
			}
		}
		else
		{		
			if(once)
			{
				audio.loop = false;
				once = false;
				if(is_high_score)
				{
					GameObject.Find("High ScoreN-3").GetComponent<OTTextSprite>().text = score.ToString();
					GUIText hs = GameObject.Find("Scores").transform.GetChild(1).guiText;
					GUIText hs1 = GameObject.Find("Scores").transform.GetChild(2).guiText;
					
					hs.text = "Best: " + score.ToString();
					hs1.text = "Best: " + score.ToString();
					
					GameObject.Find("Scori2").GetComponent<GUIText>().text = score.ToString();
					GameObject.Find("Scori2w").GetComponent<GUIText>().text = score.ToString();
				}
				else
				{
					GameObject.Find("replay").GetComponent<pressPauser>().PERMIT = true;
					
					if(GameObject.Find("sel"))
					{
						GameObject.Find("sel").GetComponent<pressPauser>().PERMIT = true;
						if(GameObject.Find("sel-1"))GameObject.Find("sel-1").GetComponent<pressPauser>().PERMIT = true;
					}

					if(GameObject.Find("TWSH(Clone)"))
					{
						GameObject.Find("TWSH(Clone)").GetComponent<pressPauser>().takeScreen();
					}
				}

				showAchievement();

                if (!chartBoostShown)
                {
                    chartBoostShown = true;
                    StartCoroutine(ShowInterstitial());
                }
			}
			
		}
		
	}
	
	IEnumerator ShowInterstitial()
     {
           yield return new WaitForSeconds(0.2f);
     }
	
	IEnumerator showAchievementBanner(string text)
	{
		bool wait = true;
		while(wait)
		{
			if(!GameObject.Find("AchievementBannerAnchor")){
				wait = false;
				GameObject banner = Instantiate(Resources.Load("AchievementBannerAnchor")) as GameObject;
				
				banner.transform.position = new Vector3(banner.transform.position.x,banner.transform.position.y,-900);
				banner.name = "AchievementBannerAnchor";
				banner.transform.GetChild(0).GetComponent<AchievementManager>().setAchievementText(text);
			}else{
				yield return new WaitForSeconds(1);
			}
		}
	}
	
	void showAchievement()
	{
		string[] keys = { 
				"First ShibShib", 
				"12 ShibShibs", 
				"36 ShibShibs", 
				"60 ShibShibs", 
				"100 ShibShibs", 
				"150 ShibShibs", 
				"200 ShibShibs",
				"264 ShibShibs",
				"330 ShibShibs",
				"396 ShibShibs"};			
			
		if(is_achievement_unlocked)
		{
			StartCoroutine(showAchievementBanner(keys[achievement_id]));
		}
		return;
	}
	
	void medI()
	{
		GameObject m = Instantiate(Resources.Load("medal")) as GameObject;
		m.transform.parent = GameObject.Find("winStuff").transform;
		m.transform.localPosition = new Vector3(215,40,-80);
		m.transform.localScale = new Vector3(45,82,1);
		  m.GetComponent<OTSprite>().size = new Vector2(45,82);
		m.GetComponent<OTSprite>().depth = -80;
		
		GameObject.Find("replay").GetComponent<pressPauser>().PERMIT = true;
		
		if(GameObject.Find("sel"))
		{
			GameObject.Find("sel").GetComponent<pressPauser>().PERMIT = true;
			if(GameObject.Find("sel-1"))GameObject.Find("sel-1").GetComponent<pressPauser>().PERMIT = true;
		}
		
		if(GameObject.Find("TWSH(Clone)"))
		{
			GameObject.Find("TWSH(Clone)").GetComponent<pressPauser>().takeScreen();
		}
	}

int starsShown;
int bp;
	float cs;
	AudioClip beep;
bool inited = false;
int INC = 200;


bool waiting = true;

}
