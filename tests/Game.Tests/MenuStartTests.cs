// The 001_part intro and main menu from their start: quality, Flurry, intro movie, play, settings and social corners.
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

public abstract class MenuTest : EngineTest
{
	// An 80x80 sprite at world (x, y), with the given scripts; the default view puts world (0, 0) at the screen's centre.
	protected static OTSprite Spr(string name, float x, float y, params Type[] scripts)
	{
		// OTSprite is added first, then the requested scripts.
		OTSprite s = Make(name, new[] { typeof(OTSprite) }.Concat(scripts).ToArray()).GetComponent<OTSprite>();
		s.position = new Vector2(x, y);
		s.size = new Vector2(80, 80);
		return s;
	}
	protected static T Btn<T>(string name, float x = 0, float y = 0) where T : Component { return Spr(name, x, y, typeof(T)).GetComponent<T>(); }
	/// <summary>
	/// Screen coordinates are offset by half of 1024x768. For example, Press(200) sends the mouse
	/// to (712, 384).
	/// </summary>
	protected static void Press(float x = 0, float y = 0) { Host.MouseDown(new Vector3(x + 512, y + 384)); Host.Frame(); }
	protected static void Release(float x = 0, float y = 0) { Host.MouseUp(new Vector3(x + 512, y + 384)); Host.Frame(); }
	protected static void Tap(float x = 0, float y = 0) { Press(x, y); Release(x, y); }
	protected static Vector3 At(string name) { return GameObject.Find(name).transform.position; }
}

public class MenuStartTests : MenuTest
{
	[Theory]
	[InlineData(2)]
	[InlineData(-1)]
	public void QualityPicksIPad2AndClearsBought(int at)
	{
		// Without an "iPad2" entry the level stays at 0, which is why the expected value is
		// Math.Max(-1, 0).
		QualitySettings.names = at < 0 ? new[] { "Fast", "Good" } : new[] { "Fast", "Good", "iPad2" };
		PlayerPrefs.SetInt("bought", 1);
		Make("Main Camera", typeof(qualitySET));
		Host.Frame();
		Assert.Equal(Math.Max(at, 0), QualitySettings.GetQualityLevel());
		// A saved "bought" of 1 is reset to 0 at start.
		Assert.Equal(0, PlayerPrefs.GetInt("bought", 1));
	}

	[Fact]
	public void MainOpensFlurrySessionAndEndsItOnDestroy()
	{
		GameObject m = Make("Main Camera", typeof(main));
		Host.Frame();
		Assert.True(Logged("FlurryAgent.onStartSession(YOUR_FLURRY_API_KEY)"));
		Assert.False(Logged("onEndSession"));
		UnityEngine.Object.Destroy(m);
		Host.Frame();
		Assert.True(Logged("FlurryAgent.onEndSession()"));
	}

	[Theory]
	[InlineData(0, "MainMenu")]
	[InlineData(1, "MainMenuBUY")]
	public void IntroLoadsMenuOnceMarkerShowsAgain(int bought, string menu)
	{
		PlayerPrefs.SetInt("bought", bought);
		Make("Main Camera", typeof(playm2));
		Renderer dd = Make("dd", typeof(Renderer)).renderer;
		Host.Run(1);
		Assert.True(Logged("Handheld.PlayFullScreenMovie(Intro_blackTrans_1.mp4"));
		Assert.Empty(Host.LoadedLevels);
		// The marker must go invisible and then visible again before the menu loads. Bought 0
		// loads MainMenu and 1 loads MainMenuBUY.
		dd.isVisible = false;
		Host.Frame();
		dd.isVisible = true;
		Host.Run(1);
		Assert.Equal(new[] { menu }, Host.LoadedLevels);
	}

	static pressPlay Play(int bought)
	{
		PlayerPrefs.SetInt("bought", bought);
		Make("Main Camera", typeof(AudioSource));
		// JoyTest is destroyed by the press.
		Make("JoyTest");
		pressPlay p = Btn<pressPlay>("play");
		p.buttDown = Spr("play_down", 0, 0);
		p.soundDown = new AudioClip { name = "down" };
		Host.Frame();
		return p;
	}

	[Theory]
	[InlineData(0, "levelSelect")]
	[InlineData(1, "levelSelectBUY")]
	public void PlayPressFadesMusicAndLoadsLevelSelect(int bought, string scene)
	{
		pressPlay p = Play(bought);
		AudioSource music = GameObject.Find("Main Camera").audio;
		GameObject joy = GameObject.Find("JoyTest");
		// A slowed timeScale must be back at 1 once the level loads.
		Time.timeScale = 0.5f;
		Press();
		Assert.True(p.buttDown.visible);
		Assert.True(Logged("Audio: play down on play"));
		Assert.Equal(752, PlayerPrefs.GetInt("First Time"));
		Assert.False(joy);
		// Releasing off the button still loads, so the load does not depend on where the release
		// lands.
		Release(300, 300);
		Assert.False(p.buttDown.visible);
		Assert.InRange(music.volume, 0.9f, 0.99f); // fading: one frame of the half-second tween to 0
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(new[] { scene }, Host.LoadedLevels);
	}

