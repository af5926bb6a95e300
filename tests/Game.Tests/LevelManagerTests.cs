// The 001_part level from its start (Manager_CS, scoreAdder): intro, camera gestures, level end, points, score texts.
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using W = levelInfo.wepTypes;

/// <summary>
/// Each test builds a fresh level with Level, runs it on the test engine and checks what Manager_CS
/// leaves behind. Level must run before any helper or assertion that reads mgr, info, body, alien
/// or man.
/// </summary>
public class LevelManagerTests : EngineTest
{
	Manager_CS mgr;
	levelInfo info;
	BodyLogic body;
	GameObject alien, man;

	static GameObject Child(GameObject parent, string name, params Type[] c)
	{
		GameObject g = new GameObject(name, c);
		g.transform.parent = parent.transform;
		return g;
	}

	/// <summary>
	/// Registering under its name lets the game load the object by that name. Its clones appear as
	/// name(Clone), which is what Count looks for.
	/// </summary>
	static GameObject Prefab(string name, params Type[] c)
	{
		GameObject g = new GameObject(name, c);
		Host.Register(name, g);
		return g;
	}

	// The level scene as Manager_CS finds it: the thrower, joystick, an alien, weapon icons, score texts, win and lose screens, prefabs.
	void Level(params W[] weapons)
	{
		// The win test expects the click5 clip on this manager's own source.
		mgr = Make("Manager", typeof(Manager_CS), typeof(AudioSource)).GetComponent<Manager_CS>();
		GameObject cam = Make("Main Camera", typeof(Camera), typeof(AudioSource));
		cam.tag = "MainCamera";
		cam.audio.loop = true;
		Make("HUD", typeof(AudioSource));
		Make("Stage_Jordan_g", typeof(AudioSource)).audio.loop = true;
		Make("Pause_Static", typeof(GUITexture));
		foreach (string n in new[] { "Back", "Front", "Sky" }) Make(n, typeof(Renderer));
		GameObject scores = Make("Scores");
		// Twelve texts sit under Scores in child order: index 5 is Scori, 6 is Scori2, and the
		// rest are t0..t11. The score test reads children 0..2 by index, so this order matters.
		for (int i = 0; i < 12; i++) Child(scores, i == 5 ? "Scori" : i == 6 ? "Scori2" : "t" + i, typeof(GUIText)).guiText.text = "0";
		GameObject.Find("Scori").AddComponent<scoreAdder>();
		GameObject layers = Make("Layers");
		for (int i = 0; i < 4; i++) Child(layers, "layer", typeof(slowdown), typeof(BoxCollider));
		GameObject anims = Make("anims");
		// Each call adds a separate OTAnimation, so Assert.Same can tell each arm and lose
		// animation apart.
		Func<OTAnimation> anim = () => anims.AddComponent<OTAnimation>();
		info = Make("Level", typeof(levelInfo)).GetComponent<levelInfo>();
		// 20000 is above the 500 a kill is worth, so one weapon plus a kill still loses. The
		// three-weapon win ends at 20500: the kill plus 10000 for each of two unused weapons.
		info.scoreLev1 = 20000;
		foreach (W w in weapons)
		{
			OTSprite icon = Make("icon", typeof(OTSprite)).GetComponent<OTSprite>();
			// The icons are placed 40 apart from x 300 (300, 340, ...). The start test expects
			// icon 1 at 315 once the intro is done.
			icon.position = new Vector2(300 + 40 * info.Weapons.Count, 300);
			info.Weapons.Add(w);
			info.WeaponsSP.Add(icon);
		}
		Make("Arm", typeof(OTAnimatingSprite));
		body = Make("Body", typeof(BodyLogic)).GetComponent<BodyLogic>();
		body.armEmpty = anim();
		// There are four arm animations and four weapon slots. Every slot holds the same prefab
		// tagged weapon, so Throw and Land find the single clone in flight.
		body.armWeapons = new[] { anim(), anim(), anim(), anim() };
		GameObject weapon = Prefab("weapon", typeof(Rigidbody));
		weapon.tag = "weapon";
		body.weaponPrefabs = new[] { weapon, weapon, weapon, weapon };
		// The joystick sits where the finished intro centres the view (world -512, 384: the screen's centre).
		OTSprite joy = Make("JoyTest", typeof(OTSprite), typeof(JoystickN), typeof(AudioSource)).GetComponent<OTSprite>();
		joy.position = new Vector2(-512, 384);
		joy.size = new Vector2(100, 100);
		joy.draggable = true;
		alien = Make("Normal alien", typeof(assetScript), typeof(AudioSource));
		alien.tag = "alien";
		alien.GetComponent<assetScript>().explosionPrefab = Prefab("boom");
		GameObject gui = Make("GUI");
		// A placeholder Winner. The start test expects it destroyed and replaced by a new object
		// named Winner under GUI.
		mgr.winn = Child(gui, "Winner");
		GameObject win = Prefab("WinnerFromGame", typeof(AudioSource));
		win.SetActive(false);
		// winStuff starts at y -600, and a win is expected to bring it to 0. loseStuff below
		// starts the same way.
		Child(win, "winStuff").transform.localPosition = new Vector3(0, -600, 0);
		Child(win, "Back_Black", typeof(OTSprite));
		mgr.loss = Child(gui, "Loser", typeof(AudioSource));
		Child(mgr.loss, "loseStuff").transform.localPosition = new Vector3(0, -600, 0);
		Child(mgr.loss, "Back_Black_L", typeof(OTSprite));
		mgr.loss.SetActive(false);
		man = Make("manCel", typeof(OTAnimatingSprite), typeof(AudioSource));
		// Non-looping, so the lose animation can end before the lose test expects the matching
		// loop animation.
		man.GetComponent<OTAnimatingSprite>().looping = false;
		mgr.lose1 = anim(); mgr.lose2 = anim(); mgr.lose1loop = anim(); mgr.lose2loop = anim();
		// The win and lose tests each expect exactly one ss clone.
		Make("pause button2", typeof(press_pause)).GetComponent<press_pause>().ss = Prefab("ss").transform;
		Child(Make("Pauser"), "Pause Back");
		Make("Back_Black-1", typeof(OTSprite)).GetComponent<OTSprite>().alpha = 0;
		foreach (string n in new[] { "tutorial", "tutorial b", "tutorial f", "tutorial ic", "FailedCompletion" }) Prefab(n);
		Prefab("Purchase_popUp").AddComponent<RectTransform>();
		Host.Register("click5", new AudioClip());
		mgr.poi10000 = Prefab("poi10000", typeof(OTAnimatingSprite));
		mgr.bodlog = body; mgr.lInfo = info; mgr.joyTest = joy.GetComponent<JoystickN>();
	}

