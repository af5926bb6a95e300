/*
 * A swipe pager slides the country pages in cs, numbered 0 to countriesCount and spaced 1024 units
 * apart, and fades each page's backdrop by how far the page sits from centre. While the left
 * button is held, Update lays every page out at (i - curpage) * 1024 + diff so the pages follow
 * the pointer. A release past 65 units tweens all tagged pages one step and moves the dot
 * indicator. It stores the target page in newP, and newPP commits it to curpage a second later.
 * Smaller swipes snap the current page back. Start restores the page saved in stage_sel. Awake
 * applies the mute settings and reports the "buy" achievement. optT records which kind of tween
 * the last release started, so the next press can stop it.
 */
using UnityEngine;

public class countrysel : MonoBehaviour {

	/// <summary>
	/// countbut reads this to choose what to load and what to store.
	/// </summary>
	public int curpage;
	
	GameObject[] pages;
	/// <summary>
	/// Update indexes this from 0 to countriesCount, so it needs countriesCount + 1 entries. Each
	/// entry needs at least two children.
	/// </summary>
	public GameObject[] cs;
	int shakeCount;
	Transform lockTransform;
	
	Vector3 tpos;
	float initX;
	public bool isDragging;
	
	int newP;
	public int countriesCount = 10;
	Transform mainCAM;
	/// <summary>
	/// This is the drag offset in 1024-wide units, refreshed every frame while the button is held.
	/// countbut reads it to tell a tap from a swipe.
	/// </summary>
	public float diff;
	
	/// <summary>
	/// Slots follow the order of the tagged pages, so more than 11 pages would overrun this array.
	/// </summary>
	OTTween[] pageTweens = new OTTween[11];
	OTTween tween1, tween2, tween3;
	
	int optT;
	Vector3 twPOS;
	int newvar;
	
	int inc;
	

	public bool allow = true;
	void Awake()
	{
		// A stored mMusic of 1 silences the "soundDD" object.
		if(PlayerPrefs.GetInt("mMusic",0)==1)
			GameObject.Find("soundDD").audio.volume = 0f;
			
		// With effects muted, this silences every non-looping AudioSource except those on "Main
		// Camera" and "amb".
		if(PlayerPrefs.GetInt("mSFX",0)==1)
		foreach (AudioSource audio in FindObjectsOfType(typeof(AudioSource)))
		{
		if(!audio.loop)
		if(audio.transform.name != "Main Camera" && audio.transform.name != "amb")
          {
              
              audio.volume = 0f;
          }
		}
		
		// "buy" is set to 100 before reporting, so the report is attempted only the first time
		// levelSelectBUY opens. It is skipped if the user is not authenticated or the achievement
		// is already complete.
		if(PlayerPrefs.GetFloat("buy",0f) < 90f && Application.loadedLevelName == "levelSelectBUY")
		{
			GameCenterSingleton gameCenter = GameCenterSingleton.Instance;
			string achievementId = "buy";
			PlayerPrefs.SetFloat(achievementId,100f);
			if(gameCenter.IsUserAuthenticated() && !gameCenter.IsAchievementComplete(achievementId))
				gameCenter.ReportAchievementProgress(achievementId,100f);
		}
	}
	
	void A()
	{
	}
	
	public void moveTo(int offset)
	{
		// Shifts by offset pages. The dot indicator moves 50 units per page.
		float moveValue = offset*1024;
		// curpage and newP move together here. A page at x 1024 with offset 1 tweens to round(0) *
		// 1024 = 0.
		inc = offset;
		curpage = curpage+offset;
		newP += offset;
		GameObject.Find("bigdot").transform.position = new Vector3(GameObject.Find("bigdot").transform.position.x + inc*50,GameObject.Find("bigdot").transform.position.y,GameObject.Find("bigdot").transform.position.z);
		
		foreach(GameObject tmp in pages)
	  	{
	  			new OTTween(tmp.transform, 1f, OTEasing.StrongOut).Tween("position", new Vector3( 
	  				Mathf.Round( ( tmp.transform.position.x - moveValue )/1024 )*1024 , 0f, 785.2034f));
	  		// dis runs once per tagged page, so the sound and the delayed playDaff are queued once
	  		// per page.
	  		dis();
	  	}
		
	}
	
