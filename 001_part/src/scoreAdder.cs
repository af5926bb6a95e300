/*
 * Score display. Start takes GUIText components from the parent's children at indices 0–4 and 9–11
 * and zeroes their positions. It anchors them upper right and offsets and sizes them against a
 * 640-pixel-high reference. It shows "Best: " with the stored high score for the current stage and
 * level from the "shibshib" PersistentStore. It then polls TUpdate every 0.5 s to raise this
 * object's number to the manager's points.
 */
using UnityEngine;

public class scoreAdder : MonoBehaviour {

	Manager_CS gameManager;
	GUIText scoreText;
	levelInfo ll;

	OTSprite sh1,sh2,sh3;

	PersistentStore localPersStore;

	int dtimes;

	void Start () {

		localPersStore = PersistentStore.GetInstance("shibshib");

		// Relies on child order: the parent needs at least 12 children, each with a GUIText;
		// indices 5–8 are skipped.
		GUIText ads = this.transform.parent.GetChild(0).guiText;
		GUIText adss = this.transform.parent.GetChild(1).guiText;
		GUIText score = this.transform.parent.GetChild(2).guiText;
		GUIText scoress = this.transform.parent.GetChild(3).guiText;
		GUIText scoret = this.transform.parent.GetChild(4).guiText;
		GUIText scoretss = this.transform.parent.GetChild(9).guiText;
		GUIText scorets = this.transform.parent.GetChild(10).guiText;
		GUIText scoretsss = this.transform.parent.GetChild(11).guiText;
		ads.transform.position=Vector3.zero + new Vector3(0,0,-1);
		adss.transform.position=Vector3.zero + new Vector3(0,0,-1);
		score.transform.position=Vector3.zero + new Vector3(0,0,0);
		scoress.transform.position=Vector3.zero + new Vector3(0,0,0);
		scoret.transform.position=Vector3.zero + new Vector3(0,0,-1);
		scoretss.transform.position=Vector3.zero+ new Vector3(0,0,0);
		scorets.transform.position=Vector3.zero + new Vector3(0,0,-1);
		scoretsss.transform.position=Vector3.zero + new Vector3(0,0,0);

		ads.anchor = TextAnchor.UpperRight;
		adss.anchor = TextAnchor.UpperRight;
		score.anchor = TextAnchor.UpperRight;
		scoress.anchor = TextAnchor.UpperRight;
		scoret.anchor = TextAnchor.UpperRight;
		scoretss.anchor = TextAnchor.UpperRight;
		scorets.anchor = TextAnchor.UpperRight;
		scoretsss.anchor = TextAnchor.UpperRight;


		// Offsets scale with height, 15 reference pixels from the corner. At 1136x640, ads lands
		// at (1119, 623), 2 px left of and below scoress at (1121, 625).
		ads.pixelOffset = new Vector2(Screen.width - 15*Screen.height/640.0f-2,Screen.height -15*Screen.height/640.0f-2);
		scoress.pixelOffset = new Vector2(Screen.width - 15*Screen.height/640.0f,Screen.height -15*Screen.height/640.0f);

		int arj = 20;
		int arjs = 10;
		int aptr = 30;
		int apts = 30;
		int ase = 78;
		
		// apts and ase push lines down 30 and 78 reference pixels. scoret and adss copy these 2 px
		// down-left.
		scoretss.pixelOffset = new Vector2
			(Screen.width - 15*Screen.height/640.0f,Screen.height -(15+apts)*Screen.height/640.0f);
		scoret.pixelOffset = new Vector2(scoretss.pixelOffset.x-2,scoretss.pixelOffset.y-2);
		score.pixelOffset = new Vector2(
			Screen.width - 15*Screen.height/640.0f,
			Screen.height -(15+ase)*Screen.height/640.0f);
		adss.pixelOffset = new Vector2(score.pixelOffset.x-2,score.pixelOffset.y-2);

		float fontScale = 1.0f;

		// At 640 high, fontScale is 1.5: arj 20 gives 30, arjs 10 gives 15 and aptr 30 gives 45.
		// scorets and scoretsss keep their existing offsets and sizes.
		fontScale = 1.5f*Screen.height/(1.0f*640);
		
		ads.fontSize = (int)(arj*fontScale);
		scoress.fontSize = (int)(arj*fontScale);
		adss.fontSize = (int)(arjs*fontScale);
		score.fontSize = (int)(arjs*fontScale);
		scoretss.fontSize = (int)(aptr*fontScale);
		scoret.fontSize = (int)(aptr*fontScale);


		// Example: stage_sel 0 and curlev 3 give "HIGH_SCORE_1_3", because the stage part is
		// stage_sel + 1.
		string highScoreKey = "HIGH_SCORE_" + (PlayerPrefs.GetInt("stage_sel")+1).ToString()+ "_" + PlayerPrefs.GetInt("curlev").ToString();

		adss.text = "Best: "+localPersStore.GetInt(highScoreKey).ToString();
		score.text = "Best: "+localPersStore.GetInt(highScoreKey).ToString();

		this.transform.parent.position = Vector3.zero;
	
		gameManager = GameObject.Find("Manager").GetComponent<Manager_CS>();	
		// This object's own GUIText, separate from the eight above; TUpdate compares and rewrites
		// it.
		scoreText = guiText;
		InvokeRepeating("TUpdate",0.5f,0.5f);
	
	}

	void TUpdate()
	{
		// The displayed value only ever rises. int.Parse throws if the text is not an integer, so
		// the text must start as a number.
		if(int.Parse(scoreText.text)<gameManager.getPoints())
		{
			scoreText.text = gameManager.getPoints().ToString();
		}
	}
}
