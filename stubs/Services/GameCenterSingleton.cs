// Stands in for the Game Center wrapper (GameCenterSingleton): signed out unless a run signs in; records achievement progress.
using System.Collections.Generic;
using UnityEngine;

public class GameCenterSingleton
{
	static GameCenterSingleton instance;

	static GameCenterSingleton()
	{
		Host.Resetting += () => instance = null;
	}

	public static GameCenterSingleton Instance
	{
		get { return instance ?? (instance = new GameCenterSingleton()); }
	}

	/// <summary>Host setting: a run signs the player in by setting this.</summary>
	public bool authenticated;

	readonly Dictionary<string, float> progress = new Dictionary<string, float>();

	public bool IsUserAuthenticated()
	{
		return authenticated;
	}

	/// <summary>True once progress 100 was reported for the achievement.</summary>
	public bool IsAchievementComplete(string achievementId)
	{
		float p;
		return progress.TryGetValue(achievementId, out p) && p >= 100f;
	}

	public void ReportAchievementProgress(string achievementId, float progressValue)
	{
		progress[achievementId] = progressValue;
		Debug.Log("GameCenter.ReportAchievementProgress(" + achievementId + ", " + progressValue + ")");
	}

	public void SyncAchievements()
	{
		Debug.Log("GameCenter.SyncAchievements()");
	}
}
