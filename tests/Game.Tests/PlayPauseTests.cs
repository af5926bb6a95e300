/*
 * Exercises the in-level pause panel and its pressPauser buttons on a level built by
 * PlayTest.Level. Pause builds the panel off-screen and presses the pause button. Each test then
 * taps a button switched on by one of its flags: close, replay, select, next, mute, rank tabs,
 * score sync or tweet. Results are read from Time.timeScale, Host.LoadedLevels, PlayerPrefs and
 * the native calls in Host.Log. LoadingScene makes the intermediate emptyScene add a loadlev
 * loader, so a load can carry on to its real target.
 */
using UnityEngine;
using Xunit;

public class PlayPauseTests : PlayTest
{
	/// <summary>
	/// The black backdrop the pause screen fades; tests read its alpha and depth.
	/// </summary>
	static OTSprite Black() { return Make("Back_Black-1", typeof(OTSprite)).GetComponent<OTSprite>(); }

	// The pause panel above the screen, and a press where Manager_CS put the pause button (18,691, 120 pixels): the game pauses.
	static Transform Pause()
	{
		// The panel sits at local y 768 inside Pauser, and pausing slides it down to local y 0.
		Transform back = Make("Pause Back").transform;
		back.parent = Make("Pauser").transform;
		back.localPosition = new Vector3(0, 768, 0);
		Make("pause button2", typeof(press_pause));
		PressPause();
		return back;
	}

	static void PressPause()
	{
		// Screen (60, 740) lies inside that square; the 0.6 s after release gives the panel time
		// to come down.
		Host.MouseDown(new Vector3(60, 740));
		Host.Frame();
		Host.MouseUp(new Vector3(60, 740));
		Host.Run(0.6f);
	}

	/// <summary>
	/// Only a build of emptyScene gets a loader; every other scene is built empty, so a chain of
	/// loads stops at its target.
	/// </summary>
	static void LoadingScene() { Host.BuildScene = (n, i) => { if (n == "emptyScene") Make("loader", typeof(loadlev)); }; }

