/*
 * Walks the menus with clicks at fixed screen points on the 1024 by 600 screen set by Play. The
 * tests cover scene buttons, the animated figure, the ad banner, the sound, instructions and reset
 * options, level locks and stars, the first-start back story, and the weapon shop. Tests that skip
 * the back story set FirstStart first. Results are read from drawn GUI calls, printed lines, scene
 * names and saved preferences.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
	[Fact]
	public void MenuButtonsLoadTheirScenesWithClickAndLoadingIcon()
	{
		// Click 195 340 opens the level select and 60 40 is the back button on each screen.
		Do("click 195 340");
		Assert.Equal("LevelMenu", Scene);
		Assert.True(Drawn("texture Texture/BG'S/Loading Icon"));
		Do("click 60 40", "click 525 340");
		Assert.Equal("Options", Scene);
		Do("click 60 40", "click 525 440");
		Assert.Equal("Credits", Scene);
		Do("click 60 40");
		Assert.Equal("MainMenu", Scene);
		// Run returns false on the quit button and the run prints quit.
		Assert.False(Program.Run("click 855 340"));
		Assert.Contains("quit", printed);
		NoException();
	}

	[Fact]
	public void FigureWalksLeftThenRightSteppingItsTiles()
	{
		Do("wait 1");
		float x1 = At("Jal").x, tile1 = TileOffset("Jal").x;
		Do("wait 0.2");
		// The figure first moves left, and its texture offset steps as it goes.
		Assert.True(At("Jal").x < x1);
		Assert.NotEqual(tile1, TileOffset("Jal").x);
		Do("wait 9");
		float x2 = At("Jal").x;
		Do("wait 1");
		// After about ten seconds it has turned and moves right.
		Assert.True(At("Jal").x > x2);
	}

	[Fact]
	public void AdBannerOpensTheLinkOfTheAdItShows()
	{
		Do("wait 0.02");
		var banner = GUI.calls.Single(c => c.style?.name == "Ad");
		Assert.Matches("Texture/Ads/ad[123]", banner.texture.name);
		Do("click 500 570");
		var names = new[] { "one", "two", "three" };
		// The last digit of the texture name picks the suffix: ad1 maps to index 0, "one".
		Assert.Contains("open https://play.google.com/store/apps/details?id=com.example.adgame" + names[banner.texture.name.Last() - '1'] + "&hl=en", printed);
	}

	[Fact]
	public void SoundButtonFlipsTheSettingAndPausesTheListenerWhileOff()
	{
		// 525 340 opens Options, and 500 220 is the sound toggle.
		Do("click 525 340", "wait 0.02", "click 500 220", "wait 0.02");
		Assert.Equal(1, PlayerPrefs.GetInt("SoundDisabled"));
		Assert.True(AudioListener.pause);
		Assert.True(Drawn("style Sound Off"));
		Do("click 500 220", "wait 0.02");
		Assert.Equal(0, PlayerPrefs.GetInt("SoundDisabled"));
		Assert.False(AudioListener.pause);
		Assert.True(Drawn("style Sound On"));
	}

	[Fact]
	public void InstructionsOpenAndClose()
	{
		Do("click 525 340", "click 500 435");
		Assert.True(Drawn("Texture/BG'S/Instructions"));
		Assert.Contains(Host.objects, o => o.audio?.clip?.name == "Audio/Button Click" && o.audio.isPlaying);
		// 875 50 closes the instructions.
		Do("click 875 50", "wait 0.02");
		Assert.False(Drawn("Texture/BG'S/Instructions"));
	}

	[Fact]
	public void ResetAsksThenOkDeletesEveryPreferenceAndCancelKeepsThem()
	{
		PlayerPrefs.SetInt("Unlocked1", 1);
		Do("click 525 340", "click 500 325", "wait 0.02");
		Assert.True(Drawn("\"Are You Sure?\""));
		// 570 340 is Cancel, and the preference survives.
		Do("click 570 340", "wait 0.02");
		Assert.Equal(1, PlayerPrefs.GetInt("Unlocked1"));
		Assert.False(Drawn("Are You Sure?"));
		// 440 340 is OK, and it leaves no preferences at all.
		Do("click 500 325", "click 440 340");
		Assert.Empty(PlayerPrefs.All);
	}

	[Fact]
	public void LockedLevelLoadsNothingAndAnOpenOneLoadsTheShop()
	{
		PlayerPrefs.SetInt("FirstStart", 1);
		Do("click 195 340", "wait 0.02");
		// With Unlocked1 unset, the lock is drawn over the second level's button.
		Assert.True(Drawn("(x:350, y:160, width:40, height:40) texture Texture/BG'S/Lock"));
		Do("click 370 165");
		Assert.Equal("LevelMenu", Scene);
		Do("click 220 165");
		Assert.Equal("WeaponMenu", Scene);
		// The first level opens the shop with index 1; once Unlocked1 is set, the second opens it
		// with index 2.
		Assert.Equal(1, LevelMenu.index);
		PlayerPrefs.SetInt("Unlocked1", 1);
		Do("click 60 40", "click 370 165");
		Assert.Equal(2, LevelMenu.index);
		Do("click 60 40");
		Assert.Equal("LevelMenu", Scene);
	}

	[Fact]
	public void CornerButtonReplaysTheLastClickedLevel()
	{
		PlayerPrefs.SetInt("FirstStart", 1);
		// With no level clicked yet, the corner button stays on the level select.
		Do("click 195 340", "click 960 45");
		Assert.Equal("LevelMenu", Scene);
		// The locked second level loads nothing, yet the corner button then opens the shop with
		// index 2.
		Do("click 370 165", "click 960 45");
		Assert.Equal("WeaponMenu", Scene);
		Assert.Equal(2, LevelMenu.index);
	}

	[Fact]
	public void OpenLevelsShowTheirStars()
	{
		PlayerPrefs.SetInt("FirstStart", 1);
		PlayerPrefs.SetInt("Unlocked1", 1);
		PlayerPrefs.SetInt("StarsL1", 2);
		PlayerPrefs.SetInt("StarsL2", 3);
		PlayerPrefs.SetInt("StarsL3", 3);
		Do("click 195 340", "wait 0.02");
		// The stars for each level are read from a 90-wide column at y 200 that starts at the
		// given x.
		string[] Stars(int x) => GUI.calls.Where(c => c.rect.y == 200 && c.rect.x >= x && c.rect.x < x + 90 && c.style?.name.StartsWith("Star") == true)
			.Select(c => c.style.name).ToArray();
		Assert.Equal(new[] { "Star On", "Star On", "Star Off" }, Stars(180));
		Assert.Equal(new[] { "Star On", "Star On", "Star On" }, Stars(330));
		// Level 3 stays locked without Unlocked2, so no stars are drawn for it.
		Assert.Empty(Stars(480));
	}

	[Fact]
	public void BackStoryShowsOnTheFirstStartForFiveSeconds()
	{
		Do("click 195 340", "wait 0.02");
		Assert.True(Drawn("Texture/BG'S/Back Story"));
		Do("wait 4.9");
		// At 4.92 s the back story has not finished; by 5.12 s FirstStart is saved and the level
		// select has loaded a second time.
		Assert.Equal(0, PlayerPrefs.GetInt("FirstStart"));
		Do("wait 0.2");
		Assert.Equal(1, PlayerPrefs.GetInt("FirstStart"));
		Assert.Equal(2, printed.Count(l => l == "scene LevelMenu"));
		Do("wait 0.02");
		Assert.False(Drawn("Back Story"));
		Do("key Space");
		// Space sets the coins to 10000, as StartLevel relies on.
		Assert.Equal(10000, PlayerPrefs.GetInt("Coins"));
	}

	[Fact]
	public void ShopBuysOneKindOnlyWithEnoughCoinsAndPlaySavesTheRest()
	{
		PlayerPrefs.SetInt("FirstStart", 1);
		PlayerPrefs.SetInt("Coins", 1200);
		Do("click 195 340", "click 220 165", "click 540 495", "wait 0.02");
		Assert.True(Drawn("\"Score : 1200\""));
		Assert.Equal(0, Gadget.gadgets);
		Do("click 540 345", "wait 0.02");
		// One purchase costs 1000 coins: 1200 goes to 200, and the gadget count becomes 2.
		Assert.True(Drawn("\"Score : 200\""));
		Assert.Equal(2, Gadget.gadgets);
		// After a purchase the Power Gun choice is no longer drawn.
		Assert.False(Drawn("style Power Gun"));
		Do("click 850 470");
		Assert.Equal("1", Scene);
		Assert.Equal(200, PlayerPrefs.GetInt("Coins"));
		// Play saves the remaining coins and starts the level with powerOnTime at 10.
		Assert.Equal(10, PlayerMove.powerOnTime);
	}

	[Fact]
	public void ShopBackLoadsTheLevelSelectAndKeepsTheSavedCoins()
	{
		PlayerPrefs.SetInt("FirstStart", 1);
		PlayerPrefs.SetInt("Coins", 600);
		Do("click 195 340", "click 220 165", "click 540 175", "click 60 40");
		Assert.Equal("LevelMenu", Scene);
		// The Back button keeps the coins that were saved.
		Assert.Equal(600, PlayerPrefs.GetInt("Coins"));
	}
}
