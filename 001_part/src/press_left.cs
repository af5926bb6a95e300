using UnityEngine;

/// <summary>
/// Settings corner button: each press toggles the slide-out of the cog, sfx, music and two other
/// buttons.
/// </summary>
public class press_left : MonoBehaviour {

	OTSprite cog;
	OTSprite music;
	OTSprite sfx;
	OTSprite gc;
	OTSprite lb;
	bool open;
	GameObject palringoA;
	GameObject palringoL;

	public AudioClip soundDown;
	public AudioClip soundUp;

	/// <summary>
	/// Resting positions are taken in Start, so every close puts the buttons back where they began.
	/// </summary>
	float p1;
	float p2;
	float poy1;
	float poy2;



	// Use this for initialization
	void Start () {
	
		this.GetComponent<OTSprite>().onInput=OnInput;
		cog =this.transform.FindChild("cog").GetComponent<OTSprite>();
		sfx = GameObject.Find("sfx").GetComponent<OTSprite>();
		music =  GameObject.Find("music").GetComponent<OTSprite>();
		gc = GameObject.Find("mail").GetComponent<OTSprite>();
		lb = GameObject.Find("vid").GetComponent<OTSprite>();
		
		poy1 = gc.position.y;
		poy2 = lb.position.y;

		if(!this.GetComponent(typeof(AudioSource))){this.gameObject.AddComponent<AudioSource>();}
		
		p1 = sfx.position.x;
		p2 = music.position.x;

	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void OnInput(OTObject owner)
	{
		if (   Input.GetMouseButtonDown(0))
		{


			if(!open)
			{

				this.audio.clip = soundDown;
				this.audio.Play();
				open=true;
				// Open and close spin the cog by -720 and 720 degrees, so a full toggle leaves it
				// at its start angle.
				OTTween t1 = new OTTween((object)cog,0.3f,OTEasing.StrongOut);
				t1.Tween("rotation",-720);
				OTTween t2 = new OTTween((object)sfx,0.3f,OTEasing.StrongOut);
				// The buttons fan out by 100 and 200 units so they never overlap each other when
				// open.
				t2.Tween("position",new Vector2(this.p1+100,sfx.position.y));
				OTTween t3 = new OTTween((object)music,0.3f,OTEasing.StrongOut);
				t3.Tween("position",new Vector2(this.p2+200,music.position.y));
				OTTween t4 = new OTTween((object)gc,0.3f,OTEasing.StrongOut);
				t4.Tween("position",new Vector2(gc.position.x,poy1+100));
				OTTween t5 = new OTTween((object)lb,0.3f,OTEasing.StrongOut);
				t5.Tween("position",new Vector2(lb.position.x,poy2+200));

			}else
			{
				

				
				this.audio.clip = soundUp;
				this.audio.Play();

				open = false;
				OTTween t1 = new OTTween((object)cog,0.3f,OTEasing.StrongOut);
				t1.Tween("rotation",720);
				OTTween t2 = new OTTween((object)sfx,0.3f,OTEasing.StrongOut);
				t2.Tween("position",new Vector2(this.p1,sfx.position.y));
				OTTween t3 = new OTTween((object)music,0.3f,OTEasing.StrongOut);
				t3.Tween("position",new Vector2(this.p2,music.position.y));
				OTTween t4 = new OTTween((object)gc,0.3f,OTEasing.StrongOut);
				t4.Tween("position",new Vector2(gc.position.x,poy1));
				OTTween t5 = new OTTween((object)lb,0.3f,OTEasing.StrongOut);
				t5.Tween("position",new Vector2(lb.position.x,poy2));
				
			}
			
			
		}
	}
	
}
