/*
 * Settings menu toggle. Start finds the cog child sprite and the sfx, music, mail and vid sprites,
 * and records their resting x (sfx, music) and y (mail, vid). Each left-click flips open. Opening
 * spins cog by -720 and slides sfx and music right by 100 and 200, and mail and vid up by 100 and
 * 200. Closing spins cog back and returns the sprites to the recorded rest values. All tweens take
 * 0.3 s with StrongOut easing, and each direction plays its own clip.
 */
using UnityEngine;

public class press_left : MonoBehaviour {

	OTSprite cog;
	OTSprite music;
	OTSprite sfx;
	OTSprite mail;
	OTSprite vid;
	bool open;
	GameObject palringoA;
	GameObject palringoL;

	public AudioClip soundDown;
	public AudioClip soundUp;

	/// <summary>
	/// Rest coordinates read once in Start. Targets are offsets from these, not from current
	/// positions, so a click during a tween still ends at the same spot.
	/// </summary>
	float sfxX;
	float musicX;
	float mailY;
	float vidY;



	// Use this for initialization
	void Start () {
	
		this.GetComponent<OTSprite>().onInput=OnInput;
		cog =this.transform.FindChild("cog").GetComponent<OTSprite>();
		sfx = GameObject.Find("sfx").GetComponent<OTSprite>();
		music =  GameObject.Find("music").GetComponent<OTSprite>();
		mail = GameObject.Find("mail").GetComponent<OTSprite>();
		vid = GameObject.Find("vid").GetComponent<OTSprite>();
		
		mailY = mail.position.y;
		vidY = vid.position.y;

		// Ensures a source exists for the this.audio calls in OnInput.
		if(!this.GetComponent(typeof(AudioSource))){this.gameObject.AddComponent<AudioSource>();}
		
		sfxX = sfx.position.x;
		musicX = music.position.x;

	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void OnInput(OTObject owner)
	{
		if (   Input.GetMouseButtonDown(0))
		{


			// open defaults to false, so the first click opens the menu.
			if(!open)
			{

				this.audio.clip = soundDown;
				this.audio.Play();
				open=true;
				OTTween t1 = new OTTween(cog,0.3f,OTEasing.StrongOut);
				t1.Tween("rotation",-720);
				OTTween t2 = new OTTween(sfx,0.3f,OTEasing.StrongOut);
				// For example, sfxX 40 gives a target x of 140; the current y is kept, so only the
				// horizontal offset changes.
				t2.Tween("position",new Vector2(this.sfxX+100,sfx.position.y));
				OTTween t3 = new OTTween(music,0.3f,OTEasing.StrongOut);
				t3.Tween("position",new Vector2(this.musicX+200,music.position.y));
				OTTween t4 = new OTTween(mail,0.3f,OTEasing.StrongOut);
				t4.Tween("position",new Vector2(mail.position.x,mailY+100));
				OTTween t5 = new OTTween(vid,0.3f,OTEasing.StrongOut);
				t5.Tween("position",new Vector2(vid.position.x,vidY+200));

			}else
			{
				

				
				this.audio.clip = soundUp;
				this.audio.Play();

				open = false;
				OTTween t1 = new OTTween(cog,0.3f,OTEasing.StrongOut);
				t1.Tween("rotation",720);
				OTTween t2 = new OTTween(sfx,0.3f,OTEasing.StrongOut);
				t2.Tween("position",new Vector2(this.sfxX,sfx.position.y));
				OTTween t3 = new OTTween(music,0.3f,OTEasing.StrongOut);
				t3.Tween("position",new Vector2(this.musicX,music.position.y));
				OTTween t4 = new OTTween(mail,0.3f,OTEasing.StrongOut);
				t4.Tween("position",new Vector2(mail.position.x,mailY));
				OTTween t5 = new OTTween(vid,0.3f,OTEasing.StrongOut);
				t5.Tween("position",new Vector2(vid.position.x,vidY));
				
			}
			
			
		}
	}
	
}
