// The main menu's buttons (buttonScript): links, mute toggles, Game Center panels, sign-out, the intro achievement, Palringo.
using UnityEngine;
using Xunit;

/// <summary>
/// Each test places buttonScript buttons with MenuTest's helpers, taps them by x, then checks
/// prefs, volumes, sprites and the engine log.
/// </summary>
public class MenuButtonTests : MenuTest
{
	// A button over its pressed-state sprite; the scene's music plays on "Main Camera".
	static buttonScript Button(string name, float x = 0)
	{
		// Created once, at 0.7, so unmuting can be checked against that value.
		if (!GameObject.Find("Main Camera")) Make("Main Camera", typeof(AudioSource)).audio.volume = 0.7f;
		buttonScript b = Btn<buttonScript>(name, x);
		b.buttDown = Spr(name + "_down", x, 0);
		return b;
	}
	static AudioSource Sound(string name, bool loop = false)
	{
		AudioSource a = Make(name, typeof(AudioSource)).audio;
		// When effects are muted, looping sources are expected to keep their volume and one-shot
		// ones to drop to 0.
		a.loop = loop;
		return a;
	}

	[Fact]
	public void FacebookOpensPageAndMailLoadsCredits()
	{
		Button("fb").isFB = true;
		Button("mail", 200).isMail = true;
		Host.Frame();
		// The first tap opens a page through Application.OpenURL and loads nothing. The tap at 200
		// loads credits.
		Tap();
		Assert.True(Logged("Application.OpenURL(http://www.facebook.com/examplegamestudio)"));
		Assert.Empty(Host.LoadedLevels);
		Tap(200);
		Assert.Equal(new[] { "credits" }, Host.LoadedLevels);
	}

	[Fact]
	public void MusicAndSfxMuteAndUnmute()
	{
		buttonScript m = Button("music"), s = Button("sfx", 200);
		m.isMusic = true;
		s.isSFX = true;
		AudioSource cam = GameObject.Find("Main Camera").audio, hit = Sound("hit"), amb = Sound("amb"), loop = Sound("wind", true);
		Host.Frame();
		OTSprite mDown = m.buttDown;
		// Muting sets mMusic and mSFX to 1. It silences the camera, the one-shot hit and the music
		// button's own source, leaves amb and the looping wind at 1, and shows the pressed sprite.
		Tap(); Tap(200);
		Assert.Equal(new[] { 1, 1 }, new[] { PlayerPrefs.GetInt("mMusic"), PlayerPrefs.GetInt("mSFX") });
		Assert.Equal(new[] { 0f, 0f, 1f, 1f, 0f }, new[] { cam.volume, hit.volume, amb.volume, loop.volume, m.audio.volume });
		Assert.True(mDown.visible && !m.GetComponent<OTSprite>().visible);
		// A second tap clears both prefs and restores the camera to 0.7 and hit to 1.
		Tap(); Tap(200);
		Assert.Equal(new[] { 0, 0 }, new[] { PlayerPrefs.GetInt("mMusic"), PlayerPrefs.GetInt("mSFX") });
		Assert.Equal(new[] { 0.7f, 1f }, new[] { cam.volume, hit.volume });
		Assert.True(!mDown.visible && m.GetComponent<OTSprite>().visible);
	}

	[Theory]
	[InlineData(1)]
	[InlineData(0)]
	public void SavedMuteHoldsInNextScene(int muted)
	{
		PlayerPrefs.SetInt("mMusic", muted);
		PlayerPrefs.SetInt("mSFX", muted);
		buttonScript m = Button("music"), s = Button("sfx", 200);
		m.isMusic = true;
		s.isSFX = true;
		AudioSource hit = Sound("hit");
		OTSprite mDown = m.buttDown;
		// Saved prefs apply in the new scene; the camera's source is only started when not muted.
		Host.Run(1.1f);
		Assert.Equal(new[] { muted, muted }, new[] { PlayerPrefs.GetInt("mMusic"), PlayerPrefs.GetInt("mSFX") });
		Assert.Equal(new[] { muted == 1 ? 0 : 0.7f, 1f - muted }, new[] { GameObject.Find("Main Camera").audio.volume, hit.volume });
		Assert.Equal(muted == 1, mDown.visible);
		Assert.Equal(muted == 0, Logged("Audio: play (no clip) on Main Camera"));
	}

	// Game Center (achievements) signs in first and hides the leaderboard; the leaderboard button, signed in, hides the achievements.
	[Theory]
	[InlineData(false, false)]
	[InlineData(true, true)]
	public void GameCenterButtonsShowTheirPanel(bool lb, bool signedIn)
	{
		FacebookManager.Instance.LoggedIn = signedIn;
		buttonScript b = Button("gc");
		b.isGC = !lb;
		b.isLB = lb;
		b.Achievement = Make("UI_Achievements", typeof(Animation));
		b.LeaderBoard = Make("UI_Leaderboard", typeof(Animation));
		b.loadingChar = Make("loading");
		b.DisablePlaybutton = Make("playbtn");
		string show = lb ? "UI_Leaderboard" : "UI_Achievements", other = lb ? "UI_Achievements" : "UI_Leaderboard";
		GameObject.Find(show).SetActive(false);
		Host.Frame();
		// Two taps 1.1 seconds apart. Login is expected only when not signed in, ShowWindow1 plays
		// exactly once, and the other panel and the play button hide.
		Tap();
		Host.Run(1.1f);
		Tap();
		Host.Run(1.1f);
		Assert.Equal(!signedIn, Logged("FacebookManager.Login"));
		Assert.True(Logged("Animation: play HideWindow on " + other));
		Assert.Single(Host.Log, l => l == "Animation: play ShowWindow1 on " + show);
		Assert.True(GameObject.Find(show) && !GameObject.Find(other) && !GameObject.Find("playbtn"));
		// 1 is the read default, so only the leaderboard is expected to store Horizontal as 0.
		Assert.Equal(lb ? 0 : 1, PlayerPrefs.GetInt("Horizontal", 1));
	}

