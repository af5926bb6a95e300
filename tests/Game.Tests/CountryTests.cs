/*
 * Drives the country-select scene with input and time on the test engine, then checks page
 * positions, the page indicator, taps, locks and audio. CountryTest supplies shared helpers: Child
 * parents a new object, Store writes the saved game file before a scene reads it, and Drag makes a
 * press, move and release a frame apart. Scene builds eleven pages 1024 apart and keeps the
 * countrysel it creates in sel. X and Part read sel, so each test calls Scene before using them.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public abstract class CountryTest : EngineTest
{
	protected static GameObject Child(GameObject p, string name, params Type[] types)
	{
		GameObject g = Make(name, types);
		g.transform.parent = p.transform;
		return g;
	}

	// The game store as an earlier run saved it ("key=value" lines), read afresh.
	protected static void Store(params string[] lines)
	{
		// EngineTest points XDG_DATA_HOME at its own temporary folder and deletes that folder's
		// subfolders before each test. The directory is therefore made again here, and a store
		// written in one test never reaches the next.
		string dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "PersistentStore");
		Directory.CreateDirectory(dir);
		File.WriteAllLines(Path.Combine(dir, "shibshib.txt"), lines);
	}

	// Press at x 512, move by dx, release (y 384: over the centred button; 700: off it).
	protected static void Drag(float dx, float y = 700)
	{
		// Each step gets its own frame, so the script sees the press, the move and the release
		// separately. A dx of 0 is a tap in place.
		Host.MouseDown(new Vector3(512, y)); Host.Frame();
		Host.MoveMouse(new Vector3(512 + dx, y)); Host.Frame();
		Host.MouseUp(new Vector3(512 + dx, y)); Host.Frame();
	}
}

public class CountryTests : CountryTest
{
	countrysel sel;

	// The country select scene: camera with the pager, 11 pages (button with countbut, background, lock, count...).
	countrysel Scene(int stage = 0)
	{
		PlayerPrefs.SetInt("stage_sel", stage);
		// -1 means no button was tapped. A tap test expects the tapped page's purchaseID here
		// instead.
		GameInstances.instance.selectedCountry = -1;
		Make("OpenIABEventLestener", typeof(OpenIABTest));
		Make("bigdot");
		GameObject cam = Make("Main Camera", typeof(Camera), typeof(AudioSource), typeof(countrysel));
		cam.tag = "MainCamera";
		sel = cam.GetComponent<countrysel>();
		sel.cs = new GameObject[11];
		for (int i = 0; i < 11; i++)
		{
			GameObject p = sel.cs[i] = Make("page" + i);
			p.tag = "count";
			countbut b = Child(p, "button", typeof(OTSprite), typeof(countbut)).GetComponent<countbut>();
			// The Drag comment takes y 384 as over the centred page's button and y 700 as off it;
			// this 100-unit scale is the button size those taps rely on.
			b.transform.localScale = new Vector3(100, 100, 1);
			b.background = Child(p, "bg", typeof(OTSprite)).GetComponent<OTSprite>();
			foreach (string n in new[] { "lock", "NumberOfShibShibs", "YemenConnect", "lock-" + i }) Child(p, n);
			b.buttDown = Child(p, "down", typeof(OTSprite)).GetComponent<OTSprite>();
			// The id equals the page index, so a tap on page 1 is expected to set selectedCountry
			// to 1.
			b.purchaseID = i;
			b.unlockBG = new Texture();
			// Page i starts at i*1024. After settling, the tests expect page p at (p -
			// current)*1024: from stage 3, page 3 is at 0 and page 0 at -3072, and the dot at 50
			// times the current index (150).
			p.transform.position = new Vector3(i * 1024, 0, 785.2034f);
		}
		return sel;
	}

	float X(int page) { return sel.cs[page].transform.position.x; }
	static float Dot() { return GameObject.Find("bigdot").transform.position.x; }
	GameObject Part(int page, string n) { return sel.cs[page].transform.FindChild(n).gameObject; }

	[Fact]
	public void CountrySel_StartCentresStagePage_DragTurnsIt_EscapeGoesToMainMenu()
	{
		Scene(3);
		Host.Run(1.2f);
		Assert.Equal(0, X(3), 1);
		Assert.Equal(-3072, X(0), 1);
		Assert.Equal(150, Dot(), 1);
		Drag(-200);
		Host.Run(1.2f);
		Assert.Equal(4, sel.curpage);
		Assert.Equal(0, X(4), 1);
		Assert.Equal(-1024, X(3), 1);
		Assert.Equal(200, Dot(), 1);
		Host.PressKey(KeyCode.Escape);
		Host.Frame();
		Assert.Equal(new[] { "MainMenu" }, Host.LoadedLevels);
	}

	/// <summary>
	/// A 50-pixel drag is too short to turn a page, and the end pages cannot go past 0 or 10. In
	/// every row the landing page sits at x 0 and the dot at 50 times its index.
	/// </summary>
	[Theory]
	[InlineData(3, 200, 2)] // right: previous page
	[InlineData(3, -50, 3)] // short: snaps back
	[InlineData(0, 200, 0)] // first page only snaps back
	[InlineData(10, -200, 10)] // last page only snaps back
	public void CountrySel_Drag(int stage, float dx, int page)
	{
		Scene(stage);
		Host.Run(1.2f);
		Drag(dx);
		Host.Run(1.2f);
		Assert.Equal(page, sel.curpage);
		Assert.Equal(0, X(page), 1);
		Assert.Equal(50 * page, Dot(), 1);
	}

	// moveTo (a page arrow's message) turns the pages; a tap after it keeps the page it turned to.
	[Fact]
	public void CountrySel_MoveToTurnsPages_ATapKeepsThePage()
	{
		Scene(3);
		Host.Run(1.2f);
		// moveTo 1 from page 3 lands on page 4, as a 200-pixel left drag does. The following
		// Drag(0) at y 700 is a tap off the button and keeps page 4.
		sel.SendMessage("moveTo", 1);
		Host.Run(1.2f);
		Assert.Equal(0, X(4), 1);
		Assert.Equal(-1024, X(3), 1);
		Assert.Equal(200, Dot(), 1);
		Drag(0);
		Host.Run(1.2f);
		Assert.Equal(4, sel.curpage);
		Assert.Equal(0, X(4), 1);
	}

	[Fact]
	public void CountrySel_PagesFadeWithDistance()
	{
		Scene();
		Host.Run(0.6f);
		OTSprite bg0 = Part(0, "bg").GetComponent<OTSprite>(), bg1 = Part(1, "bg").GetComponent<OTSprite>();
		Host.MouseDown(new Vector3(512, 700)); Host.Frame();
		// At 256 pixels off centre, page 0's background is at half alpha and page 1, then 768
		// away, is fully faded. Moving on to -256 brings page 1 within 256 and to half alpha.
		Host.MoveMouse(new Vector3(256, 700)); Host.Run(0.04f);
		Assert.Equal(0.5f, bg0.alpha, 3);
		Assert.Equal(0f, bg1.alpha, 3);
		Host.MoveMouse(new Vector3(-256, 700)); Host.Run(0.04f);
		Assert.Equal(0.5f, bg1.alpha, 3);
	}

	[Fact]
	public void CountrySel_SfxOffMutesOneShotSoundsButCameraAndAmb_MusicOffMutesSoundDD()
	{
		// With both mutes saved before the scene starts, only the one-shot click and the looping
		// soundDD are expected at 0. amb and the camera's own source stay at 1.
		PlayerPrefs.SetInt("mSFX", 1);
		PlayerPrefs.SetInt("mMusic", 1);
		AudioSource click = Make("click", typeof(AudioSource)).audio, amb = Make("amb", typeof(AudioSource)).audio;
		AudioSource loop = Make("soundDD", typeof(AudioSource)).audio;
		loop.loop = true;
		Scene();
		Host.Frame();
		Assert.Equal(new[] { 0f, 1f, 1f, 0f }, new[] { click.volume, amb.volume, sel.audio.volume, loop.volume });
	}

	[Fact]
	public void CountrySel_BuyAchievementStoredOnceInLevelSelectBUY()
	{
		GameCenterSingleton.Instance.authenticated = true;
		Host.StartScene("levelSelect");
		Scene();
		Host.Frame();
		Assert.False(PlayerPrefs.HasKey("buy"));
		// Every load now rebuilds the selector. Loading levelSelectBUY twice must store buy as 100
		// and report the achievement once, while the earlier levelSelect start stored nothing.
		Host.BuildScene = (n, i) => Scene();
		for (int k = 0; k < 2; k++)
		{
			Application.LoadLevel("levelSelectBUY");
			Host.Run(0.04f);
		}
		Assert.Equal(100f, PlayerPrefs.GetFloat("buy", 0));
		Assert.Single(Host.Log, l => l.Contains("ReportAchievementProgress(buy"));
	}

	[Fact]
	public void CountBut_StartUnlocksByScoresAndPurchase_TapOnUnlockedPageOpensLevelSelect2()
	{
		// k runs 0..119 and gives SCORE_c_l for countries 1..10 and levels 1..12; for example, k
		// 13 gives SCORE_2_2. A purchase record for country 2 is added.
		Store(Enumerable.Range(0, 120).Select(k => "SCORE_" + (k / 12 + 1) + "_" + (k % 12 + 1) + "=1").Append("Bought_Countries_2=Bought_Countries_2").ToArray());
		Scene();
		Host.Frame();
		// With every score and that purchase, pages 4 and 2 lose their lock and page 1 keeps it.
		// The count is shown on pages 0, 4 and 2 but not on page 1.
		Assert.Equal(new[] { false, false, true }, new[] { 4, 2, 1 }.Select(p => Part(p, "lock").activeSelf));
		Assert.Equal(new[] { true, true, true, false }, new[] { 0, 4, 2, 1 }.Select(p => Part(p, "NumberOfShibShibs").activeSelf));
		Assert.False(Part(4, "YemenConnect").activeSelf);
		// This is set after Start, so it only affects the tap. Page 1 then opens levelSelect2 and
		// records stage 1.
		PlayerPrefs.SetInt("Unlocked_1", 1);
		Drag(-200);
		Host.Run(1.2f);
		Drag(0, 384);
		Host.Frame();
		Assert.Equal(1, GameInstances.instance.selectedCountry);
		Assert.Equal(1, PlayerPrefs.GetInt("stage_sel"));
		Assert.Equal(new[] { "levelSelect2" }, Host.LoadedLevels);
	}

	[Fact]
	public void CountBut_Page4StaysLockedWithOneLevelOfCountry10Unplayed()
	{
		// The 119 lines stop at k 118, which is SCORE_10_11, so SCORE_10_12 is the one level left
		// unscored.
		Store(Enumerable.Range(0, 119).Select(k => "SCORE_" + (k / 12 + 1) + "_" + (k % 12 + 1) + "=1").ToArray());
		Scene();
		Host.Frame();
		Assert.True(Part(4, "lock").activeSelf);
	}

	[Theory]
	[InlineData(-50, true)]
	[InlineData(50, false)] // more than 30 right
	[InlineData(-100, false)] // more than 90
	public void CountBut_OnlyASmallDragIsATap(float dx, bool tap)
	{
		Scene();
		Host.Frame();
		Drag(dx, 384);
		Host.Frame();
		Assert.Equal(tap ? 0 : -1, GameInstances.instance.selectedCountry);
		Assert.Equal(tap, Host.LoadedLevels.Contains("levelSelect2"));
	}

	[Theory]
	[InlineData(0, false, false)] // unpaid: stays locked
	[InlineData(0, true, true)] // paid: CheckCountryPurchases unlocks it
	public void CountBut_LockedPageOpensPurchase(int unlockedPref, bool paid, bool opens)
	{
		// Unlocked_2 0 locks page 2. A tap on it must select country 2 and request a purchase.
		// Only a paid answer sets Unlocked_2 to 1 and loads levelSelect2; Country_purchased stays
		// 0 in both rows.
		PlayerPrefs.SetInt("Unlocked_2", unlockedPref);
		Scene(2);
		GameObject.Find("OpenIABEventLestener").GetComponent<OpenIABTest>().answerPaid = paid;
		Host.Run(1.2f);
		Drag(0, 384);
		Host.Run(0.04f);
		Assert.Equal(2, GameInstances.instance.selectedCountry);
		Assert.Equal(unlockedPref == 0, Logged("OpenIAB: purchase requested"));
		Assert.Equal(opens ? 1 : 0, PlayerPrefs.GetInt("Unlocked_2"));
		Assert.Equal(opens, Host.LoadedLevels.Contains("levelSelect2"));
		Assert.Equal(0, PlayerPrefs.GetInt("Country_purchased"));
	}

	[Fact]
	public void CountBut_Page3NotConnectedSyncsAfterOneSecond()
	{
		Scene(3);
		Host.Run(1.2f);
		Drag(0, 384);
		Assert.False(Logged("SyncAchievements"));
		Host.Run(1f);
		Assert.True(Logged("SyncAchievements"));
		Assert.Empty(Host.LoadedLevels);
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)] // disabled: ignores the press
	public void ChooseLev_PressFadesAndLoadsLevelThroughEmptyScene(bool enabled)
	{
		PlayerPrefs.SetInt("stage_sel", 3);
		Material fade = Make("blapla", typeof(Renderer)).renderer.material;
		fade.color = new Color(1, 1, 1, 0);
		chooselev b = Make("lev5", typeof(OTSprite), typeof(chooselev)).GetComponent<chooselev>();
		b.transform.localScale = new Vector3(100, 100, 1);
		b.buttDown = Make("down", typeof(OTSprite)).GetComponent<OTSprite>();
		b.L = 5;
		b.enabledS = enabled;
		// Building emptyScene adds a loadlev object. The enabled row expects emptyScene followed
		// by NELevel_4_5, from stage_sel 3 and L 5.
		Host.BuildScene = (n, i) => { if (n == "emptyScene") Make("loadlev", typeof(loadlev)); };
		Host.Frame();
		Host.MouseDown(new Vector3(512, 384));
		Host.Run(0.4f);
		// At 0.4 seconds nothing has loaded. By 0.6 seconds an enabled button has raised the fade
		// to alpha 1 and set curlev, emp and both loads; a disabled one has done none of these.
		Assert.Empty(Host.LoadedLevels);
		Host.Run(0.2f);
		Assert.Equal(enabled ? 1 : 0, fade.color.a, 3);
		Assert.Equal(enabled ? 5 : 0, PlayerPrefs.GetInt("curlev"));
		Assert.Equal(enabled ? "emptySceneLoading2" : "", PlayerPrefs.GetString("emp"));
		Assert.Equal(enabled ? new[] { "emptyScene", "NELevel_4_5" } : new string[0], Host.LoadedLevels);
	}
}
