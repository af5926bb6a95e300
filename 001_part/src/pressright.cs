/*
 * Social menu button. A coroutine requests a web page and shows NoNetImage with its "NoNetShow"
 * animation when the request reports an error. Start restores the logged-in icon from
 * "BlueFacebookIcon", wires input, records rest positions of GC, LB and tw, and silences itself
 * when "mSFX" is 1. A click opens the menu (GC up 200, LB up 100, tw left 100) when Facebook is
 * logged in. Otherwise it starts a login whose success callback opens the menu the same way. A
 * second click slides everything back.
 */
using UnityEngine;
using System.Collections;
using Facebook;

public class pressright : MonoBehaviour {


	OTSprite  fb;
	OTSprite  tw;
	OTSprite gc;
	OTSprite lb;
	
	public Texture2D LoggedIn;
	public GameObject NoNetImage;

	private bool NoNetConnection;
	/// <summary>
	/// Set on a failed check. The next OnInput that passes the other checks clears it and returns,
	/// so that click does nothing.
	/// </summary>
	private bool noNetOccur = false;

	void CheckInternetConnection()
	{
		StartCoroutine(checkInternetConn());
	}
	
	IEnumerator  checkInternetConn()
	{
		// A non-null error counts as no connection. Any response without an error counts as
		// connected and hides the image.
		WWW wwwTemp = new WWW("http://www.google.com");
		yield return wwwTemp;
		if (wwwTemp.error != null)
		{
			NoNetImage.SetActive(true);
		    NoNetImage.animation.Play("NoNetShow");
			NoNetConnection = true;
			Debug.Log ("No Net");
			noNetOccur = true;
		}else
		{
			NoNetImage.SetActive(false);
			NoNetConnection = false;
		}
	}

	
	// Use this for initialization
	void Start () 
	{
		CheckInternetConnection();
		// The coroutine just started waits on the request first, so this reads the result of an
		// earlier finished check. On the first Start that is the default, false.
		if (NoNetConnection)
			return;

		if(PlayerPrefs.GetInt("BlueFacebookIcon",0)>0)
		{
			GameObject.Find("button_main_left-1").GetComponent<OTSprite>().texture=LoggedIn;
		}

this.GetComponent<OTSprite>().onInput=OnInput;
		
		fb = GameObject.Find("fb").GetComponent<OTSprite>();
		
		gc =GameObject.Find("GC").GetComponent<OTSprite>();

		lb =GameObject.Find("LB").GetComponent<OTSprite>();
		tw =GameObject.Find("tw").GetComponent<OTSprite>();
	      if(!this.GetComponent(typeof(AudioSource))){this.gameObject.AddComponent<AudioSource>();}
		  // Mutes this button's sounds when the "mSFX" setting is 1.
		  if(PlayerPrefs.GetInt("mSFX",0)==1){this.audio.volume=0.0f;}
	
		      
		
		// Rest values. Opening targets gcY+200, lbY+100 and twX-100, and closing tweens back to
		// these.
		gcY = gc.position.y;
		lbY = lb.position.y;
		twX = tw.position.x;
		
	}
	

	float twX;
	float pox2;
	float gcY;
	float lbY;
	bool open;
	public AudioClip soundDown;
	public AudioClip soundUp;


	// Update is called once per frame
	void Update () {
	
	}


	public void FBLoginButtonPressed()
	{
		// The success callback opens the menu only if LoggedIn is true afterwards. The failure
		// callback ignores the reason.
		FacebookManager.Instance.Login("public_profile,user_friends,publish_actions",()=>{

			if(FacebookManager.Instance.LoggedIn)
			{
				GameObject.Find("button_main_left-1").GetComponent<OTSprite>().texture=LoggedIn;
				PlayerPrefs.SetInt("BlueFacebookIcon",1);

				
				this.audio.clip = soundDown;
				this.audio.Play();
				open=true;
				
				OTTween t4 = new OTTween(gc,0.3f,OTEasing.StrongOut);
				t4.Tween("position",new Vector2(gc.position.x,gcY+200));
				OTTween t5 = new OTTween(lb,0.3f,OTEasing.StrongOut);
				t5.Tween("position",new Vector2(lb.position.x,lbY+100));
				OTTween t6 = new OTTween(tw,0.3f,OTEasing.StrongOut);
				t6.Tween("position",new Vector2(twX-100,tw.position.y));
			}

		},(string reason)=>{
			
		});
	}

	public void OnInput(OTObject owner)
	{
		// Returns before starting a new check. In this class only the success branch of
		// checkInternetConn deactivates the image.
		if (NoNetImage.activeSelf)
			return;

		Debug.Log ("NONET FROM FACEBOOK");
		CheckInternetConnection();
		Debug.Log ("NONET FROM FACEBOOK After");
		// As in Start, this reads the outcome of an earlier check, not the one just started.
		if (NoNetConnection)
			return;

		if(noNetOccur)
		{
			noNetOccur = false;
			return;
		}

		if (   Input.GetMouseButtonDown(0))
		{
			if(!open)
			{
				
				FacebookManager fbMgr = FacebookManager.Instance;
				// Initialize runs only on first use, and its callback does nothing with the
				// result. The LoggedIn check below reads the state at once.
				if(!fbMgr.InitCalled)
				{
					fbMgr.Initialize(()=>{
						
						
						
						if(fbMgr.LoggedIn)
						{
							
							
						}
					});
				}
				
				
				if(FacebookManager.Instance.LoggedIn)
				{
					GameObject.Find("button_main_left-1").GetComponent<OTSprite>().texture=LoggedIn;
					this.audio.clip = soundDown;
					this.audio.Play();
					open=true;
					
					OTTween t4 = new OTTween(gc,0.3f,OTEasing.StrongOut);
					t4.Tween("position",new Vector2(gc.position.x,gcY+200));
					OTTween t5 = new OTTween(lb,0.3f,OTEasing.StrongOut);
					t5.Tween("position",new Vector2(lb.position.x,lbY+100));
					OTTween t6 = new OTTween(tw,0.3f,OTEasing.StrongOut);
					t6.Tween("position",new Vector2(twX-100,tw.position.y));
					
					
				}else
				{
					FBLoginButtonPressed();
				}
			}else
			{
				
				
				
				this.audio.clip = soundUp;
				this.audio.Play();
				
				open = false;
				OTTween t2 = new OTTween(tw,0.3f,OTEasing.StrongOut);
				t2.Tween("position",new Vector2(this.twX,tw.position.y));
				OTTween t3 = new OTTween(gc,0.3f,OTEasing.StrongOut);
				t3.Tween("position",new Vector2(gc.position.x,gcY));
				OTTween t4 = new OTTween(lb,0.3f,OTEasing.StrongOut);
				t4.Tween("position",new Vector2(lb.position.x,lbY));
				
			}
			
			
		}
	}
	
}