	// Use this for initialization
	void Start () {
		tween1 = new OTTween(cs[curpage].transform.GetChild(1).GetComponent <OTSprite>() , .005f, OTEasing.StrongOut).Tween("depth", 10);
		tween2 = new OTTween(cs[curpage].transform.GetChild(1).GetComponent <OTSprite>() , .005f, OTEasing.StrongOut).Tween("depth", 10);
		tween3 = new OTTween(cs[curpage].transform.GetChild(1).GetComponent <OTSprite>() , .005f, OTEasing.StrongOut).Tween("depth", 10);
		// Each tween target comes from that page's own x, so the order of the tagged pages does
		// not change where they land.
		pages = GameObject.FindGameObjectsWithTag("count");
	  	// lastPage is the last chosen page. For lastPage ≥ 1, moveValue ≤ -1000 takes the first branch.
	  	// For lastPage = 0 nothing moves.
	  	int lastPage = PlayerPrefs.GetInt("stage_sel");
	  	Invoke("A", .1f);
	  	mainCAM = Camera.main.transform;
	  	isDragging = false;
	  	float moveValue = -lastPage *1000 ;
        moving = true;
        Invoke("nomov",1f);
        if(moveValue < -65)
        {
	        	if(curpage<countriesCount)
	  			{
					// This equals lastPage. With curpage starting at 0 and lastPage = 3, the page at x = 0
					// tweens to round(-1) * 1024 - 2 * 1024 = -3072, three pages left.
					inc = 1*(lastPage+1) -1;
					curpage +=inc;
					
					GameObject.Find("bigdot").transform.position = new Vector3(GameObject.Find("bigdot").transform.position.x + inc*50,GameObject.Find("bigdot").transform.position.y,GameObject.Find("bigdot").transform.position.z);
					Debug.Log("HERE");
					foreach(GameObject tmp in pages)
			  		{
			  			new OTTween(tmp.transform, 1f, OTEasing.StrongOut).Tween("position", new Vector3( Mathf.Round( ( tmp.transform.position.x - 1024)/1024 )*1024 - (inc-1)*1024 , 0f, 785.2034f));
			  			dis();
			  		}
	  			}
		        else
		  		{
		  			new OTTween(cs[countriesCount].transform, 1f, OTEasing.StrongOut).Tween("position", new Vector3( Mathf.Round( ( cs[countriesCount].transform.position.x )/1024 )*1024 , 0f, 785.2034f));
		  		}
        }
        else if(moveValue > 65)
        {
        	Debug.Log(lastPage);
	        	if(curpage>=0)
	  			{
					inc = -1*(lastPage+1);
					curpage +=inc;
					
					GameObject.Find("bigdot").transform.position = new Vector3(GameObject.Find("bigdot").transform.position.x + inc*50,GameObject.Find("bigdot").transform.position.y,GameObject.Find("bigdot").transform.position.z);
					foreach(GameObject tmp in pages)
			  		{
			  			new OTTween(tmp.transform, 1f, OTEasing.StrongOut).Tween("position", new Vector3( Mathf.Round( ( tmp.transform.position.x + 1024)/1024 )*1024 , 0f, 785.2034f));
			  			dis();
			  		}
	  			}
		        else
		  		{
		  			new OTTween(cs[0].transform, 1f, OTEasing.StrongOut).Tween("position", new Vector3( Mathf.Round( ( cs[0].transform.position.x )/1024 )*1024 , 0f, 785.2034f));
		  		}
        }	

        // This syncs the pending page, so later swipes count from the restored page.
        newP = curpage;
        // After half a second, page 0's backdrop is hidden unless page 0 is the one showing.
        Invoke("doinit",.5f);
	}
	