	[Fact]
	public void CloseResumesFadesTheBackdropAndSendsThePanelUp()
	{
		Level();
		OTSprite black = Black();
		Transform back = Pause();
		// Paused: the game is stopped and the panel is down at y 0, to one decimal.
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(0, back.localPosition.y, 1);
		// Button places the close button at world x 0 and clears isClose, so the flag is set again
		// here.
		pressPauser p = Button("close", 0);
		p.isClose = true;
		Tap();
		Host.Run(0.6f);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(0, black.alpha);
		// After closing, the game runs at full speed, the backdrop is transparent, the panel is at
		// 768 or above and JoyTest can be dragged again.
		Assert.True(back.localPosition.y >= 768);
		Assert.True(p.isGoingUp && GameObject.Find("JoyTest").GetComponent<OTSprite>().draggable);
		// Pausing again brings the panel back down, so closing left the panel reusable.
		PressPause();
		Assert.Equal(0, back.localPosition.y, 1);
		Assert.Equal(0, Time.timeScale);
		Tap();
		Host.Run(0.6f);
		Assert.Equal(1, Time.timeScale);
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void ReplayCoversTheZoomedViewStopsTweensAndReloads(bool purchased)
	{
		Host.StartScene("NELevel_1_3", 7);
		Manager_CS m = Level();
		// A zoomed-out view with a 5 s zoom tween still running, which the replay has to stop.
		OT.view.zoom = -0.5f;
		m.zooms = new OTTween(OT.view, 5, OTEasing.Linear).Tween("zoom", -1f);
		OTSprite black = Black();
		// Transparent at first, so an alpha of 1 afterwards shows that the replay covered the
		// view.
		black.alpha = 0;
		pressPauser p = Button("replay", 0);
		p.isReplay = true;
		Pause();
		// The purchased path calls the method directly, and the plain path taps the button; both
		// must give the same result.
		if (purchased) p.Purchased_replayScene(); else Tap(0);
		Host.Frame();
		// The reload is by index: scene 7 from StartScene comes back as "7", and the level name
		// stays NELevel_1_3.
		Assert.Equal(new[] { "7" }, Host.LoadedLevels);
		Assert.Equal("NELevel_1_3", Application.loadedLevelName);
		Assert.Equal(1, black.alpha);
		Assert.Equal(-999, black.depth);
		Assert.False(m.zooms.isRunning);
		Assert.Equal(1, Time.timeScale);
	}

	[Theory]
	[InlineData(RuntimePlatform.Android, 0, "NELevel_1_3", "levelSelect")]
	[InlineData((RuntimePlatform)2, 1, "NELevel_1_3", "levelSelect2BUY")]
	[InlineData((RuntimePlatform)2, 0, "NELevel_1_3", "levelSelect2")]
	[InlineData(RuntimePlatform.IPhonePlayer, 0, "NELevel_1_12", "levelSelect2")]
	public void SelectGoesThroughTheLoadingSceneToTheLevelSelect(RuntimePlatform pf, int bought, string level, string next)
	{
		// The target depends on platform, bought and level. Android gives levelSelect. Platform
		// value 2 gives levelSelect2BUY when bought and levelSelect2 otherwise. The iPhone case,
		// on level 1_12, gives levelSelect2.
		Host.StartScene(level, 3);
		Application.platform = pf;
		PlayerPrefs.SetInt("bought", bought);
		Level();
		Make("Winner");
		Button("sel", 0).isSelect = true;
		LoadingScene();
		Tap();
		// The select goes through emptyScene first, and the loader built there loads the target.
		Assert.Equal(new[] { "emptyScene", next }, Host.LoadedLevels);
	}

	[Theory]
	[InlineData(3, 0, "NELevel_1_4")]
	[InlineData(12, 1, "emptyScene,levelSelect")]
	public void NextOpensTheNextLevelOrAfterTwelveUnlocksTheNextStage(int curlev, int stage, string loads)
	{
		// At curlev 3, next loads NELevel_1_4 directly and curlev becomes 4. At curlev 12, it sets
		// stage_sel and Unlocked_1 to 1, keeps curlev at 12 and goes through emptyScene to
		// levelSelect.
		PlayerPrefs.SetInt("curlev", curlev);
		Level();
		Button("next", 0).isNext = true;
		LoadingScene();
		Tap();
		Assert.Equal(loads, string.Join(",", Host.LoadedLevels));
		Assert.Equal(stage, PlayerPrefs.GetInt("stage_sel"));
		Assert.Equal(stage, PlayerPrefs.GetInt("Unlocked_1"));
		Assert.Equal(stage == 0 ? 4 : 12, PlayerPrefs.GetInt("curlev"));
	}

	[Theory]
	[InlineData("mSFX", 0, 0f, 1f, 1f)]
	[InlineData("mSFX", 1, 1f, 1f, 1f)]
	[InlineData("mMusic", 0, 1f, 0f, 0f)]
	[InlineData("mMusic", 1, 1f, 0f, 1f)]
	public void MuteButtonsToggleTheirSoundsAndLook(string key, int before, float fx, float loop, float hud)
	{
		Host.StartScene("NELevel_1_3", 3);
		// The tap flips the stored flag. Muting SFX silences only fx, and unmuting it leaves all
		// three sources at 1. Muting music silences the looping music and HUD. Unmuting music
		// brings HUD back but leaves the loop at 0.
		PlayerPrefs.SetInt(key, before);
		Level();
		AudioSource f = Make("fx", typeof(AudioSource)).audio, l = Make("music", typeof(AudioSource)).audio, h = Make("HUD", typeof(AudioSource)).audio;
		AudioSource stage = Make("Stage_Jordan_g", typeof(AudioSource)).audio;
		Make("Main Camera", typeof(AudioSource));
		l.loop = true;
		pressPauser p = Button("mute", 0);
		p.isSFX = key == "mSFX";
		p.isMusic = !p.isSFX;
		Tap();
		Assert.Equal(1 - before, PlayerPrefs.GetInt(key));
		Assert.Equal(new[] { fx, loop, hud }, new[] { f.volume, l.volume, h.volume });
		// Stage_Jordan_g's volume becomes 0.85 times the old flag: 0 when muting, 0.85 when
		// unmuting.
		if (p.isMusic) Assert.Equal(before * 0.85f, stage.volume, 3);
		// The button's own sprite shows in the unmuted state, and its pressed child shows in the
		// muted one.
		Assert.Equal(before == 1, p.GetComponent<OTSprite>().visible);
		Assert.Equal(before == 0, p.transform.GetChild(0).GetComponent<OTSprite>().visible);
	}

	[Fact]
	public void RankTabsSlideAndFriendsSignInToShowTheBoard()
	{
		Level();
		GameObject loading = Make("LoadingChar"), board = Make("board");
		board.SetActive(false);
		pressPauser w = Button("WorldRank", 0), f = Button("FriendsRank", 200);
		w.isWRanking = true;
		f.isFRanking = true;
		f.LeaderBoard = board;
		// A tap on the friends tab before the world tab is opened leaves it in place.
		Tap(200);
		Assert.Equal(200, f.transform.position.x);
		Tap(0);
		// Opening the world tab slides both tabs within 0.3 s: world to local x -303 and friends
		// to -189.8191, where the next tap aims.
		Host.Run(0.3f);
		Assert.Equal(-303, w.transform.localPosition.x, 2);
		Assert.Equal(-189.8191f, f.transform.localPosition.x, 2);
		Tap(-189.8191f);
		// Signing in shows LoadingChar; 0.5 s later the board is up, the user is signed in and the
		// loading image is hidden again.
		Assert.True(loading.activeSelf);
		Host.Run(0.5f);
		Assert.True(board.activeSelf && FacebookManager.Instance.LoggedIn);
		Assert.False(loading.activeSelf);
	}

	[Theory]
	[InlineData(0)]
	[InlineData(1)]
	public void PalringoAsksForATokenThenSyncsScoresAndAchievements(int connected)
	{
		// Only with the connection flag at 0 does the tap ask the native activity for a token and
		// log the click; with 1, none of the calls below appear.
		PlayerPrefs.SetInt("ConnectedToPalringo", connected);
		PersistentStore st = Store;
		st.Set("HIGH_SCORE_1_1", 300);
		st.Set("HIGH_SCORE_2_5", 200);
		st.Set("12 ShibShibs", 1);
		st.Save();
		Level();
		Button("palringo", 0).isPalringo = true;
		Tap();
		const string pal = "Android: com.palringo.shibshibwar.UnityPlayerNativeActivity.";
		Assert.Equal(connected == 0, Logged(pal + "requesPalringotToken() [CallStatic]"));
		Assert.Equal(connected == 0, Logged("FlurryAgent.logEvent(Palringo button on score screen was clicked )"));
		// The sync is delayed: nothing of it is logged at the tap, and all of it is logged within
		// a second.
		Assert.False(Logged("SyncAchievements"));
		Host.Run(1);
		Assert.Equal(connected == 0, Logged(pal + "SyncAchievements() [CallStatic]"));
		// 500 is 300 + 200, the two stored high scores.
		Assert.Equal(connected == 0, Logged(pal + "setPalringoScore(500) [CallStatic]"));
		Assert.Equal(connected == 0, Logged(pal + "awardPalringoAchievement(1) [CallStatic]"));
	}

	[Theory]
	[InlineData(NetworkReachability.ReachableViaLocalAreaNetwork, 1f, true)]
	[InlineData(NetworkReachability.NotReachable, 1f, false)]
	[InlineData(NetworkReachability.ReachableViaLocalAreaNetwork, 0.5f, false)]
	public void TweetOnAndroidTellsTheScoreAndTheStoredBest(NetworkReachability net, float alpha, bool tweets)
	{
		Application.platform = RuntimePlatform.Android;
		Application.internetReachability = net;
		// stage_sel 2 with curlev 5 reads the best from HIGH_SCORE_3_5, so the stage number in the
		// keys is stage_sel plus 1.
		PlayerPrefs.SetInt("stage_sel", 2);
		PlayerPrefs.SetInt("curlev", 5);
		PersistentStore st = Store;
		st.Set("HIGH_SCORE_3_5", 3000);
		st.Save();
		Level();
		// Kills worth 500 and 50 make the 550 in the tweet.
		Kill(assetScript.Points.FiveHundred);
		Kill(assetScript.Points.Fifty);
		pressPauser p = Button("TW", 0);
		p.isTW = true;
		// The tweet goes out only when the network is reachable and the button is fully opaque;
		// alpha 0.5 or no network sends nothing.
		p.GetComponent<OTSprite>().alpha = alpha;
		Tap();
		Assert.Equal(tweets, Logged("Android: com.mivirix.iab.IAB.showTweet(Check out my score in Level Egypt-5: 550 (Best: 3000). Play ShibShib War now!) [CallStatic]"));
	}
}
