using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public class Manager_CS : MonoBehaviour
{

	public bool tb = false;

	public OTAnimatingSprite arm;
	public OTAnimatingSprite body;

	public BodyLogic bodlog;
	public levelInfo lInfo;
	//
	private OTEase[] easings = {
		OTEasing.ElasticOut, OTEasing.BounceOut, OTEasing.StrongOut, OTEasing.StrongIn, OTEasing.BackOut, OTEasing.BackIn, OTEasing.SineOut, OTEasing.Linear
	};

	public int curWeapon = 0; // Current weapon
	public JoystickN joyTest;
    private PersistentStore localPersStore;
	public GameObject PurchasePopUp;
	private Vector3 LastCamPosition = new Vector3();

	public int points = 0;

	//
	private int easeIdx = 0; // Current ease in array

	/// <summary>
	/// all manipulation of any point count for the level must be done through here 
	/// no direct PlayerPrefs access please
	/// </summary>
	/// <param name="p">amount to change the score by</param>
	public void addPoints(int p)
	{
        // set up the keys
        EncryptedPlayerPrefs.keys = new []{ "KEY_PLACEHOLDER_1", "KEY_PLACEHOLDER_2", "KEY_PLACEHOLDER_3", "KEY_PLACEHOLDER_4", "KEY_PLACEHOLDER_5" };

        // write to the data
        EncryptedPlayerPrefs.SetInt("SSWS", EncryptedPlayerPrefs.GetInt("SSWS") + p);
    }

	/// <summary>
	/// all access to the level score must be done through here
	/// no direct PlayerPrefs accesses please
	/// </summary>
	/// <returns>The current level score</returns>
	public int getPoints()
	{
        // set up the keys
        EncryptedPlayerPrefs.keys = new[] { "KEY_PLACEHOLDER_1", "KEY_PLACEHOLDER_2", "KEY_PLACEHOLDER_3", "KEY_PLACEHOLDER_4", "KEY_PLACEHOLDER_5" };

        // try to read the data
        return EncryptedPlayerPrefs.GetInt("SSWS");
    }
	
	public OTTween m1;
	public OTTween m2;
	public OTTween zooms;
	//
	public bool didThrow = false;
	//
	private float originalXPos;
	private float originalXPos2;

	private float originalYPos;
	private float prevXPos;
	//
	private float SwipeSpeed = 1f;
	//
	private float clickTime;

	public bool didStartSwipe = false;
	private float timeBefore;
	private float distanceBef = 929f;
	
	private int pinchIdleFrames = 0;
	
	public bool inThrowMode = false;
	private float timer = 0;
	private int stillFrames = 0;
	private float pressZoom = 9;

	private int fgg = 0;
	private Rigidbody aafs;
	private GameObject b;

	public float initZoom = 0;
	private JoystickN joyt;
	private OTTween slightlyOutTween;
	//
	public GameObject poi10000;
	private Vector2 agh;

	//
	public AudioClip shibso;
	//
	public bool isEnd = false;

	public GameObject winn;
	public GameObject loss;
	private bool isAndroid = false;
	public bool externalPerm = true;
	//
	private bool playedLose1 = false;
	
	public OTAnimation lose1;
	public OTAnimation lose2;
	public OTAnimation lose1loop;
	public OTAnimation lose2loop;
	
	
	public AudioClip sl1;
	public AudioClip sl2;
	
	private float zLimit;
	public float zMin;
	private float uiScale;
	
	
	public bool fTT = true;
	public bool RTCONCE = true;
	
	private void camMove2()
	{
		if (didStartSwipe)
		{	return;
		}
		
		m2= new OTTween(OT.view,2,OTEasing.Linear).Tween("zoom",zMin);
		zooms =	new OTTween(OT.view,2,OTEasing.Linear).Tween("position",new Vector2(0,0));
	}
	
	private void camMove1()
	{
		if (zooms!=null&&zooms.isRunning)
			zooms.Stop();
		
		if (didStartSwipe)
		{
			
			return;
		}
		
		m1 = new OTTween(OT.view,2,OTEasing.StrongInOut).Tween("zoom",zLimit);
	}
	
	private void initialCamera() {
		
		
		OT.view.position = new Vector2(-1024,0);
		
		OT.view.zoom = 0f;
		
		Time.timeScale = 1;
		OT.view.Update();
		easeIdx = 2;
		Invoke("camMove1",0.5f);
	}
	
	bool isTablet()
	{
		float screenWidth = Screen.width / (1.0f * Screen.dpi);
		float screenHeight = Screen.height / (1.0f * Screen.dpi);
		
		double screenDiagonal = Mathf.Sqrt(Mathf.Pow(screenWidth, 2) + Mathf.Pow(screenHeight, 2));
		
		if (screenDiagonal >= 6.0)
		{
			return true;
		} else
		{
			
			return false;
		}
		
	}
	
	
	private void Awake() {
		
		EncryptedPlayerPrefs.DeleteKey("SSWS");

		cancelall();

		OT.view.zoom =0;
		
		if ((Screen.height/(Screen.width*1.0f))>.7f)
		{
			zLimit = -1;
		}
		else
		{
			zLimit = -.83f;
		}
		
		
		zMin = 1+zLimit;
		
		zMin = 0f;
		
		uiScale =  (float)Screen.width  / (float)Screen.height * 768 / 1024;
		uiScale = 1;
		if ((Screen.height / (1f*Screen.width)) < 0.7f)
		{
			uiScale = (1.5f);
			uiScale = (1.5f*Screen.height/640);
		}
		else
		{
			if (Screen.height > 768)
			{
				uiScale = (1  * Screen.height/768f);
			}
			else
			{
				if (Screen.height < 768)
				{
					uiScale = 0.5f;
				}
			}
		}
		
		if ((Application.platform == RuntimePlatform.Android  ) && isTablet())
		{
			uiScale = 1;
		}
		
		if (isTablet())
		{
			GameObject.Find("Pause_Static").transform.position = Vector3.zero;
			GameObject.Find("Pause_Static").guiTexture.pixelInset = new Rect(15 * Screen.height/640,   Screen.height - 77*uiScale - 50*Screen.height/640 + 60, 120 * uiScale, 120 * uiScale);
			Debug.Log("Tabletttttttt");
		}
		else
		{
			GameObject.Find("Pause_Static").transform.position = Vector3.zero;
			GameObject.Find("Pause_Static").guiTexture.pixelInset = new Rect(15 * Screen.height/640,   Screen.height - 77*uiScale - 15*Screen.height/640, 77 * uiScale, 77 * uiScale);
			Debug.Log("HandHeldddddddddd");
		}
	}
	//
	void Start() {
        localPersStore = PersistentStore.GetInstance("shibshib");
		if (GameObject.Find("tutorial"))
		{
			Destroy(GameObject.Find("tutorial"));
		}
		if (GameObject.Find("tutorial b"))
		{
			Destroy(GameObject.Find("tutorial b"));
		}
		
		if (GameObject.Find("tutorial f"))
		{
			Destroy(GameObject.Find("tutorial f"));
		}
		
		if (GameObject.Find("tutorial ic"))
		{
			Destroy(GameObject.Find("tutorial ic"));
		}
		
		
		levelInfo l = GameObject.Find("Level").GetComponent<levelInfo>();
		for (int i = 0; i < l.Weapons.Count; i ++)
		{
			if (l.Weapons[i] == levelInfo.wepTypes.Normal && PlayerPrefs.GetInt("FirstTutorial",0) == 0)
			{
				Instantiate(Resources.Load("tutorial"));
				PlayerPrefs.SetInt("FirstTutorial",1);
			}
			
			if (l.Weapons[i] == levelInfo.wepTypes.Bomb && PlayerPrefs.GetInt("BombTutorial",0) == 0)
			{
				Instantiate(Resources.Load("tutorial b"));
				PlayerPrefs.SetInt("BombTutorial",1);
			}
			if (l.Weapons[i] == levelInfo.wepTypes.Fire && PlayerPrefs.GetInt("FireTutorial",0) == 0)
			{
				Instantiate(Resources.Load("tutorial f"));
				PlayerPrefs.SetInt("FireTutorial",1);
			}
			
			if (l.Weapons[i] == levelInfo.wepTypes.Ice && PlayerPrefs.GetInt("IceTutorial",0) == 0)
			{
				Instantiate(Resources.Load("tutorial ic"));
				PlayerPrefs.SetInt("IceTutorial",1);
			}
		}
		
		
		GameObject p = Instantiate(Resources.Load("WinnerFromGame")) as GameObject;
		p.transform.parent = winn.transform.parent;
		Destroy(winn);
		p.name = "Winner";
		winn = p;
		winn.transform.localPosition = new Vector3(0,winn.transform.localPosition.y,winn.transform.localPosition.z);
		
		
		
		isAndroid = Application.platform == RuntimePlatform.Android;
		GameObject.Find("Scores").transform.GetChild(1).guiText.text = "Best:";
		GameObject.Find("Scores").transform.GetChild(2).guiText.text = "Best:";
		
		
		
		GameObject guys = GameObject.Find("Layers").transform.GetChild(3).gameObject;
		guys.GetComponent<slowdown>().enabled = false;
		guys.GetComponent<BoxCollider>().isTrigger = false;
		
		
		
		float temp =  (float)Screen.width  / (float)Screen.height * 768 / 1024;
		
		
		
		float widthPos = -1596- (GameObject.Find("Front").transform.localScale.x - 2048)/2;
		if ((1f*Screen.height / Screen.width) < 0.65f)
		{
			widthPos =-1656- ((GameObject.Find("Front").transform.localScale.x/temp) - 2048)/2;
		}
		
		Instantiate(GameObject.FindGameObjectWithTag("alien").GetComponent<assetScript>().explosionPrefab, new Vector3( -1000f,-1000f, -1000f ), Quaternion.identity);
		Camera.main.backgroundColor = new Color(0,0,0,1);
		
		joyt = GameObject.Find("JoyTest").GetComponent<JoystickN>();
		
		
		
		OT.view.zoom = 0;
		
		
		if (PlayerPrefs.GetInt("mMusic",0) == 1)
		{
			GameObject.Find("Main Camera").audio.volume = 0;
			
			if (GameObject.Find("Stage_Jordan_g"))
				GameObject.Find("Stage_Jordan_g").audio.volume = 0;
		}
		else
		{
			ambMusic();
		}
		
		
		
		if (PlayerPrefs.GetInt("mSFX",0) == 1)
		{
			foreach (AudioSource asrc in FindObjectsOfType(typeof(AudioSource)) as AudioSource[])
			{
				if (asrc.loop == false  && asrc.transform.name != "Main Camera" && asrc.transform.name != "amb" && asrc.transform.name != "HUD")
				{
					asrc.volume = 0;
				}
			}
			
		}
		
		InvokeRepeating("checkAssets",1,1f);
		
		if (GameObject.Find("BlueElements"))
		{
			Destroy(GameObject.Find("BlueElements"));
			Destroy(GameObject.Find("blurLayer"));
			
		}
		
		
		
		
		GameObject.Find("Back").renderer.material.color = new Color(0.5f,0.5f,0.5f,1f);
		GameObject.Find("Front").renderer.material.color = new Color(0.5f,0.5f,0.5f,1f);
		
		new OTTween(GameObject.Find("Sky").renderer.material, 1,OTEasing.StrongOut).Tween("color", new Color(0.5f,0.5f,0.5f,1f));
		OT.view.alwaysPixelPerfect = true;
		OT.view.pixelPerfectResolution = new Vector2(1024,768);
		OT.view.worldBounds = new Rect(-1536,-384,2048,768*(1-OT.view.zoom));
		OT.view.position = new Vector2(OT.view.position.x,OT.view.zoom * -768);
		
		// Fixing the camera in initial position
		initialCamera();
		
		
		// Setting up the time of your last click as the moment when the game was loaded -- requirement for our zoom inOut logics
		clickTime = Time.time;
		
		Invoke ("nextWeapon",1);
		
		
		if (PlayerPrefs.GetInt("mSFX",0) == 1)
		{
			PlayerPrefs.SetInt("mSFX",1);
			foreach (AudioSource asrc in FindObjectsOfType(typeof(AudioSource)) as AudioSource[])
			{
				if (asrc.loop == false  && asrc.transform.name != "Main Camera" && asrc.transform.name != "amb" && asrc.transform.name != "HUD")
				{
					asrc.volume = 0;
				}
			}
		}
		
		
		if (PlayerPrefs.GetInt("mMusic",0) == 1)
		{
			
			PlayerPrefs.SetInt("mMusic",1);
			if (GameObject.Find("Stage_Jordan_g"))
				GameObject.Find("Stage_Jordan_g").audio.volume = 0;
			foreach (AudioSource asrc in FindObjectsOfType(typeof(AudioSource)) as AudioSource[])
			{
				if (asrc.loop == true  || asrc.transform.name == "HUD")
				{
					asrc.volume = 0;
				}
			}
		}
		else
		{
			GameObject.Find("HUD").audio.Play();
		}
		
		
		
		string curKey = "SCORE_" + (PlayerPrefs.GetInt("stage_sel") + 1) + "_" + (PlayerPrefs.GetInt("curlev") + 1);
		
		
		
		
		int score = 0;
        if (localPersStore.GetInt(curKey) - 1 <= 0)
        {
            score = localPersStore.GetInt(curKey);
        }
		else
		{
			score = localPersStore.GetInt(curKey) - 1;
		}
		
		
		if (score > 0)
		{
			GameCenterSingleton gcsSingleton = GameCenterSingleton.Instance;
			string aid = "LOK";
			PlayerPrefs.SetFloat(aid,100);
			if (gcsSingleton.IsUserAuthenticated() && !gcsSingleton.IsAchievementComplete(aid))
			{
				
				gcsSingleton.ReportAchievementProgress(aid,100);
			}
		}
		

		if (PlayerPrefs.GetInt("mMusic",0) == 0)
		{
			Camera.main.audio.Play();
		}
	}
	
	/**
	Loads the next weapon on the screen
	**/
	public void nextWeapon() {
		
		Debug.Log("next weapon");
		// Update the current weapon
        if (this.curWeapon + 1 > lInfo.Weapons.Count && Time.timeSinceLevelLoad > 0)
        {
            if (GameObject.Find("shibshibicon"))
            {
                Destroy(GameObject.Find("shibshibicon"));
            }
			curWeapon++;
			GameObject.Find("JoyTest").GetComponent<OTSprite>().draggable = false;
			
			Debug.Log("NW");
            checkResult();
            return;
        }
		
		bodlog.SwitchWeapon(lInfo.Weapons[curWeapon]);
		PlayerPrefs.SetInt("nAliens", GameObject.FindGameObjectsWithTag("alien").Length);
		
        lInfo.WeaponsSP[curWeapon].visible = false;
		
		foreach (OTSprite sp in lInfo.WeaponsSP)
		{
			if (sp.visible == true)
				new OTTween(sp, 1, OTEasing.StrongOut).Tween("position", new Vector2(sp.position.x - 25,sp.position.y));
			
		}
		curWeapon ++;
	}
	
	public void zoomOut2()
	{
		
		
		CancelInvoke("zoomOut2");
		Debug.Log("inside zoom out 2");
		
		if (isEnd)
			return;
		
		if (joyt.isDragging)
			return;
		
		
		if (slightlyOutTween!=null && slightlyOutTween.isRunning)
			return;
		
		cancelall();
		
		
		Debug.Log("INSIDE ZOUT");
		if (zooms != null && zooms.isRunning)
			zooms.Stop();
		
		m1 = new OTTween(OT.view,2,OTEasing.StrongOut).Tween("position",new Vector2(-1024/2,0));
		
		zooms =	new OTTween(OT.view,2,OTEasing.StrongOut).Tween("zoom",zLimit);
	}
	
	public void zoomOut()
	{
		
		CancelInvoke("zoomOut");
		Debug.Log("inside zoom out");
		
		if (isEnd)
			return;
		
		if (joyt.isDragging)
			return;
		
		
		if (slightlyOutTween!=null && slightlyOutTween.isRunning)
			return;
		
		cancelall();
		
		
		
		Debug.Log("INSIDE ZOUT");
		if (zooms != null && zooms.isRunning)
			zooms.Stop();
		
		
		m1 = new OTTween(OT.view,2,OTEasing.StrongOut).Tween("position",new Vector2(-1024/2,0));
        zooms = new OTTween(OT.view, 2, OTEasing.StrongOut).Tween("zoom", zLimit);
		
		distanceBef = 929;
	}
	
	private void zoomIn()
	{
		cancelall();
		
		Debug.Log("INSIDE ZIN");
		if (zooms != null && zooms.isRunning)
			zooms.Stop();
		
        zooms = new OTTween(OT.view, 2, OTEasing.StrongOut).Tween("zoom", zMin);
        
		distanceBef = 929;
	}
	
	void handleTouch() {
		
		if(Input.GetMouseButtonDown(0))
		{
			cancelall();
			pressZoom = OT.view.zoom;
			OT.view.movementTarget = null;
			if (m2!= null && m2.isRunning)
				m2.Stop();
			if (m1!= null && m1.isRunning)
			{
				m1.Stop();
				CancelInvoke("camMove2");
			}
			
			if (zooms!=null && zooms.isRunning)
				zooms.Stop();
			if (bodlog.OTT != null && bodlog.OTT.isRunning)
				bodlog.OTT.Stop();
			
			
		}
		
		
		if (Input.touchCount == 2)
		{
			stillFrames = 0;
			timer = 0;
			cancelall();
			
			
			float distanceNow = Vector2.Distance(Input.GetTouch(0).position, Input.GetTouch(1).position);
			
			if (distanceBef == 929)
			{
				distanceBef = distanceNow;
			}
			
			float dif = distanceNow - distanceBef;
			distanceBef = distanceNow;
			if (dif > 5)
			{
				OT.view.zoom += 0.035f;
				pinchIdleFrames = 0;
			}
			else
				if (dif < -5)
				{
					OT.view.zoom -= 0.035f;
					pinchIdleFrames = 0;
				}
				else
				{
					pinchIdleFrames++;
				}
		}
		else
		{
			distanceBef = 929;
		}
		if(Input.GetMouseButtonDown(0) && Input.touchCount < 2)
		{
			// Storing your current mouse x position
			OT.view.movementTarget = null;
			if (m2!= null && m2.isRunning)
				m2.Stop();
			if (m1!= null && m1.isRunning)
			{
				m1.Stop();
				CancelInvoke("camMove2");
			}
			
			didStartSwipe = true;
			
			if (zooms!=null && zooms.isRunning)
				zooms.Stop();
			// Testing if the clicks between 0.5's 
			if((Time.time - clickTime) < 0.5f)
			{
                if (OT.view.zoom > zLimit/2)
                {
					zoomOut2();
				} 
				else 
				{
					zoomIn();
				}
			}
			clickTime = Time.time;
			
			originalXPos = Input.mousePosition.x;
			originalXPos2 = Input.mousePosition.x;
			originalYPos = Input.mousePosition.y;
		}
		
		// Unleashing the movement when you stop pressing the mouse left button
		if((Input.GetMouseButtonUp(0) && didStartSwipe == true)  && timer>0.5f)
		{
			didStartSwipe = false;
			stillFrames = 0;
			if (Input.mousePosition.x - originalXPos2 > 75)
			{
				zooms = new OTTween(OT.view,2,OTEasing.StrongOut).Tween("position",new Vector2(-1024,0));
				
			}
			else if (Input.mousePosition.x - originalXPos2 < -75)
			{  
				new OTTween(GameObject.Find("Back").renderer.material, 1,OTEasing.StrongOut).Tween("color", new Color(0.5f,0.5f,0.5f,1f));
				new OTTween(GameObject.Find("Front").renderer.material, 1,OTEasing.StrongOut).Tween("color", new Color(0.5f,0.5f,0.5f,1f));
				new OTTween(GameObject.Find("Sky").renderer.material, 1,OTEasing.StrongOut).Tween("color", new Color(0.5f,0.5f,0.5f,1f));
				if (GameObject.FindGameObjectsWithTag("weapon").Length > 0)
				{
					zooms =	new OTTween(OT.view,2,OTEasing.StrongOut).Tween("position",new Vector2(0,0));	
				} else if (inThrowMode == true) {
					returntoChar();
				} else {
					zooms =	new OTTween(OT.view,2,OTEasing.StrongOut).Tween("position",new Vector2(0,0));	
				}
				
			}
			
		}
		else if((Input.GetMouseButtonUp(0) && timer<0.5f) && pinchIdleFrames < 10  && Time.timeSinceLevelLoad > 0.25f)
		{
			
			
			Debug.Log("LLL");
			if (pressZoom < OT.view.zoom-0.05f)
			{
				zoomIn();
			}
			else if (pressZoom > OT.view.zoom+0.05f)
			{
				zoomOut2();
			}
			pinchIdleFrames = 0;
		}
		
		// Holding the mouse button pressed
		if(Input.GetMouseButton(0)&& Input.touchCount < 2 && timer > 0.25f)
		{
			// Below we are calculating the distance between the start mouse dragging position and the current
			// axed by the variable SwipeSpeed
			OT.view.position = new Vector2(OT.view.position.x - ((Input.mousePosition.x - originalXPos) * SwipeSpeed), 0);
			
			if ((originalXPos - Input.mousePosition.x) == 0) {
				stillFrames++;
			} else {
				stillFrames = 0;
			}
			if (stillFrames > 15)
			{
				stillFrames = 0;
				clickTime = Time.time;
				originalXPos = Input.mousePosition.x;
				originalXPos2 = Input.mousePosition.x;
				originalYPos = Input.mousePosition.y;
			}
			originalXPos = Input.mousePosition.x;
		}
		
	}
	//
	public void giveRigid()
	{
		Invoke("givR",1);
		
		if (OT.view.zoom > zLimit)
		{
			new OTTween(OT.view, 2,OTEasing.StrongOut).Tween("zoom",zLimit);
		}
		
	}
	private void givR()
	{
		foreach (GameObject g in GameObject.FindGameObjectsWithTag("flake"))
		{
			g.AddComponent<Rigidbody>();
			g.rigidbody.useGravity = true;
			g.rigidbody.velocity = new Vector3(0,-1,0);
			g.rigidbody.constraints = RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY;
		}
	}
	private void playY()
	{
		
		if ((didThrow == false) || GameObject.FindGameObjectsWithTag("weapon").Length > 1)
		{
			return;
		}
		
		didThrow = false;
		bool foundALien = false;
		foreach (GameObject g in GameObject.FindGameObjectsWithTag("alien"))
		{
			if (g.GetComponent<assetScript>().curState < assetScript.State.Dead)
			{
				foundALien = true;
				int[] fatA = {1,7,8,9,10};
				int[] femaleA = {2,4,5,13};
				int[] normalZA = {7,11,13};
				int[] normalZB = {3,12,13};
				int[] generalA = {1,6};
				
				int[] a = new int[10];
				
				
				if (g.name.Contains("FAT"))
				{
					a = fatA;
				}
				else if (g.name.Contains("female"))
				{
					
					a = femaleA;
				}
				else if (g.name.Contains("General"))
				{
					a = generalA;
				}
				else if (g.name.Contains("Normal"))
				{
					a = normalZB;
				}
				else if (g.name.Contains("Pink"))
				{
					a = normalZA;
				}
				
				g.audio.clip = Resources.Load("Alian SFX (" + a[UnityEngine.Random.Range(0,a.Length)]+ ")") as AudioClip;
				g.audio.volume *= 0.5f;
				g.audio.pan = -0.6f + UnityEngine.Random.Range(-0.4f,0.2f);
				g.audio.Play();
			}
			
		}
		if (foundALien)
		{
			GameObject.Find("JoyTest").audio.clip = Resources.Load("angry" + Mathf.RoundToInt(UnityEngine.Random.Range(1.0f,5.0f)).ToString()) as AudioClip;
			GameObject.Find("JoyTest").audio.Play();
			GameObject.Find("JoyTest").audio.pan = 0.6f + UnityEngine.Random.Range(-0.1f,0.4f);
			GameObject.Find("JoyTest").audio.Play();
		}
	}
	
	public void ambMusic() {
		float vol = 0.5f;
		string curlevelname = Application.loadedLevelName;
		if (PlayerPrefs.GetInt("mMusic",0) == 1)
		{
			vol = 0;
			if (curlevelname.StartsWith("NELevel_1_"))
			{
				GameObject.Find("Stage_Jordan_g").audio.volume = vol;
			}
			GameObject.Find("HUD").audio.volume = vol;
		}
		else
		{
			vol = 0.5f;
			if (curlevelname.StartsWith("NELevel_1_"))
			{
				vol = 0.85f;
				
				GameObject.Find("Stage_Jordan_g").audio.volume = vol;
			}
			else if (curlevelname.StartsWith("NELevel_2_"))
			{
				vol = 0.85f;
				
			}
			else if (curlevelname.StartsWith("NELevel_3_"))
			{
				vol = 0.85f;
				
			}
			else if (curlevelname.StartsWith("NELevel_4_"))
			{
				vol = 0.45f;
				
			}
			else if (curlevelname.StartsWith("NELevel_5_"))
			{
				vol = 0.85f;
				
			}
			else if (curlevelname.StartsWith("NELevel_6_"))
			{
				vol = 0.85f;
				
			}
			else if (curlevelname.StartsWith("NELevel_7_"))
			{
				vol = 0.85f;
				
			}
			else if (curlevelname.StartsWith("NELevel_8_"))
			{
				vol = 0.65f;
				
			}
			else if (curlevelname.StartsWith("NELevel_9_"))
			{
				vol = 0.75f;
				
			}
			else if (curlevelname.StartsWith("NELevel_10_"))
			{
				vol = 0.45f;
				
			}
			
			vol = 1;
			
		}
		GameObject.Find("HUD").audio.volume = vol;
		GameObject.Find("Main Camera").audio.volume = vol;
	}
	
	private void playN()
	{
		
		if ((didThrow == false) || GameObject.FindGameObjectsWithTag("weapon").Length > 1)
		{
			return;
		}
		
		
		didThrow = false;
		
		if (GameObject.Find("JoyTest").GetComponent<JoystickN>().isDragging == false && !inThrowMode)
		{
			GameObject.Find("JoyTest").audio.clip = Resources.Load("Happy" + Mathf.RoundToInt(UnityEngine.Random.Range(1.0f,2.0f)).ToString()) as AudioClip;
			GameObject.Find("JoyTest").audio.Play();
		}
	}
	float noAliTimer = -1f;
	void checkAssets()
	{
		if (GameObject.FindGameObjectsWithTag("alien").Length <  1)
			noAliTimer ++;
		
		if (noAliTimer > 20)
		{
			inThrowMode = false;
			returntoChar();
			return;
		}
		
		
		UnityEngine.Rigidbody[] bodies = FindObjectsOfType(typeof(UnityEngine.Rigidbody)) as UnityEngine.Rigidbody[];
		
		if (inThrowMode && (GameObject.FindGameObjectsWithTag("weapon").Length == 0))
		{
			if (GameObject.FindGameObjectsWithTag("fireflame").Length > 0 || GameObject.FindGameObjectsWithTag("flake").Length > 0 )
			{
				return;
			}
			int objMoving = 0;
			foreach (UnityEngine.Rigidbody r in bodies)
			{
				if (objMoving == 0 && (r.IsSleeping() == false && r.tag != "bullet" && r.name != "Point A" && r.name != "Point B" && !r.name.StartsWith("Joint")  && r.GetComponent<HingeJoint>()==null && r.GetComponent<assetScript>()) && r.GetComponent<assetScript>().points != assetScript.Points.Fifty )
				{
					if (r.GetComponent<assetScript>().explosive)
					{
						if (r.GetComponent<Rigidbody>().velocity.magnitude < 50)
						{
							continue;
						}
					}
					
					
					if (r.velocity.magnitude > .1f)
					{
						objMoving++;
					}
				}
			}
			
			
			
			if (objMoving == 0 && (GameObject.FindGameObjectsWithTag("weapon").Length < 1))
			{
				inThrowMode = false;
				returntoChar();
			}
		}
		else if (inThrowMode && OT.view.zoom > zLimit)
		{
			foreach (UnityEngine.Rigidbody r in bodies)
			{
				if (r.name == "wheel")
				{
					Debug.Log(r.IsSleeping());
				}
				if (r.IsSleeping() == false && r.tag != "bullet" && r.name != "Point A" && r.name != "Point B" && !r.name.StartsWith("Joint")  && r.GetComponent<HingeJoint>()==null && r.GetComponent<assetScript>() && r.GetComponent<assetScript>().points != assetScript.Points.Fifty )
				{
					if (r.GetComponent<assetScript>().explosive)
					{
						if (r.GetComponent<Rigidbody>().velocity.magnitude < 50)
						{
							continue;
						}
					}
					if (r.velocity.magnitude > .1f && ! r.renderer.isVisible  &&OT.view.zoom > zLimit  )
					{
						
						Debug.Log("BEF SO");
						if (fTT == true)
						{
							Debug.Log("AFT SO");
							
							fTT = false;
							Debug.Log(r.velocity.magnitude);
							
							zoomOut();
						}
					}
				}
			}
		}
	}
	
	public void cancelall()
	{
		CancelInvoke("camMove2");
		
		CancelInvoke("camMove1");
		if (m2!= null && m2.isRunning)
			m2.Stop();
		if (m1!= null && m1.isRunning)
		{
			m1.Stop();
			CancelInvoke("camMove2");
		}
		
		if (zooms!=null && zooms.isRunning)
			zooms.Stop();
		if (bodlog.OTT != null && bodlog.OTT.isRunning)
			bodlog.OTT.Stop();
		
	}
	public void slightlyOut()
	{
		
		if (isEnd)
			return;
		
		CancelInvoke("slightlyOut");
		if (slightlyOutTween != null && slightlyOutTween.isRunning)
		{return;}
		
		
		
		Debug.Log("SO2");
		cancelall();
		
		
		
		
		if (bodlog.OTT != null && bodlog.OTT.isRunning)
			bodlog.OTT.Stop();
		
		if (OT.view.zoom > zLimit/2)
		{
			slightlyOutTween = new OTTween(audio, 2,OTEasing.StrongOut).Tween("pitch",1);
		}
	}
	
	
	private void returntoChar()
	{
		Time.timeScale = 1;
		Time.fixedDeltaTime = 0.02F;
		Time.maximumDeltaTime = 0.04F;
		if (GameObject.FindGameObjectsWithTag("weapon").Length > 0)
		{
			inThrowMode  = true;
			return;
		}
		else
		{
			if (RTCONCE)
			{
				RTCONCE = false;
			}
			else
			{
				return;
			}
		}
		
		cancelall();
		
		if (zooms != null && zooms.isRunning)
			zooms.Stop();
		
		if (m1 != null && m1.isRunning)
			m1.Stop();
		
		if (bodlog.OTT != null && bodlog.OTT.isRunning)
			bodlog.OTT.Stop();
		
		if (joyTest && joyTest.isDragging== false  && GameObject.FindGameObjectsWithTag("weapon").Length == 0)
		{
			new OTTween(GameObject.Find("Back").renderer.material, 1,OTEasing.StrongOut).Tween("color", new Color(0.5f,0.5f,0.5f,1f));
			new OTTween(GameObject.Find("Front").renderer.material, 1,OTEasing.StrongOut).Tween("color", new Color(0.5f,0.5f,0.5f,1f));
			new OTTween(GameObject.Find("Sky").renderer.material, 1,OTEasing.StrongOut).Tween("color", new Color(0.5f,0.5f,0.5f,1f));
		}
		
		if ((GameObject.FindGameObjectsWithTag("alien").Length < 1) ||  (curWeapon > lInfo.Weapons.Count))
		{			
			if (Time.timeSinceLevelLoad > 0)
			{
				Debug.Log("CHECKING RESULT");
				checkResult();
				return;
			}
		}
		
		zooms =	new OTTween(OT.view,2,OTEasing.StrongOut).Tween("position",new Vector2(-1024/2,0));
		m1 = new OTTween(OT.view,2,OTEasing.StrongOut).Tween("zoom",zLimit);
		
		if (GameObject.FindGameObjectsWithTag("alien").Length == PlayerPrefs.GetInt("nAliens"))
		{
			
			playY();
		}
		else
		{
			
			playN();
		}
	}
	
	private void expoi()
	{
		if (curWeapon + 1 > lInfo.Weapons.Count)
        {
			if (GameObject.Find("Arm").GetComponent<OTAnimatingSprite>().animation == GameObject.Find("Body").GetComponent<BodyLogic>().armEmpty)
			{
				if (getPoints() >= GameObject.Find("Level").GetComponent<levelInfo>().scoreLev1 && GameObject.FindGameObjectsWithTag("alien").Length == 0)
				{
					Invoke("winLevel", .75f);
				}
				else
				{
					Invoke("loseLevel", .75f);
				}
			}
			else
			{
				GameObject bonus = Instantiate(poi10000) as GameObject;
				bonus.GetComponent<OTAnimatingSprite>().position = new Vector2(278.16f,-270f);
				
				audio.clip = Resources.Load("click5") as AudioClip;
				audio.Play();
				addPoints(10000);
				if (getPoints() >= GameObject.Find("Level").GetComponent<levelInfo>().scoreLev1 && GameObject.FindGameObjectsWithTag("alien").Length == 0)
				{
					Invoke("winLevel", .75f);
				}
				else
				{
					Invoke("loseLevel", .75f);
				}
			}
            
        }
        else
        {
			Debug.Log("ONCE");
            if (curWeapon + 1 > lInfo.Weapons.Count)
            {
            }
            else
            {
				lInfo.WeaponsSP[curWeapon].visible = false;
				
				GameObject bonus = Instantiate(poi10000) as GameObject;
				bonus.GetComponent<OTAnimatingSprite>().position = lInfo.WeaponsSP[curWeapon].position;
				audio.clip = Resources.Load("click5") as AudioClip;
				audio.Play();
            }
			curWeapon ++;
            
			addPoints(10000);
			Invoke("expoi",0.5f);
        }
	}
	
	private void checkResult()
	{
		if (!GameObject.Find("Scori2"))
		{
			return;
		}
		
		if (GameObject.FindGameObjectsWithTag("alien").Length == 0 || (curWeapon > lInfo.Weapons.Count && GameObject.FindGameObjectsWithTag("weapon").Length == 0))
		{
			if (!isEnd)
			{
				cancelall();
				if (OT.view.zoom != 0 || OT.view.position.x != 0)
				{
					new OTTween(OT.view,2,OTEasing.StrongOut).Tween("zoom",0);
					new OTTween(OT.view,2,OTEasing.StrongOut).Tween("position",new Vector2(0,0));
				}
				
				GameObject.Find("JoyTest").GetComponent<OTSprite>().draggable = false;
				isEnd = true;
				externalPerm = false;
				
				if (GameObject.Find("Stage_Jordan_g"))
				{
					new OTTween(GameObject.Find("Stage_Jordan_g").audio, 0.5f,OTEasing.Linear).Tween("volume",0);
				}
				new OTTween(GameObject.Find("Main Camera").audio, 0.5f,OTEasing.Linear).Tween("volume",0);
				
				Invoke("expoi",0.75f);
			}
		}
	}
	
	public void winLevel()
	{
		if (Application.loadedLevelName == "NELevel_11_12")
		{
			localPersStore.Set("SCORE_" + (PlayerPrefs.GetInt("stage_sel") + 1) + "_" + PlayerPrefs.GetInt("curlev"), 4);
			localPersStore.Save();
			Application.LoadLevel("endScreen");
			
			string highKey = "HIGH_SCORE_" + (PlayerPrefs.GetInt("stage_sel") + 1) + "_" + PlayerPrefs.GetInt("curlev");
			GUIText scoreText = GameObject.Find("Scori").guiText;
			if (int.Parse(scoreText.text) > localPersStore.GetInt(highKey))
			{
				localPersStore.Set(highKey, int.Parse(scoreText.text));
				localPersStore.Save();
			}
			
			checkAchievements();
			return;
		}
		
		winn.SetActive(true);
		GameObject.Find("Pause_Static").SetActive(false);
		
		if (PlayerPrefs.GetInt("mSFX",0) == 1)
		{
			winn.audio.volume = 0;
		}
		
		if (PlayerPrefs.GetInt("stage_sel") + 1 > 11)
		{
			Destroy(GameObject.Find("sel-1"));
		}
		
		GameObject.Find("Back_Black").GetComponent<OTSprite>().alpha = 0;
		
		uiScale = 1;
		if (Application.platform == RuntimePlatform.Android)
		{
			GameObject.Find("Back_Black").GetComponent<OTSprite>().size = new Vector2(GameObject.Find("Back_Black").GetComponent<OTSprite>().size.x * uiScale * 2.5f, GameObject.Find("Back_Black").GetComponent<OTSprite>().size.y);
		}
		else
		{
			GameObject.Find("Back_Black").GetComponent<OTSprite>().size = new Vector2(GameObject.Find("Back_Black").GetComponent<OTSprite>().size.x * uiScale, GameObject.Find("Back_Black").GetComponent<OTSprite>().size.y);
		}
		
		OTTween slideTween = new OTTween(GameObject.Find("winStuff").transform, 0.25f,OTEasing.Linear).Tween("localPosition", new Vector3(GameObject.Find("winStuff").transform.parent.transform.parent.position.x * 0, (0) - 0 * OT.view.zoom* 512, GameObject.Find("winStuff").transform.localPosition.z * 0));
		slideTween.onTweenFinish = new OTTween.TweenDelegate(this.walkLoop);
		new OTTween(GameObject.Find("Back_Black").GetComponent<OTSprite>(), 0.5f,OTEasing.Linear).Tween("alpha",0.5f);
	}
	
	private void enn()
	{
	}
	
	private void walkLoopL(OTTween tween)
	{
		Instantiate(GameObject.Find("pause button2").GetComponent<press_pause>().ss, new Vector3(1024, (0) - 0 * OT.view.zoom * 512 - Screen.height/2, GameObject.Find("loseStuff").transform.position.z + 10), Quaternion.identity);
		Invoke("pause_TS", 2.5f);
	}
	
	private void walkLoop(OTTween tween)
	{
		Instantiate(GameObject.Find("pause button2").GetComponent<press_pause>().ss, new Vector3(1024, (0) - 0 * OT.view.zoom * 512 - Screen.height/2, GameObject.Find("winStuff").transform.position.z + 10), Quaternion.identity);
		Invoke("pause_TS", 2.5f);
	}
	
	private void pause_TS()
	{
	}
	
	private void playLL(OTObject oo) {
		
		if (playedLose1)
		{
			
			GameObject.Find("manCel").GetComponent<OTAnimatingSprite>().animation = lose1loop;
			GameObject.Find("manCel").GetComponent<OTAnimatingSprite>().looping = true;
			GameObject.Find("manCel").GetComponent<OTAnimatingSprite>().Play();
			
			
		}
        else
        {
			GameObject.Find("manCel").GetComponent<OTAnimatingSprite>().animation = lose2loop;
			GameObject.Find("manCel").GetComponent<OTAnimatingSprite>().looping = true;
			GameObject.Find("manCel").GetComponent<OTAnimatingSprite>().Play();
			
			
        }
	}
	
	public void loseLevel()
    {
		
		Debug.Log("Lose Level signiture");
		
		GameObject.Find("Pause_Static").SetActive(false);
		loss.SetActive(true);
		GameObject p = Instantiate(Resources.Load("FailedCompletion")) as GameObject;
		p.transform.parent = GameObject.Find("loseStuff").transform;
		
		PlayerPrefs.SetInt("numOfFails",PlayerPrefs.GetInt("numOfFails" , 0) + 1);
		Debug.Log("NumOfFails " + PlayerPrefs.GetInt("numOfFails" , 0));
		LastCamPosition = new Vector3 (GameObject.Find("Main Camera").transform.position.x ,GameObject.Find("Main Camera").transform.position.y,0);

		if (PlayerPrefs.GetInt("numOfFails",0) >= 5)
		{
			StartCoroutine(ShowPurchasePopUp());
		}
		
		// Tracking the failed completions of each level by flurry analytics
		string level = "Failed Level "+ (PlayerPrefs.GetInt("stage_sel") + 1) +  "_" +  PlayerPrefs.GetInt("curlev");
		FlurryAgent.Instance.logEvent(level);
		if (PlayerPrefs.GetInt("mSFX",0) == 1)
		{
			loss.audio.volume = 0;
		}
		
		
		GameObject.Find("Back_Black_L").GetComponent<OTSprite>().alpha = 0;
		OTTween slideTween = new OTTween(GameObject.Find("loseStuff").transform, 0.25f,OTEasing.Linear).Tween("localPosition", new Vector3(GameObject.Find("loseStuff").transform.parent.transform.parent.position.x * 0, (0) - 0 * OT.view.zoom* 512, GameObject.Find("loseStuff").transform.localPosition.z * 0));
		
		slideTween.onTweenFinish = new OTTween.TweenDelegate(this.walkLoopL);
		GameObject.Find("Back_Black_L").GetComponent<OTSprite>().size = new Vector2(GameObject.Find("Back_Black_L").GetComponent<OTSprite>().size.x * (uiScale * 3), GameObject.Find("Back_Black_L").GetComponent<OTSprite>().size.y);
		new OTTween(GameObject.Find("Back_Black_L").GetComponent<OTSprite>(), 0.5f,OTEasing.Linear).Tween("alpha",0.5f);
		
		
		Destroy(GameObject.Find("Body").gameObject);
		Destroy(GameObject.Find("Arm").gameObject);
		Destroy(GameObject.Find("JoyTest").gameObject);
		
		if (UnityEngine.Random.Range(0.1f,.9f) > 0.5f)
		{
			GameObject.Find("manCel").GetComponent<OTAnimatingSprite>().animation = lose1;
			playedLose1 = true;
			
			GameObject.Find("manCel").GetComponent<OTAnimatingSprite>().position = new Vector2(GameObject.Find("manCel").GetComponent<OTAnimatingSprite>().position.x  + 45,GameObject.Find("manCel").GetComponent<OTAnimatingSprite>().position.y - 125);
			GameObject.Find("manCel").audio.clip = sl1;
		}
        else
        {
			GameObject.Find("manCel").GetComponent<OTAnimatingSprite>().animation = lose2;
			playedLose1 = false;
			
			GameObject.Find("manCel").GetComponent<OTAnimatingSprite>().position = new Vector2(GameObject.Find("manCel").GetComponent<OTAnimatingSprite>().position.x  - 70,GameObject.Find("manCel").GetComponent<OTAnimatingSprite>().position.y);
			GameObject.Find("manCel").audio.clip = sl2;
			
        }
		
		
		
		if (PlayerPrefs.GetInt("mSFX",0) == 1)
		{
			GameObject.Find("manCel").audio.volume = 0;
		}
		GameObject.Find("manCel").audio.Play();
		
		GameObject.Find("manCel").GetComponent<OTAnimatingSprite>().Play();
		
		GameObject.Find("manCel").GetComponent<OTAnimatingSprite>().onAnimationFinish = playLL;
	}


	/// <summary>
	///  Shows purchase popup after 3 seconds of failure
	/// </summary>
	/// <returns>Coroutine</returns>
	private IEnumerator ShowPurchasePopUp()
	{		
		yield return new WaitForSeconds(3f);

		GameObject PurchasePopUp2 = Instantiate(Resources.Load("Purchase_popUp")) as GameObject;
		PurchasePopUp2.transform.position = LastCamPosition;
		PurchasePopUp2.SetActive(true);

		PlayerPrefs.SetInt("numOfFails", 0);
	}
	
	private void FixedUpdate()
	{
		LastCamPosition = new Vector3 (GameObject.Find("Main Camera").transform.position.x ,GameObject.Find("Main Camera").transform.position.y,0);
	}
	void check2()
	{
		UnityEngine.Rigidbody[] bodies = FindObjectsOfType(typeof(UnityEngine.Rigidbody)) as UnityEngine.Rigidbody[];
		int objMoving = 0;
		int objMoving2 = 0;
		
		foreach (UnityEngine.Rigidbody r in bodies)
		{
			
			if (r.IsSleeping() == false && r.tag != "bullet")
			{
				objMoving++;
				
			}
			if (r.gameObject.GetComponent<assetScript>())
			{
				if (Vector3.Distance(r.transform.position,r.gameObject.GetComponent<assetScript>().prevPos) > 15)
				{
					if (Mathf.Abs(r.transform.rotation.z - r.gameObject.GetComponent<assetScript>().prevRot) < 0.08)
					{
						objMoving2++;
						
					}
					
				}
				
			}
			
		}
		
		if (objMoving2 == 0) {
			Debug.Log("DONE");
			
			foreach (UnityEngine.Rigidbody g in bodies)
			{
				if ((g.tag != "bullet") && (g.tag != "weapon"))
				{
					
					g.Sleep();
				}
				
			}
			
		}
		
		
	}
	void TTT() {
		Time.timeScale = 1;
		Time.fixedDeltaTime = 0.02F;
		Time.maximumDeltaTime = 0.04F;   
	}
	
	public void TT() {
		Invoke ("TTT",0.1f);
	}
	
	
	void Update() {
		
		timer += Time.deltaTime;
		
		if (tb == true )
		{
			tb = false;
			nextWeapon();
		}
		
		if ((joyTest) && !joyTest.isDragging && externalPerm == true && !isEnd && Time.timeScale > 0.5f)
			
			handleTouch();
		else
		{
			didStartSwipe = false;
		}
		
		if (OT.view.zoom > zMin && Time.timeScale > 0.9f)
		{
			OT.view.zoom = zMin;
		}
		if (OT.view.zoom < zLimit)
		{
			OT.view.zoom = zLimit;
		}
		
		if (OT.view.zoom <= 0)
		{
			
			OT.view.alwaysPixelPerfect = false;
			OT.view.pixelPerfectResolution = new Vector2(1024,768);
			OT.view.worldBounds = new Rect(-1536,-384,2048,768*(1-OT.view.zoom));
			OT.view.position = new Vector2(OT.view.position.x,OT.view.zoom * -768/2);
		}
	}
	
	void LateUpdate() {
	}
	
	private void checkAchievements()
	{

		//Achievements
		//1, 12, 36, 60, 100, 150, 200, 264, 330, 396
		
		int [] numberOfShibshibs = new int[10] {1, 12, 36, 60, 100, 150, 200, 264, 330, 396};
		string [] achievementName = new string[10] {"First ShibShib", "12 ShibShibs", "36 ShibShibs", "60 ShibShibs",
            "100 ShibShibs", "150 ShibShibs", "200 ShibShibs", "264 ShibShibs", "330 ShibShibs", "396 ShibShibs"};

		int countOfShibshibs = 0;
		
		for (int i = 1; i < 12; i++)
		{
			for (int j = 1; j < 13; j++)
			{
				
				string curKey = "SCORE_" + i + "_" + j;
				if (localPersStore.GetInt(curKey) - 1 < 0)
				{
					countOfShibshibs += localPersStore.GetInt(curKey);
				}
				else
				{
					countOfShibshibs += localPersStore.GetInt(curKey) - 1;
				}
			}
			
		}		
		
		for (int i = 0; i < achievementName.Length; i++)
		{
			if (countOfShibshibs >= numberOfShibshibs[i])
			{
                if (localPersStore.GetInt(achievementName[i]) == 0)
                {
                    localPersStore.Set(achievementName[i], 1);
                    localPersStore.Save();
#if UNITY_ANDROID && !UNITY_EDITOR
			    using (AndroidJavaClass playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
			    {
			        using (AndroidJavaObject curActivity = playerClass.GetStatic<AndroidJavaObject>("currentActivity"))
			        {
                        AndroidJavaClass jos = new AndroidJavaClass("com.quaravel.shibshibwar.UnityPlayerNativeActivity");
			            jos.CallStatic("awardQuaravelAchievement",i);
			        }
			    }
#endif
                }
            }
		}
	}
}
