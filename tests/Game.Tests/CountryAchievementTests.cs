/*
 * Checks the country game's achievements: the grid AchievementsTable fills from stored progress
 * and rebuilds when the server's answer arrives, the banner that shows a text, records a matching
 * achievement and is removed after its shrink tween, and the star counters for the current
 * country, one id and all. Store and Child from the CountryTest base seed saved values and make
 * named child objects.
 */
using UnityEngine;
using Xunit;

public class CountryAchievementTests : CountryTest
{
	[Fact]
	public void AchievementsTable_FillsGridFromStore_QuaravelAnswerRebuildsAndMarksUnlocked()
	{
		Store("36 ShibShibs=1");
		GameObject cell = Make("cell", typeof(AchievementsCell));
		AchievementsCell c = cell.GetComponent<AchievementsCell>();
		c.name = Child(cell, "name", typeof(UILabel));
		c.description = Child(cell, "description", typeof(UILabel));
		c.picture = Child(cell, "picture", typeof(UISprite));
		c.background = Child(cell, "background", typeof(UISprite));
		c.background.GetComponent<UISprite>().color = Color.gray;
		Host.Register("cell", cell);
		GameObject grid = Make("Grid", typeof(UIGrid), typeof(AchievementsTable));
		grid.GetComponent<AchievementsTable>().cell = cell;
		// Two passes: the first shows the grid from the store, the second follows the server's
		// empty answer, after which Acheivement_Unlocked_2 is expected at 1.
		for (int k = 0; k < 2; k++)
		{
			Host.Run(0.06f);
			Assert.Equal(10, grid.transform.childCount);
			AchievementsCell c3 = grid.transform.FindChild("cell00003").GetComponent<AchievementsCell>();
			Assert.Equal("60 ShibShibs", c3.name.GetComponent<UILabel>().text);
			Assert.Equal("Get 60 ShibShibs", c3.description.GetComponent<UILabel>().text);
			Assert.Equal(-600, c3.transform.localPosition.y, 1);
			Assert.Equal(Color.gray, c3.background.GetComponent<UISprite>().color);
			// Cell 2 is 36 ShibShibs, reached in the store, so it turns white with the unlocked
			// sprite while cell 3 keeps grey and the locked sprite.
			AchievementsCell c2 = grid.transform.FindChild("cell00002").GetComponent<AchievementsCell>();
			Assert.Equal(Color.white, c2.background.GetComponent<UISprite>().color);
			Assert.Equal("achievement_unlocked", c2.picture.GetComponent<UISprite>().spriteName);
			Assert.Equal("achievement_locked", c3.picture.GetComponent<UISprite>().spriteName);
			Assert.Equal(k, PlayerPrefs.GetInt("Acheivement_Unlocked_2"));
			Assert.False(PlayerPrefs.HasKey("Acheivement_Unlocked_3"));
			grid.SendMessage("gotQuaravelAchievements", "[]");
		}
	}

	[Theory]
	[InlineData("36 ShibShibs", 1)]
	[InlineData("36 shibshibs", 0)] // not an achievement name: shown only
	public void AchievementManager_ShowsText_TracksAchievement_ShrinksAwayAfter2s(string text, int unlocked)
	{
		Make("font1", typeof(OTContainer));
		GameObject anchor = Make("AchievementBannerAnchor");
		GameObject m = Child(anchor, "banner", typeof(AchievementManager), typeof(TweenScale));
		OTTextSprite label = Child(m, "AchievementText", typeof(OTTextSprite)).GetComponent<OTTextSprite>();
		TweenScale ts = m.GetComponent<TweenScale>();
		ts.from = Vector3.zero;
		ts.eventReceiver = m;
		ts.callWhenFinished = "Achievementfinished";
		m.GetComponent<AchievementManager>().setAchievementText(text);
		// By 3.5 s the tween has begun shrinking the banner but the anchor still exists.
		Host.Run(3.5f);
		Assert.Equal(text, label.text);
		Assert.Equal(unlocked, PlayerPrefs.GetInt("Acheivement_Unlocked_2"));
		Assert.Equal(unlocked == 1, Logged("Wappier.TrackIAA(ACHIEVEMENT)"));
		Assert.True(m.transform.localScale.x < 1);
		Assert.False(anchor == null);
		Host.Run(1f);
		// Unity's == makes a destroyed object equal null, so this shows the anchor was destroyed.
		Assert.True(anchor == null);
	}

	[Fact]
	public void CountShibs_CountShall_StarsOfCurrentCountryOfIdAndOfAll()
	{
		PlayerPrefs.SetInt("stage_sel", 1);
		// Stars are the stored value less one, and stage_sel 1 and id 1 both read SCORE_2_*:
		// (4−1)+(1−1)=3; all gives 3+0+2+1=6 of 11×36=396.
		Store("SCORE_2_1=4", "SCORE_2_2=1", "SCORE_3_1=3", "SCORE_1_5=2");
		OTTextSprite cur = Make("cur", typeof(OTTextSprite), typeof(countshibs)).GetComponent<OTTextSprite>();
		GameObject one = Make("one", typeof(OTTextSprite), typeof(countshall)), all = Make("all", typeof(OTTextSprite), typeof(countshall));
		one.GetComponent<countshall>().id = 1;
		all.GetComponent<countshall>().all = true;
		Host.Frame();
		Assert.Equal("3/36", cur.text);
		// a played level without stars (stored 1) counts none, as in the other counts
		Assert.Equal("3/36", one.GetComponent<OTTextSprite>().text);
		Assert.Equal("6/396", all.GetComponent<OTTextSprite>().text);
	}
}