	/// <summary>
	/// Counts by exact name, so an object and its (Clone) are counted apart.
	/// </summary>
	static int Count(string name) { return UnityEngine.Object.FindObjectsOfType(typeof(Transform)).Count(t => t.name == name); }
	/// <summary>
	/// The default y of 200 is off the joystick and the pause button.
	/// </summary>
	static Vector3 V(float x, float y = 200) { return new Vector3(x, y); }

	// The physics player: two hard knocks kill the alien.
	void Kill() { for (int i = 0; i < 2; i++) alien.SendMessage("OnCollisionEnter", new Collision { impactForceSum = Vector3.one * 100 }); }

	// The physics player: the thrown weapon comes to rest.
	static void Land() { GameObject.FindWithTag("weapon").rigidbody.velocity = Vector3.zero; }

	// With the intro done: pull the joystick at the screen's centre and let go; unless it flies on, the weapon lands.
	static void Throw(bool lands = true)
	{
		// Screen 512,384 is the joystick once the intro has centred the view, so callers run 3
		// seconds of intro first. The 100-pixel pull to the left is the throw.
		Host.MouseDown(V(512, 384));
		Host.Frame();
		Host.MoveMouse(V(412, 384));
		Host.Frame();
		Host.MouseUp(V(412, 384));
		Host.Frame();
		Assert.Single(GameObject.FindGameObjectsWithTag("weapon"));
		if (lands) Land();
	}

	// Press, hold, move and let go; gives the view's x before letting go.
	static float Drag(float from, float to, float hold)
	{
		Host.MouseDown(V(from));
		Host.Run(hold);
		Host.MoveMouse(V(to));
		Host.Frame();
		// Read while the finger is still down, so this shows the pan rather than the swipe that
		// follows the release.
		float x = OT.view.position.x;
		Host.MouseUp(V(to));
		Host.Frame();
		return x;
	}