	[Fact]
	public void PlaySecondPressDoesNothing()
	{
		pressPlay p = Play(0);
		UnityEngine.Object.DontDestroyOnLoad(p); // kept past the load, so that a second press reaches it
		Tap();
		Tap();
		// The kept button ignores a second tap: one load and one press sound only.
		Assert.Single(Host.LoadedLevels);
		Assert.Single(Host.Log, l => l.Contains("play down"));
	}

	[Fact]
	public void SettingsCornerOpensAndPutsEachButtonBack()
	{
		press_left c = Btn<press_left>("left");
		OTSprite cog = Spr("cog", 0, 0);
		cog.transform.parent = c.transform;
		// Opening moves sfx and music right by 100 and 200, and mail and vid up by 100 and 200.
		// Closing puts all four back exactly.
		Spr("sfx", -300, -300); Spr("music", -250, -200); Spr("mail", -200, -300); Spr("vid", -100, -250);
		Host.Frame();
		Tap();
		Host.Run(0.4f);
		Assert.Equal(new[] { -200f, -50f, -200f, -50f }, new[] { At("sfx").x, At("music").x, At("mail").y, At("vid").y });
		Tap();
		Host.Run(0.4f);
		Assert.Equal(new[] { -300f, -250f, -300f, -250f }, new[] { At("sfx").x, At("music").x, At("mail").y, At("vid").y });
	}

	static pressright Social()
	{
		pressright r = Btn<pressright>("right");
		r.NoNetImage = Make("NoNet", typeof(Animation));
		r.LoggedIn = new Texture2D();
		r.soundDown = new AudioClip { name = "down" };
		// Signed in, GC rises from -300 to -100 and LB from -300 to -200, and tw moves left from
		// 100 to 0.
		Spr("button_main_left-1", -400, 0); Spr("fb", 400, 0); Spr("GC", 200, -300); Spr("LB", 300, -300); Spr("tw", 100, -300);
		return r;
	}

	[Fact]
	public void SocialWithoutNetShowsNoNetAndIgnoresTaps()
	{
		Social();
		Host.Run(0.1f);
		Assert.True(Logged("WWW: GET http://www.google.com"));
		Assert.True(Logged("Animation: play NoNetShow on NoNet"));
		Assert.True(GameObject.Find("NoNet").activeSelf);
		Tap();
		Assert.False(Logged("NONET FROM FACEBOOK"));
		Assert.False(FacebookManager.Instance.LoggedIn);
	}

	[Theory]
	[InlineData("mSFX", 0)]
	[InlineData("mMusic", 1)]
	public void SocialClicksMutedBySfx(string key, float volume)
	{
		// Only "mSFX" silences the click source; "mMusic" leaves it at 1.
		PlayerPrefs.SetInt(key, 1);
		pressright r = Social();
		Host.Frame();
		Assert.Equal(volume, r.audio.volume);
	}

	// A stand-in for the internet: www.google.com reached through a proxy on this machine that answers 200 to everything.
	[Fact]
	public void SocialSignsInAndSlidesButtonsOutAndBack()
	{
		// Port 0 lets the system choose a free port, which is read back for the proxy address.
		TcpListener server = new TcpListener(IPAddress.Loopback, 0);
		server.Start();
		Task.Run(() =>
		{
			byte[] ok = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: 0\r\nConnection: close\r\n\r\n");
			// Each connection is answered after at least one request byte arrives. Stopping the
			// listener makes Accept throw, which ends the loop.
			try { while (true) using (TcpClient c = server.AcceptTcpClient()) { NetworkStream s = c.GetStream(); s.ReadAtLeast(new byte[8192], 1, false); s.Write(ok, 0, ok.Length); } }
			catch { }
		});
		// The default proxy is restored in finally so later tests are not routed to the closed
		// listener.
		IWebProxy old = HttpClient.DefaultProxy;
		HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + ((IPEndPoint)server.LocalEndpoint).Port);
		try
		{
			pressright r = Social();
			GameObject noNet = r.NoNetImage;
			// The request completes off the main thread, so frames are polled, up to 1000 times 5
			// ms.
			for (int i = 0; i < 1000 && noNet.activeSelf; i++) { Host.Frame(); Thread.Sleep(5); }
			Assert.False(noNet.activeSelf);
			Tap();
			Assert.True(FacebookManager.Instance.LoggedIn);
			Assert.Equal(1, PlayerPrefs.GetInt("BlueFacebookIcon"));
			Assert.Same(r.LoggedIn, GameObject.Find("button_main_left-1").GetComponent<OTSprite>().texture);
			Host.Run(0.4f);
			Assert.Equal(new[] { -100f, -200f, 0f }, new[] { At("GC").y, At("LB").y, At("tw").x });
			Tap();
			Host.Run(0.4f);
			Assert.Equal(new[] { -300f, -300f, 100f }, new[] { At("GC").y, At("LB").y, At("tw").x });
		}
		finally
		{
			HttpClient.DefaultProxy = old;
			server.Stop();
		}
	}
}