	void doinit()
	{
		if(curpage != 0)
		cs[0].transform.GetChild(1).GetComponent <OTSprite>().alpha = 0f;
		else
		cs[0].transform.GetChild(1).GetComponent <OTSprite>().alpha = 1f;
	}
	void playDaff()
	{
		string placename = "daff";
		OTSound sound = new OTSound(placename);
		sound.Idle();
		sound.Volume(1f);
		if(PlayerPrefs.GetInt("mSFX",0)!=1)
			sound.PlayClone();
		// An object named "lock-" plus the current page must exist, or this throws.
		string lockName = "lock-"+GameObject.Find("Main Camera").GetComponent<countrysel>().curpage;
		
		lockTransform = GameObject.Find(lockName).transform;
  		shake();
	}
	
	void shake()
	{
		shakeCount++;
		
		float range = 2.5f;
		
		// Jitters the lock by up to ±2.5 units per axis on each call until shakeCount reaches 150. It
		// then puts the lock back at (0, 0, -99) and clears shakeCount.
		if(shakeCount < 150)
		{
			lockTransform.position = new Vector3(lockTransform.position.x+UnityEngine.Random.Range(-range,range), lockTransform.position.y+UnityEngine.Random.Range(-range,range), lockTransform.position.z);

			Invoke("shake",.01f);
			
		}
		else
		{
			shakeCount = 0;
			lockTransform.localPosition = new Vector3(0,0,-99);
			CancelInvoke("shake");
		}
	}
	
	/// <summary>
	/// This plays this object's own AudioSource. Pages past 0 also get the lock sound and shake
	/// half a second later.
	/// </summary>
	void dis()
	{
		audio.Play();
		if(curpage > 0)
			Invoke("playDaff", .5f);
	}
	// Update is called once per frame
	void LateUpdate () {

	}
	
	/// <summary>
	/// Update calls this directly on press after cancelling the delayed call, so a swipe still
	/// tweening is committed before the new drag is measured.
	/// </summary>
	void newPP()
	{
		curpage = newP;
		newvar = 0;
		
	}
	 

