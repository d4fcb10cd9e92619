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
		LevelMenu.index = 0;
		PlayerMove.coin = 0; PlayerMove.powerOnTime = 0; PlayerMove.gunOn = false; PlayerMove.fireDir = 1;
		Gadget.gadgets = 0; Enemy.healthDecrease = 0; HealthMeter.healthIncrease = false;
		Bullet1.fireOn1 = Bullet2.fireOn2 = true; PauseMenu.isPaused = false; AudioListener.pause = false;
		Screen.width = 1024; Screen.height = 600;
		Program.Start(Path.Combine(Path.GetTempPath(), "prefs-" + System.Guid.NewGuid() + ".txt"));
	}

	protected void Do(params string[] lines)
	{
		foreach (var line in lines) Program.Run(line);
	}

	/// <summary>From the main menu to a level, past the back story, with 10000 coins and the given purchase.</summary>
	protected void StartLevel(int level = 1, string purchase = "wait 0")
	{
		PlayerPrefs.SetInt("FirstStart", 1);
		Do("click 195 340", "key Space", $"click {220 + 150 * ((level - 1) % 5)} {165 + 100 * ((level - 1) / 5)}", "wait 0.04",
			purchase, "click 850 470", "wait 0.04");
	}

	protected static GameObject Find(string name) => GameObject.Find(name);
	protected static GameObject Player => Find("Player(Clone)");
	protected static Vector3 At(string name) => Find(name).transform.position;
	protected static string Scene => Host.scenes[Application.loadedLevel].name;
	protected static bool Drawn(string text) => GUI.calls.Any(c => c.ToString().Contains(text));
	protected static bool Playing(string name) => Find(name).audio.isPlaying;
	protected static Vector2 TileOffset(string name) => Find(name).renderer.material.mainTextureOffset;
	protected void NoException() => Assert.DoesNotContain(printed, l => l.Contains("Exception"));
}
