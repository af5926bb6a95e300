// The start: does the host's part (what the Unity player and the scene data would do) for the first scene of each part,
// runs its frames on the engine stand-in, and prints the log and the scene each part asks for next.
using System;
using UnityEngine;

static class Program
{
	static void Main()
	{
		Console.WriteLine("== 001_part: intro");
		Host.Reset();
		QualitySettings.names = new[] { "Fastest", "Fast", "iPad2", "Good" };
		Host.StartScene("intro", 0);
		new GameObject("Main Camera", typeof(main), typeof(qualitySET), typeof(playm2));
		Renderer dd = new GameObject("dd", typeof(Renderer)).renderer;
		RunUntil(() => Host.Log.Exists(l => l.StartsWith("Handheld.PlayFullScreenMovie")));
		// While the movie covers the screen nothing of the scene is drawn, so "dd" is not visible; afterwards it is again.
		dd.isVisible = false;
		Host.Run(2f);
		dd.isVisible = true;
		RunUntil(() => Host.LoadedLevels.Count > 0);
		Console.WriteLine("-> quality level: " + QualitySettings.names[QualitySettings.GetQualityLevel()]);
		Console.WriteLine("-> next scene: " + string.Join(", ", Host.LoadedLevels));

		Console.WriteLine("== 002_part: splash");
		Host.Reset();
		Host.StartScene("splash", 0);
		new GameObject("splash", typeof(transition_script));
		RunUntil(() => Host.LoadedLevels.Count > 0);
		Console.WriteLine("-> next scene: " + string.Join(", ", Host.LoadedLevels));
	}

	/// <summary>Runs frames until the condition holds (at most 30 seconds of play).</summary>
	static void RunUntil(Func<bool> done)
	{
		for (int i = 0; i < 1500 && !done(); i++)
			Host.Frame();
	}
}