	// The leaderboard panel's close (a message from its own button) slides it back and marks the Friends tab.
	[Fact]
	public void RemoveLeadersSlidesTheLeaderboardBack()
	{
		buttonScript b = Button("lb");
		b.isLB = true;
		TweenPosition t = Make("UI_Leaderboard", typeof(TweenPosition)).GetComponent<TweenPosition>();
		t.to = new Vector3(0, 500, 0);
		b.LeaderBoard = t.gameObject;
		UISprite[] tabs = new UISprite[2];
		for (int i = 0; i < 2; i++)
		{
			tabs[i] = Make("tab", typeof(UISprite)).GetComponent<UISprite>();
			tabs[i].transform.parent = Make(i == 0 ? "GlobalButton" : "FriendsButton").transform;
		}
		Host.Run(1.1f);
		// After 1.1 seconds the panel is at its tween target. removeLeaders returns it to 0, sets
		// the two tabs' sprites and hides the pressed sprite.
		Assert.Equal(t.to, t.transform.localPosition);
		b.SendMessage("removeLeaders");
		Host.Run(1.1f);
		Assert.Equal(Vector3.zero, t.transform.localPosition);
		Assert.Equal(new[] { "btn_global", "btn_friends_clicked" }, new[] { tabs[0].spriteName, tabs[1].spriteName });
		Assert.False(b.buttDown.visible);
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void TwitterButtonSignsOutAndReloads(bool signedIn)
	{
		Host.StartScene("MainMenu", 2);
		FacebookManager.Instance.LoggedIn = signedIn;
		PlayerPrefs.SetInt("BlueFacebookIcon", 1);
		Button("tw").isTW = true;
		Host.Frame();
		Tap();
		Assert.False(FacebookManager.Instance.LoggedIn);
		// Signed in, the tap clears BlueFacebookIcon and reloads scene index 2, which StartScene
		// made MainMenu, so the name stays MainMenu. Signed out, only LoggedIn changes.
		Assert.Equal(signedIn ? 0 : 1, PlayerPrefs.GetInt("BlueFacebookIcon"));
		Assert.Equal(signedIn ? new[] { "2" } : new string[0], Host.LoadedLevels);
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	// Back from the intro movie (-1: a resume with no press before it).
	[Theory]
	[InlineData("MainMenu", 50, true)]
	[InlineData("MainMenu", 40, false)]
	[InlineData("MainMenuBUY", 0, true)]
	[InlineData("MainMenuBUY", -1, false)]
	public void IntroMovieGrantsIntroAchievement(string scene, int seconds, bool granted)
	{
		Host.StartScene(scene, 1);
		GameCenterSingleton.Instance.authenticated = true;
		Button("vid").playVid = true;
		Host.Frame();
		if (seconds >= 0) Tap();
		Assert.Equal(seconds >= 0, Logged("Handheld.PlayFullScreenMovie(Intro_blackTrans_1.mp4"));
		// The seconds pass while the app is paused, as during the movie.
		Host.Pause(true);
		Host.Run(seconds, 1);
		Host.Pause(false);
		Assert.Equal(granted ? 100 : 0, PlayerPrefs.GetFloat("intro", 0));
		Assert.Equal(granted, GameCenterSingleton.Instance.IsAchievementComplete("intro"));
	}

	[Theory]
	[InlineData(NetworkReachability.ReachableViaLocalAreaNetwork)]
	[InlineData(NetworkReachability.NotReachable)]
	public void PalringoSyncsWhenReachable(NetworkReachability net)
	{
		Application.internetReachability = net;
		PlayerPrefs.SetInt("ConnectedToPalringo", 1);
		PersistentStore store = PersistentStore.GetInstance("shibshib");
		store.Set("HIGH_SCORE_1_1", 5);
		store.Set("HIGH_SCORE_11_12", 2);
		store.Save();
		buttonScript b = Button("palringo");
		b.isPalringo = true;
		b.conncted = new Texture();
		// With the connection pref on, the button shows its connected texture at start. After the
		// tap the pressed sprite hides, and the last log line is expected only when reachable.
		Host.Frame();
		Assert.Same(b.conncted, b.GetComponent<OTSprite>().image);
		Tap();
		Host.Run(1.1f);
		Assert.False(b.buttDown.visible);
		Assert.Equal(net != NetworkReachability.NotReachable, Logged("AAAAAAAAAAAAAAAAAAAAAAAAA 7"));
	}
}