	// Update is called once per frame
	void Update () {
		
		// Escape is checked before the multi-touch return, so it works during a pinch.
		if(Input.GetKeyDown(KeyCode.Escape))
    	{
        	Application.LoadLevel("MainMenu");
    	}
		// A second touch skips fading, dragging and the release handling for that frame.
		if(Input.touchCount > 1)
			return;
			float mvX = 0f;
			
			// mvX is the current page's x. It is 0 when the page is centred, and then all fading
			// is skipped.
			if(curpage >= 0 && curpage <= countriesCount)
				mvX = cs[curpage].transform.position.x;
			
			if(mvX != 0)
			{
			if(curpage >= 0 && curpage <= countriesCount)
			{
				// The backdrop fades with distance from centre: mvX = 256 gives (512 - 256) / 512
				// = 0.5. Beyond ±512 the alpha goes negative.
				cs[curpage].transform.GetChild(1).GetComponent <OTSprite>().alpha = ( 1024/2 - Mathf.Abs(mvX)/1 )*1f/512;
				
			}
			
			if(curpage < countriesCount)
			{
				
				// The next page fades in only once the current one is past -512. At mvX = -768 the
				// next page gets (512 - 256) / 512 = 0.5, and before that point the product with 0
				// keeps it at 0.
				if(mvX < -1024 / 2)
	{
				cs[curpage+1].transform.GetChild(1).GetComponent <OTSprite>().alpha = (-Mathf.Abs(mvX + 1024) +1024/2)*1f/512;
				}
	else
				cs[curpage+1].transform.GetChild(1).GetComponent <OTSprite>().alpha =    (Mathf.Abs(mvX + 1024    ))*1f/512 *0;
			}
			if(curpage > 0)
			{
				// The previous page mirrors this. At mvX = 768 it gets (768 - 512) / 512 = 0.5.
				if(mvX > 1024/2)
				cs[curpage-1].transform.GetChild(1).GetComponent <OTSprite>().alpha = (Mathf.Abs(mvX )-1024/2)*1f/512f ;
			else
				cs[curpage-1].transform.GetChild(1).GetComponent <OTSprite>().alpha =   (Mathf.Abs(mvX )-1024/2)*1f/512f *0;
			}
			}
			
			if(Input.GetMouseButtonDown(0))
			{
				CancelInvoke("newPP");
				
				int slot = -1;
				
				// optT 1 and 3 stop one tween slot per tagged page. Options 2, 4 and 5 started
				// only slot 0.
				if(optT == 1)
				{
					foreach(GameObject tmp in pages)
				  	{
				  		slot++;
				  		if(pageTweens[slot]!= null)
				  		if(pageTweens[slot].isRunning)
				  			pageTweens[slot].Stop();
				  	}
				}
				
				
				else if(optT == 2)
				{
					slot = 0;
		
		  				if(pageTweens[slot]!= null)
				  		if(pageTweens[slot].isRunning)
				  			pageTweens[slot].Stop();
				}
				else if(optT == 3)
				{
					foreach(GameObject tmp in pages)
				  	{
				  		
				  		slot++;
				
				  		if(pageTweens[slot]!= null)
				  		if(pageTweens[slot].isRunning)
				  			pageTweens[slot].Stop();
				  			
				  		optT = 3;
				  		
				  	}
				}
				else if(optT == 4)
				{
					
					slot = 0;
		  				if(pageTweens[slot]!= null)
				  		if(pageTweens[slot].isRunning)
				  			pageTweens[slot].Stop();
				}
				else if(optT == 5)
				{
					GameObject actC = cs[curpage];
					slot = 0;
						if(pageTweens[slot]!= null)
				  		if(pageTweens[slot].isRunning)
				  			pageTweens[slot].Stop();					
				}
				
				newPP();
				
				isDragging = true;
				
				// The pointer x is converted to 1024-wide units. The current page's child 0 x is
				// then truncated to an int, taken modulo the screen width, halved with integer
				// division and subtracted. On a 2048-wide screen with the pointer at 1024 and
				// child 0 at x 0, initX is 512.
				initX = Input.mousePosition.x*1024/Screen.width - (int)(cs[curpage].transform.GetChild(0)).transform.position.x%Screen.width/2;
				
			}
	
			
			if(Input.GetMouseButtonUp(0)){
				
				isDragging = false;
				
				// This uses the same conversion as diff. Negative values mean a swipe to the left,
				// which moves to the next page.
				float moveValue = Input.mousePosition.x*1024/Screen.width - initX;
				
				moving = true;
        		Invoke("nomov",1f);
        
				int slot = -1;
				
				// Swipes within ±65 units fall to the last branch and snap back.
				if(moveValue < -65)
				{
					if(curpage<countriesCount)
		  			{
						
						
						// Only newP changes now. curpage, which drives fading and taps, keeps the
						// old page until newPP runs one second later.
						inc=1;
						newP +=inc;
						Invoke("newPP",1);
						GameObject.Find("bigdot").transform.position = new Vector3(GameObject.Find("bigdot").transform.position.x + inc*50,GameObject.Find("bigdot").transform.position.y,GameObject.Find("bigdot").transform.position.z);
						
						optT = 1;
						foreach(GameObject tmp in pages)
				  		{
				  			slot++;
				  			
				  			// The 512 shift before rounding makes pages land one slot left. A page
				  			// at 924 goes to round(412 / 1024) * 1024 = 0, and one at -100 goes to
				  			// -1024.
				  			pageTweens[slot] = new OTTween(tmp.transform, 1f, OTEasing.StrongOut).Tween("position", new Vector3( Mathf.Round( ( 512 + tmp.transform.position.x - 1024)/1024 )*1024 , 0f, 785.2034f));
				  			dis();
				  		}
		  			}
			        else
			  		{
			  			GameObject actC = cs[countriesCount];
			
		  			// On the last page the page snaps back instead of advancing: x = -100 gives
		  			// round(412 / 1024) = 0.
		  			pageTweens[0] = new OTTween(actC.transform, 1f, OTEasing.StrongOut).Tween("position", new Vector3( Mathf.Round( ( 512 + actC.transform.position.x )/1024 )*1024 , 0f, 785.2034f));
		  			optT = 2;
			  		}
				}
				else if(moveValue > 65)
				{
					if(curpage>0)
		  			{
						inc=-1;
						newP +=inc;
						
						Invoke("newPP",1);
						GameObject.Find("bigdot").transform.position = new Vector3(GameObject.Find("bigdot").transform.position.x + inc*50,GameObject.Find("bigdot").transform.position.y,GameObject.Find("bigdot").transform.position.z);
						
						
						foreach(GameObject tmp in pages)
				  		{
				  		slot++;
				  			// Right swipes mirror this. A page at 100 goes to round(612 / 1024) *
				  			// 1024 = 1024.
				  			pageTweens[slot] = new OTTween(tmp.transform, 1f, OTEasing.StrongOut).Tween("position", new Vector3( Mathf.Round( ( -512 + tmp.transform.position.x + 1024 )/1024 )*1024 , 0f, 785.2034f));
				  			dis();
				  			optT = 3;
				  		}
		  			}
			        else
			  		{
			  			GameObject actC = cs[0];
			
		  			pageTweens[0] = new OTTween(actC.transform, 1f, OTEasing.StrongOut).Tween("position", new Vector3( Mathf.Round( ( -512 + actC.transform.position.x )/1024 )*1024 , 0f, 785.2034f));
		  			
		  			optT = 4;
		  		}
				}
				else
				
				{
					
					
					GameObject actC = cs[curpage];
					// The page snaps to the nearest multiple of 1024.
					pageTweens[0] = new OTTween(actC.transform, 1f, OTEasing.StrongOut).Tween("position", new Vector3( Mathf.Round( ( actC.transform.position.x - Screen.width*0 )/1024 )*1024 , 0f, 785.2034f));
					optT = 5;
						
				}
			}//Mouse Up
			
			if(Input.GetMouseButton(0))
			{
				diff = (Input.mousePosition.x * 1024/Screen.width - initX);
				
				diff/=1f;
					// Every page is placed from the current one. With curpage 2 and diff -200,
					// cs[3] sits at 824. All pages share the current page's y and z.
					for(int i=0;i<countriesCount+1;i++)
						cs[i].transform.position = new Vector3((i-curpage)*1024 + diff, cs[curpage].transform.position.y, cs[curpage].transform.position.z);
			}
			
				
			if(curpage >= 0 && curpage <= countriesCount)
			{
				
				// The backdrops of the current and neighbouring pages are pinned at world x 0, so
				// they stay still while the pages slide and only their alpha changes.
				cs[curpage].transform.GetChild(1).transform.position = 				new Vector3(0f,cs[curpage].transform.GetChild(1).transform.position.y,cs[curpage].transform.GetChild(1).transform.position.z);
				if(curpage<countriesCount)
				cs[curpage+1].transform.GetChild(1).transform.position = 				new Vector3(0f,cs[curpage].transform.GetChild(1).transform.position.y,cs[curpage].transform.GetChild(1).transform.position.z);
				if(curpage>0)
				cs[curpage-1].transform.GetChild(1).transform.position = 				new Vector3(0f,cs[curpage].transform.GetChild(1).transform.position.y,cs[curpage].transform.GetChild(1).transform.position.z);
			}
	}
	/// <summary>
	/// Each release and Start set this, and nomov clears it one second later.
	/// </summary>
	bool moving = false;
	
	void nomov() {
	  moving = false;
	}
}
