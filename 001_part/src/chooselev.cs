/*
 * Level-select button. On press it plays a sound and fades the "blapla" material to opaque white
 * over 0.5 s. It stores the target level under "tolev", the level number under "curlev" and
 * "emptySceneLoading2" under "emp", then loads "emptyScene" asynchronously after 0.5 s.
 */
using UnityEngine;

public class chooselev : MonoBehaviour {
	
	public OTSprite buttDown;
	public int L;
	private PersistentStore localPersStore;
	
	public AudioClip soundDown;
	public AudioClip soundUp;
	
	/// <summary>
	/// When false, input is ignored.
	/// </summary>
	public bool enabledS = true;
	
	void Start () {
		localPersStore = PersistentStore.GetInstance("shibshib");
		
		
		
		
		
		GetComponent<OTSprite>().onInput = OnInput;
		buttDown.visible = false;
		
		//sound
		if(!GetComponent<AudioSource>()){
			gameObject.AddComponent<AudioSource>();
		}
		if(PlayerPrefs.GetInt("mSFX",0) == 1){
			//sound
			audio.volume = 0.0f;
		}else{
			audio.volume = 1.0f;
		}
	}
	
	void Update () {
	}
	
  	    public void OnInput(OTObject owner){
			if(enabledS == false){
				return;
			}
			if(Input.GetMouseButtonDown(0)){
				
				audio.clip = soundDown;
				buttDown.visible = true;
				
				audio.clip = soundDown;
				audio.Play();
				
				string levelName ="";
				
				// Both branches build the same name, "NELevel_<stage_sel+1>_<L>"; with stage_sel 2
				// and L 5 it is "NELevel_3_5", and a missing stage_sel counts as 0.
				if(PlayerPrefs.GetInt("stage_sel")+1 < 9999){
					levelName = "NELevel_" +  (PlayerPrefs.GetInt("stage_sel")+1).ToString() + "_" + L.ToString();
				}else{
					levelName = "NELevel_" +  (PlayerPrefs.GetInt("stage_sel")+1).ToString() + "_" + L.ToString();
				}
				new OTTween(GameObject.Find("blapla").renderer.material, 0.5f, OTEasing.Linear).Tween("color", new Color(1f,1f,1f,1f));
				
				PlayerPrefs.SetString("emp","emptySceneLoading2");
				PlayerPrefs.SetInt("curlev",L);
				PlayerPrefs.SetString("tolev",levelName);
				
				
				// The 0.5 s delay matches the fade length.
				Invoke("lod",0.5f);
			}
		}
		void lod(){
			Application.LoadLevelAsync("emptyScene");
		}
}
