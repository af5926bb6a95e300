/*
 * Builds a finished level for the score screen and checks the win sequence. PlayTest.Level creates
 * the Level score thresholds, the disabled Manager with its Body, and the other objects the screen
 * looks up by name. Kill adds scored points, and Button and Tap work pressPauser buttons.
 * PlayWinTests.Win adds the remaining objects the win screen finds by name or clones from Host's
 * registered templates. The tests then run time forward and read the counted score, the stars, the
 * stored stars and best score, and each button's PERMIT flag.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// A level scene around the score screens: the Manager (its own play left off: the level is over), its Body and Arm, Level.
public abstract class PlayTest : EngineTest
{
	/// <summary>
	/// The store the game saves stars and best scores in, under keys such as SCORE_1_3 and
	/// HIGH_SCORE_1_3.
	/// </summary>
	protected static PersistentStore Store { get { return PersistentStore.GetInstance("shibshib"); } }

	/// <summary>
	/// lev1 to lev3 are the scores for one, two and three stars; the win tests use the defaults
	/// 500, 1000 and 9000.
	/// </summary>
	protected static Manager_CS Level(int lev1 = 500, int lev2 = 1000, int lev3 = 9000)
	{
		levelInfo l = Make("Level", typeof(levelInfo)).GetComponent<levelInfo>();
		l.scoreLev1 = lev1; l.scoreLev2 = lev2; l.scoreLev3 = lev3;
		Make("Pause_Static", typeof(GUITexture));
		Make("Arm", typeof(OTAnimatingSprite));
		Make("JoyTest", typeof(OTSprite));
		Manager_CS m = Make("Manager", typeof(Manager_CS)).GetComponent<Manager_CS>();
		m.bodlog = Make("Body", typeof(BodyLogic)).GetComponent<BodyLogic>();
		m.enabled = false;
		Host.Frame();
		return m;
	}

	/// <summary>An alien already hit takes a second blow, dies and scores its points.</summary>
	protected static void Kill(assetScript.Points p)
	{
		assetScript a = Make("alien", typeof(assetScript)).GetComponent<assetScript>();
		a.points = p;
		a.curState = assetScript.State.Hit;
		a.SendMessage("OnCollisionEnter", new Collision { impactForceSum = new Vector3(60, 0, 0) });
	}

	/// <summary>A pressPauser button (sprite with its pressed child) at a world point, 60 units wide.</summary>
	protected static pressPauser Button(string name, float x = 300)
	{
		GameObject b = Make(name, typeof(OTSprite), typeof(pressPauser));
		b.transform.localScale = new Vector3(60, 60, 1);
		b.transform.position = new Vector3(x, 0, 0);
		Make("down", typeof(OTSprite)).transform.parent = b.transform;
		pressPauser p = b.GetComponent<pressPauser>();
		// Every button starts with isClose off, and a test switches on the flag it needs.
		p.isClose = false;
		return p;
	}

	/// <summary>A tap at a world point (the view at rest: world 0,0 is the screen's centre).</summary>
	protected static void Tap(float x = 0)
	{
		Vector3 s = new Vector3(512 + x, 384, 0);
		Host.MouseDown(s);
		Host.Frame();
		Host.MouseUp(s);
		Host.Frame();
	}
}

public class PlayWinTests : PlayTest
{
	/// <summary>
	/// The three star sprites, shib1 to shib3, filled by Win in threshold order.
	/// </summary>
	OTSprite[] stars = new OTSprite[3];

	OTTextSprite Win(int lev1, int lev2, int lev3, params assetScript.Points[] kills)
	{
		// curlev 3, with stage_sel unset, puts this level's results under SCORE_1_3 and
		// HIGH_SCORE_1_3.
		PlayerPrefs.SetInt("curlev", 3);
		Level(lev1, lev2, lev3);
		foreach (assetScript.Points p in kills) Kill(p);
		foreach (string n in new[] { "manWin1", "manWin2", "loopWin1", "win2loop" }) Make(n, typeof(OTAnimation));
		Make("manCelWin", typeof(Renderer), typeof(OTAnimatingSprite), typeof(AudioSource));
		for (int i = 0; i < 3; i++) stars[i] = Make("shib" + (i + 1), typeof(OTSprite)).GetComponent<OTSprite>();
		foreach (string n in new[] { "replay", "sel", "sel-1" }) Button(n);
		Make("High ScoreN-3", typeof(OTTextSprite));
		Make("font1", typeof(OTContainer));
		Make("Scori2", typeof(GUIText));
		Make("Scori2w", typeof(GUIText));
		Transform scores = Make("Scores").transform;
		for (int i = 0; i < 3; i++) Make("S" + i, typeof(GUIText)).transform.parent = scores;
		Make("winStuff");
		// Puffer, medal and banner are registered as templates; the screen shows clones, such as
		// the medal(Clone) found below.
		Host.Register("puffer", Make("puffer", typeof(OTAnimatingSprite)));
		Host.Register("medal", Make("medal", typeof(OTSprite)));
		GameObject banner = Make("AchievementBannerAnchor");
		Make("banner", typeof(AchievementManager)).transform.parent = banner.transform;
		Make("AchievementText", typeof(OTTextSprite)).transform.parent = banner.transform.GetChild(0);
		Host.Register("AchievementBannerAnchor", banner);
		GameObject s = Make("Score", typeof(OTTextSprite), typeof(AudioSource), typeof(adderwin));
		s.GetComponent<adderwin>().www = Make("www", typeof(OTSprite)).GetComponent<OTSprite>();
		// Score counting starts from the text 0.
		s.GetComponent<OTTextSprite>().text = "0";
		return s.GetComponent<OTTextSprite>();
	}

	/// <summary>
	/// PERMIT tells whether a score-screen button accepts presses yet.
	/// </summary>
	static bool Permit(string n) { return GameObject.Find(n).GetComponent<pressPauser>().PERMIT; }

	[Fact]
	public void WinCountsUpPopsStarsStoresBestAndShowsMedalAndAchievement()
	{
		OTTextSprite score = Win(500, 1000, 9000, assetScript.Points.FiveThousand, assetScript.Points.FiveHundred);
		// At 0.5 s the count shows 400, with no star and every button blocked. One frame later it
		// reaches 500, the first threshold, and the first star appears.
		Host.Run(0.5f);
		Assert.Equal("400", score.text);
		Assert.False(Permit("replay") || Permit("sel") || Permit("sel-1"));
		Assert.False(stars[0].visible);
		Host.Frame();
		Assert.Equal("500", score.text);
		Assert.True(stars[0].visible && !stars[1].visible);
		// By 2 s the count has reached 5500: past 1000 for the second star, but short of 9000 for
		// the third.
		Host.Run(1.5f);
		Assert.True(stars[1].visible);
		Assert.True(GameObject.Find("medal(Clone)").transform.parent == GameObject.Find("winStuff").transform);
		Assert.Equal("5500", score.text);
		Assert.False(stars[2].visible);
		Assert.Equal(3, Store.GetInt("SCORE_1_3"));
		Assert.Equal(3, PlayerPrefs.GetInt("SCORE_1_3"));
		Assert.Equal(5500, Store.GetInt("HIGH_SCORE_1_3"));
		Assert.Equal("Best: 5500", GameObject.Find("Scores").transform.GetChild(1).guiText.text);
		Assert.True(Permit("replay") && Permit("sel") && Permit("sel-1"));
		Assert.Equal(1, Store.GetInt("First ShibShib"));
		Assert.Equal("First ShibShib", GameObject.Find("AchievementText").GetComponent<OTTextSprite>().text);
		Assert.True(Logged("FlurryAgent.logEvent(Finished Level  1_3 with 2 stars)"));
		Assert.True(Logged("FlurryAgent.logEvent(Better Level 1_3 with 2 stars)"));
	}

	[Theory]
	[InlineData(assetScript.Points.Fifty, 1, 0, 1, 0, "First ShibShib")]
	[InlineData(assetScript.Points.FiveThousand, 2, 4, 4, 3, "12 ShibShibs")]
	public void WinStoresStarsAndBestOnlyWhenBetterAndUnlocksByTotalStars(assetScript.Points p, int kills, int prior, int stored, int shown, string banner)
	{
		PersistentStore st = Store;
		// Stage 2's three levels each hold 4 stars, which count toward the total that decides the
		// banner text.
		for (int j = 1; j < 4; j++) st.Set("SCORE_2_" + j, 4);
		// A prior result comes with a best of 20000, higher than either run's score.
		if (prior > 0) { st.Set("SCORE_1_3", prior); st.Set("HIGH_SCORE_1_3", 20000); }
		st.Save();
		// With no prior result, a single 50 becomes the best, is logged as better and earns a
		// medal. With a prior 4 and a best of 20000, the run's 10000 stays below the best, so no
		// medal and no Better log appear, and the stored 4 is kept although three stars are shown.
		Win(500, 1000, 9000, Enumerable.Repeat(p, kills).ToArray());
		Host.Run(3);
		Assert.Equal(stored, Store.GetInt("SCORE_1_3"));
		Assert.Equal(prior == 0 ? 50 : 20000, Store.GetInt("HIGH_SCORE_1_3"));
		Assert.Equal(prior == 0, Logged("Better Level"));
		Assert.Equal(prior == 0, (bool)GameObject.Find("medal(Clone)"));
		Assert.Equal(shown, stars.Count(s => s.visible));
		Assert.True(Permit("replay") && Permit("sel"));
		Assert.Equal(banner, GameObject.Find("AchievementText").GetComponent<OTTextSprite>().text);
	}
}