	// A press where Manager_CS puts the pause button (18,691, 120 pixels at 1024x768), or beside it.
	static void Press(float x = 60) { Host.MouseDown(V(x, 740)); Host.Frame(); Host.MouseUp(V(x, 740)); Host.Run(0.6f); }

	/// <summary>
	/// Both press-release pairs are queued with no frame between them.
	/// </summary>
	static void DoubleTap() { for (int i = 0; i < 2; i++) { Host.MouseDown(V(200)); Host.MouseUp(V(200)); } Host.Run(0.1f); }

	static void Pinch(params float[] gaps)
	{
		// One frame per gap, with touches at x 100 and 100+gap. The empty touch set at the end
		// finishes the pinch.
		foreach (float g in gaps) { Host.SetTouches(new Vector2(100, 100), new Vector2(100 + g, 100)); Host.Frame(); }
		Host.SetTouches();
		Host.Frame();
	}

	[Fact]
	public void StartShowsTutorialsWinnerMusicIntroThenFirstWeapon()
	{
		Host.StartScene("NELevel_1_3", 4);
		Level(W.Normal, W.Bomb, W.Fire, W.Ice);
		GameObject oldWinner = mgr.winn;
		Host.Frame();
		Assert.Equal(new Rect(18, 691, 120, 120), GameObject.Find("Pause_Static").guiTexture.pixelInset);
		// With no tutorial prefs set, all four tutorials appear once and each pref becomes 1.
		foreach (string t in new[] { "tutorial", "tutorial b", "tutorial f", "tutorial ic" }) Assert.Equal(1, Count(t + "(Clone)"));
		Assert.True(new[] { "FirstTutorial", "BombTutorial", "FireTutorial", "IceTutorial" }.All(k => PlayerPrefs.GetInt(k) == 1));
		Assert.False(oldWinner);
		Assert.Equal("Winner", mgr.winn.name);
		Assert.Same(GameObject.Find("GUI").transform, mgr.winn.transform.parent);
		Assert.True(GameObject.Find("HUD").audio.isPlaying && Camera.main.audio.isPlaying);
		Assert.Equal(0.85f, GameObject.Find("Stage_Jordan_g").audio.volume);
		// Before the intro the view is at -1024 with zoom 0. After 1 second the arm holds the
		// first weapon and its icon hides; by 3 seconds zoom reaches -1.
		Assert.Equal(new Vector2(-1024, 0), OT.view.position);
		Assert.Equal(0, OT.view.zoom);
		Host.Run(1);
		Assert.Same(body.armWeapons[0], GameObject.Find("Arm").GetComponent<OTAnimatingSprite>().animation);
		Assert.False(info.WeaponsSP[0].visible);
		Host.Run(2);
		Assert.Equal(315, info.WeaponsSP[1].position.x, 2);
		Assert.Equal(-1, OT.view.zoom, 3);
	}

	[Fact]
	public void StartMutedShowsOnlyUnseenTutorial()
	{
		foreach (string k in new[] { "FirstTutorial", "mMusic", "mSFX" }) PlayerPrefs.SetInt(k, 1);
		Make("tutorial");
		Level(W.Normal, W.Ice);
		Host.Frame();
		Host.Frame();
		// FirstTutorial is already seen, so only the ice tutorial appears, and the scene's own
		// tutorial object is removed as well.
		Assert.Equal(0, Count("tutorial") + Count("tutorial(Clone)"));
		Assert.Equal(1, Count("tutorial ic(Clone)"));
		foreach (string n in new[] { "Main Camera", "HUD", "Stage_Jordan_g", "JoyTest", "Manager" }) Assert.Equal(0, GameObject.Find(n).audio.volume);
		Assert.False(GameObject.Find("HUD").audio.isPlaying || Camera.main.audio.isPlaying);
	}

	[Theory]
	[InlineData(1136, 640, 326, false, 15, 509.5f, 115.5f)]
	[InlineData(2048, 1536, 264, false, 36, 1322, 240)]
	[InlineData(2048, 1536, 264, true, 36, 1399, 120)]
	public void AwakePlacesPauseForTabletOrHandheld(int w, int h, int dpi, bool android, float x, float y, float size)
	{
		Screen.width = w; Screen.height = h; Screen.dpi = dpi;
		if (android) Application.platform = RuntimePlatform.Android;
		Level(W.Normal);
		Host.Frame();
		Assert.Equal(new Rect(x, y, size, size), GameObject.Find("Pause_Static").guiTexture.pixelInset);
	}

