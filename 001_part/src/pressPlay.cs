/*
 * Play button on an OTSprite. Start hooks the sprite's input and drag-end callbacks and hides the
 * pressed sprite buttDown. The first left-click plays soundDown, fades the "Main Camera" audio to
 * silence over 0.5 s, stores the "First Time" preference and destroys "JoyTest". It then schedules
 * lod, which loads a level select scene chosen by the "bought" preference.
 */
using UnityEngine;

public class pressPlay : MonoBehaviour {

	AsyncOperation async;
/// <summary>
/// Cleared on the first accepted press, so every later click is ignored.
/// </summary>
private bool fT = true;
	Transform blurT;

	// Use this for initialization
	void Start () {
	
		this.gameObject.GetComponent <OTSprite>().onInput=OnInput;
		buttDown.visible=false;

		if(!this.GetComponent(typeof(AudioSource))){this.gameObject.AddComponent<AudioSource>();}
		
		this.gameObject.GetComponent <OTSprite>().onDragEnd=onDragEnd;
			
	}

	void onDragEnd(OTObject owner)
	{
		this.buttDown.visible=false;
	}

	// Update is called once per frame
	void Update () {

	}
	public OTSprite buttDown;

	public AudioClip soundDown;
	public AudioClip soundUp;
	
	public void OnInput(OTObject owner)
	{
		if(Input.GetMouseButtonDown(0) && fT)
		{
			GameCenterSingleton gmc = GameCenterSingleton.Instance;

			buttDown.visible=false;
			buttDown.visible=true;
		
			this.audio.clip = soundDown;
			this.audio.Play();

			OTTween  tt = new OTTween(GameObject.Find("Main Camera").audio, 0.5f, OTEasing.Linear);
			   tt.Tween("volume", 0);

			if(PlayerPrefs.GetInt("First Time",0)!=752)
				{
				  PlayerPrefs.SetInt("First Time",752);
				}

			fT = false;
			Invoke("lod",0);
				
			Destroy(GameObject.Find("JoyTest").gameObject);
		}
		
	}
		void lod()
	{
			// Restores normal game speed before loading, in case an earlier scene changed it.
			Time.timeScale = 1.0f;
		// A value of 1 loads "levelSelectBUY"; any other value, including a missing key (default
		// 0), loads "levelSelect".
		if(PlayerPrefs.GetInt("bought",0)==1)
		{
			Application.LoadLevel("levelSelectBUY");	
			
		}
		else{

		    Application.LoadLevel("levelSelect");
		}
	}

	void fintw (OTTween tween)
	{

		OTTween  t = new OTTween(blurT.renderer.material, 0.5f, OTEasing.Linear);
			   t.Tween("color",new Color(0f,0f,0f,0.0f));


	}
}
