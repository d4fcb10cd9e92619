using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the game from the example host, as a player does: each test starts in MainMenu with
/// preferences of its own and gives the example's commands.
/// </summary>
public abstract class Play
{
	protected readonly List<string> printed = new List<string>();

	protected Play()
	{
		Host.output = printed.Add;
		Application.openURL = url => printed.Add("open " + url);
		Program.Start(Path.Combine(Path.GetTempPath(), "prefs-" + System.Guid.NewGuid() + ".txt"));
		LevelMenu.index = 0;
		PlayerMove.coin = 0; PlayerMove.powerOnTime = 0; PlayerMove.gunOn = false; PlayerMove.fireDir = 1;
		Gadget.gadgets = 0; Enemy.healthDecrease = 0; HealthMeter.healthIncrease = false;
		Bullet1.fireOn1 = Bullet2.fireOn2 = true; PauseMenu.isPaused = false; AudioListener.pause = false;
	}

	protected void Do(params string[] lines)
	{
		foreach (var line in lines) Program.Run(line);
	}

	protected static GameObject Find(string name) => GameObject.Find(name);
	protected static string Scene => Host.scenes[Application.loadedLevel].name;
	protected static IEnumerable<string> Screen => GUI.calls.Select(c => c.ToString());
	protected void NoException() => Assert.DoesNotContain(printed, l => l.Contains("Exception"));
}