	[Fact]
	public void DragPansAndSwipesSendViewLeftOrRight()
	{
		Level(W.Normal);
		Host.Run(0.55f);
		// From -1024, moving 200 left reads -824 before release, so the pan follows the finger.
		// The release then swipes to 0; a 100-pixel move right after a 0.6-second hold swipes back
		// to -1024.
		Assert.Equal(-824, Drag(600, 400, 0.3f), 1);
		Host.Run(2.5f);
		Assert.Equal(0, OT.view.position.x, 1);
		Drag(400, 500, 0.6f);
		Host.Run(2.5f);
		Assert.Equal(-1024, OT.view.position.x, 1);
		Assert.Equal(0, OT.view.zoom, 3);
	}

	[Fact]
	public void SwipeLeftAfterThrowReturnsToCharacter()
	{
		Level(W.Normal, W.Bomb);
		Host.Run(0.55f);
		mgr.inThrowMode = true; // as a throw leaves it
		// In throw mode the same left swipe goes back to the thrower at -512 and zoom -1, instead
		// of on to x 0.
		Drag(600, 400, 0.3f);
		Host.Run(2.5f);
		Assert.Equal(-512, OT.view.position.x, 1);
		Assert.Equal(-1, OT.view.zoom, 3);
	}

	[Fact]
	public void DoubleTapZoomsInThenOut()
	{
		Level(W.Normal);
		Host.Run(3);
		// The intro leaves zoom at -1. One double tap goes to 0, and the next returns to -1
		// centred on -512.
		DoubleTap();
		Host.Run(2.5f);
		Assert.Equal(0, OT.view.zoom, 3);
		DoubleTap();
		Host.Run(2.5f);
		Assert.Equal(-1, OT.view.zoom, 3);
		Assert.Equal(-512, OT.view.position.x, 1);
	}

	[Theory]
	[InlineData(768, -1f)]
	[InlineData(576, -0.83f)]
	public void PinchZoomsInStepsWithinLimits(int height, float limit)
	{
		Screen.height = height;
		Level(W.Normal);
		// Gaps 300 then 290 narrow once, giving a single step of -0.035.
		Pinch(300, 290);
		Assert.Equal(-0.035f, OT.view.zoom, 4);
		// Forty gaps from 400 down to 10 make 39 steps. At -0.035 each that would pass -1.3, so
		// zoom stops at the row's limit: -1 at height 768, -0.83 at 576.
		Pinch(Enumerable.Range(0, 40).Select(i => 400f - 10 * i).ToArray());
		Assert.Equal(limit, OT.view.zoom, 4);
		// Widening from 0 to 390 returns zoom to 0. Three more seconds leave it at 0, where the
		// start test's intro reaches -1.
		Pinch(Enumerable.Range(0, 40).Select(i => 10f * i).ToArray());
		Assert.Equal(0, OT.view.zoom, 4);
		Host.Run(3);
		Assert.Equal(0, OT.view.zoom, 4);
	}

	[Fact]
	public void NoAlienLeftUnusedWeaponsScoreThenWin()
	{
		Level(W.Normal, W.Bomb, W.Fire);
		Host.Run(3);
		// Killing the only alien with one of three weapons thrown leaves two unused. Each unused
		// weapon adds a poi10000 clone: the first by 1.9 seconds, the second 2 seconds later.
		Kill();
		Throw();
		Host.Run(1.9f);
		Assert.Equal(0, Camera.main.audio.volume);
		Assert.Equal(1, Count("poi10000(Clone)"));
		Assert.False(info.WeaponsSP[2].visible);
		Host.Run(2);
		Assert.Equal(2, Count("poi10000(Clone)"));
		Assert.Same(Resources.Load("click5"), mgr.audio.clip);
		Assert.Equal(20500, mgr.getPoints());
		Assert.True(mgr.winn.activeInHierarchy);
		Assert.Null(GameObject.Find("Pause_Static"));
		Assert.Equal(0.5f, GameObject.Find("Back_Black").GetComponent<OTSprite>().alpha, 3);
		Assert.Equal(Vector3.zero, GameObject.Find("winStuff").transform.localPosition);
		Assert.Equal(1, Count("ss(Clone)"));
		Assert.Empty(Host.LoadedLevels);
		// The pause button is gone after the win, so this press leaves timeScale at 1.
		Press();
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void PauseButtonBringsThePanelDownAndStopsTheGame()
	{
		Level(W.Normal, W.Bomb);
		Host.Run(3);
		Transform back = GameObject.Find("Pause Back").transform;
		// Press(300) misses the button and changes nothing. The next press moves Pause Back to
		// -768, dims Back_Black-1 to 0.5 and stops time.
		Press(300);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(Vector3.zero, back.localPosition);
		Press();
		Assert.Equal(-768, back.localPosition.y, 1);
		Assert.Equal(0.5f, GameObject.Find("Back_Black-1").GetComponent<OTSprite>().alpha, 3);
		Assert.Equal(0, Time.timeScale);
		// While paused, a double tap leaves zoom at -1 and the joystick throws nothing.
		DoubleTap();
		Host.Run(2.5f);
		Assert.Equal(-1, OT.view.zoom, 3);
		Host.MouseDown(V(512, 384));
		Host.MoveMouse(V(412, 384));
		Host.MouseUp(V(412, 384));
		Host.Run(0.1f);
		Assert.Empty(GameObject.FindGameObjectsWithTag("weapon"));
		Press();
		Assert.Equal(-768, back.localPosition.y, 1);
	}

	[Fact]
	public void WeaponAtRestLeavesViewReturnsAliensTauntOrThrowerCheers()
	{
		Level(W.Normal, W.Bomb, W.Fire);
		// A second alien that stays alive, so a kill of the first does not end the level.
		Make("Pink alien", typeof(assetScript), typeof(AudioSource)).tag = "alien";
		AudioClip[] angry = Enumerable.Range(1, 5).Select(i => new AudioClip()).ToArray(), happy = { new AudioClip(), new AudioClip() };
		for (int i = 0; i < 5; i++) Host.Register("angry" + (i + 1), angry[i]);
		for (int i = 0; i < 2; i++) Host.Register("Happy" + (i + 1), happy[i]);
		AudioSource thrower = GameObject.Find("JoyTest").audio;
		Host.Run(3);
		Throw();
		// A landed weapon is gone one frame later.
		Host.Frame();
		Assert.Empty(GameObject.FindGameObjectsWithTag("weapon"));
		Host.Run(3);
		Assert.Contains(thrower.clip, angry);
		Assert.True(alien.audio.isPlaying);
		Assert.Equal(-512, OT.view.position.x, 1);
		Assert.Equal(-1, OT.view.zoom, 3);
		// Left flying so the kill lands while the weapon is still in play; afterwards the
		// thrower's clip is expected from the Happy set, and isEnd stays false.
		Throw(false);
		Kill();
		Land();
		Host.Run(3);
		Assert.Contains(thrower.clip, happy);
		Assert.False(mgr.isEnd);
	}

	[Theory]
	[InlineData(false, true)]
	[InlineData(true, false)]
	public void EndWaitsWhileWeaponOrObjectMoves(bool weaponFlies, bool objectMoves)
	{
		Level(W.Normal);
		Rigidbody crate = Make("crate", typeof(assetScript), typeof(Rigidbody)).rigidbody;
		if (objectMoves) crate.velocity = Vector3.right;
		Host.Run(3);
		Throw(!weaponFlies);
		// Four seconds on, the level has not ended while either body still moves. Once both are
		// still, FailedCompletion appears within 3 seconds.
		Host.Run(4);
		Assert.False(mgr.isEnd);
		if (weaponFlies) Land();
		crate.velocity = Vector3.zero;
		Host.Run(3);
		Assert.True(GameObject.Find("FailedCompletion(Clone)"));
	}

	[Theory]
	[InlineData(0, false)]
	[InlineData(4, false)]
	[InlineData(0, true)]
	public void WeaponsUsedUpWithAlienLeftOrLowScoreLoses(int fails, bool killed)
	{
		// With 4 stored, this loss is the fifth: the purchase pop-up appears and the count resets
		// to 0. From 0 the count ends at 1.
		PlayerPrefs.SetInt("numOfFails", fails);
		PlayerPrefs.SetInt("curlev", 7);
		Level(W.Normal);
		Host.Run(3);
		// A kill's 500 is below scoreLev1 20000, so the killed row still loses.
		if (killed) Kill();
		Throw();
		Host.Run(2.5f);
		Assert.Equal(0, Count("poi10000(Clone)"));
		Assert.Same(GameObject.Find("loseStuff").transform, GameObject.Find("FailedCompletion(Clone)").transform.parent);
		// curlev 7 shows in the logged event name Failed Level 1_7.
		Assert.True(Logged("FlurryAgent.logEvent(Failed Level 1_7)"));
		Assert.False(GameObject.Find("Body") || GameObject.Find("JoyTest") || GameObject.Find("Pause_Static"));
		OTAnimatingSprite cel = man.GetComponent<OTAnimatingSprite>();
		OTAnimation lose = cel.animation;
		Assert.Contains(lose, new[] { mgr.lose1, mgr.lose2 });
		Assert.Equal(fails + 1, PlayerPrefs.GetInt("numOfFails"));
		Host.Run(3.5f);
		Assert.Same(lose == mgr.lose1 ? mgr.lose1loop : mgr.lose2loop, cel.animation);
		Assert.Equal(1, Count("ss(Clone)"));
		GameObject pop = GameObject.Find("Purchase_popUp(Clone)");
		Assert.Equal(fails == 4, pop != null);
		Assert.Equal(fails == 4 ? 0 : 1, PlayerPrefs.GetInt("numOfFails"));
	}

	[Theory]
	[InlineData(0, 500)]
	[InlineData(900, 900)]
	public void WinningLastLevelStoresStarsAndLoadsEndScreen(int high, int kept)
	{
		Host.StartScene("NELevel_11_12", 140);
		PlayerPrefs.SetInt("curlev", 12);
		PersistentStore store = PersistentStore.GetInstance("shibshib");
		store.Set("HIGH_SCORE_1_12", high);
		store.Save();
		Level(W.Normal);
		// 500 lets one kill win. The high score becomes 500 over 0 but stays 900 when higher, and
		// SCORE_1_12 becomes 4.
		info.scoreLev1 = 500;
		Host.Run(3);
		Kill();
		Throw();
		Host.Run(3);
		Assert.Equal(new[] { "endScreen" }, Host.LoadedLevels);
		Assert.Equal(4, store.GetInt("SCORE_1_12"));
		Assert.Equal(kept, store.GetInt("HIGH_SCORE_1_12"));
		Assert.Equal(1, store.GetInt("First ShibShib"));
		Assert.Equal(0, store.GetInt("12 ShibShibs"));
	}

	[Fact]
	public void PointsAddUpAndReplayClears()
	{
		Level(W.Normal);
		Host.Run(0.1f);
		Kill();
		Assert.Equal(500, mgr.getPoints());
		// Points add directly: the 500 from the kill plus 100 gives 600.
		mgr.addPoints(100);
		Assert.Equal(600, mgr.getPoints());
		// Every load rebuilds the level. After the reload to NELevel_2_1, getPoints reads 0.
		Host.BuildScene = (n, i) => Level(W.Normal);
		Application.LoadLevel("NELevel_2_1");
		Host.Frame();
		Host.Frame();
		Assert.Equal(0, mgr.getPoints());
	}

	[Fact]
	public void ScoreTextsLaidOutShowBestAndOnlyRise()
	{
		Screen.width = 1920; Screen.height = 1280;
		PlayerPrefs.SetInt("curlev", 3);
		PersistentStore store = PersistentStore.GetInstance("shibshib");
		store.Set("HIGH_SCORE_1_3", 1234);
		store.Save();
		Level(W.Normal);
		Host.Frame();
		Transform s = GameObject.Find("Scores").transform;
		Assert.Equal("Best: 1234", s.GetChild(1).guiText.text);
		Assert.Equal("Best: 1234", s.GetChild(2).guiText.text);
		// At 1920x1280 the first text sits 32 in from the right and top edges (1888, 1248).
		Assert.Equal(new Vector2(1888, 1248), s.GetChild(0).guiText.pixelOffset);
		Assert.Equal(new Vector2(1890, 1094), s.GetChild(2).guiText.pixelOffset);
		Assert.Equal(60, s.GetChild(0).guiText.fontSize);
		GUIText score = GameObject.Find("Scori").guiText;
		Kill();
		Host.Run(0.3f);
		Assert.Equal("0", score.text);
		Host.Run(0.3f);
		Assert.Equal("500", score.text);
		// Setting SSWS after the count-up is expected to leave the text at 500.
		PlayerPrefs.SetInt("SSWS", 1);
		Host.Run(1);
		Assert.Equal("500", score.text);
	}
}
