/*
 * Drives whole levels through the Play helpers with scripted key, touch and wait commands, and
 * reads positions, textures, statics and saved preferences to check movement, pickups, health,
 * death, level completion, stars and pausing. Each test starts with StartLevel, which leaves the
 * player in level 1 (or the given level) with 10000 coins. FinishLevel is the shared route to the
 * Report scene. Where a test needs saved progress to carry over, it restarts the program on the
 * same preferences file.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests : Play
{
	/// <summary>
	/// The pause test compares this object's x with the player's x while time is stopped.
	/// </summary>
	static GameManager Manager => Find("GameManager").GetComponent<GameManager>();
	static PlayerMove Move => Player.GetComponent<PlayerMove>();

	/// <summary>Z puts the player by the button; walking right presses it, takes the objective and touches the open door.</summary>
	void FinishLevel(float after = 0)
	{
		// The wait comes before Z, so a larger after delays the finish; the stars test relies on
		// this to lower the score.
		Do($"wait {after}", "key Z", "touch 860 160", "wait 2", "touch");
	}

	[Fact]
	public void LevelStartSpawnsThePlayerSideOnAtTheSpawnPointWithTheCameraFollowing()
	{
		// Level 3's button only opens with Unlocked2 set; StartLevel(3) clicks the third grid
		// column at 220 + 150 * 2 = 520, 165.
		PlayerPrefs.SetInt("Unlocked2", 1);
		StartLevel(3);
		Assert.Equal("3", Scene);
		Assert.Equal(-395.6091f, At("Player(Clone)").x, 3);
		Assert.Equal(245.0419f, At("Player(Clone)").y, 1);
		// A y angle of 90 is what the name calls side-on; the x check is precise to three
		// decimals, the y check to one.
		Assert.Equal(90, Player.transform.localEulerAngles.y);
		// The camera is only compared after half a second of walking, so it must end on the
		// player's x and y, with z fixed at -10.
		Do("touch 860 160", "wait 0.5");
		Assert.Equal(At("Player(Clone)").x, At("Main Camera").x);
		Assert.Equal(At("Player(Clone)").y, At("Main Camera").y);
		Assert.Equal(-10, At("Main Camera").z);
		NoException();
	}

	[Fact]
	public void ArrowsSpeedThePlayerUpToItsTopSpeedAndFaceIt()
	{
		StartLevel();
		Do("touch 860 160", "wait 0.3");
		Assert.True(Find("smoke").particleEmitter.emit);
		Assert.Equal("Texture/Player/Walk", Player.renderer.material.mainTexture.name);
		// Holding LeftShift is what pushes speed past 20; before that the walk shows smoke, which
		// stops once the footsteps clip takes over.
		Do("hold LeftShift", "wait 0.7");
		Assert.True(Player.rigidbody.velocity.x > 20);
		// The sign of the x scale gives the facing: 0.01 for right, -0.01 for left.
		Assert.Equal(0.01f, Player.transform.localScale.x);
		Assert.False(Find("smoke").particleEmitter.emit);
		Assert.Equal("Audio/Footsteps", Player.audio.clip.name);
		Do("release LeftShift", "wait 0.04");
		Assert.InRange(Player.rigidbody.velocity.x, 19.8f, 20.6f); // clamped to 20 each step, then the arrow adds 0.6
		// Touch 110 160 is the left arrow; half a second of it brings the speed under 10, flips
		// the scale and sets fireDir to -1.
		Do("release LeftShift", "touch 110 160", "wait 0.5");
		Assert.True(Player.rigidbody.velocity.x < 10);
		Assert.Equal(-0.01f, Player.transform.localScale.x);
		Assert.Equal(-1, PlayerMove.fireDir);
		Do("touch 500 300", "wait 0.02");
		Assert.True(Drawn("texture Texture/Buttons/Normal Mode/Left"));
	}

	[Fact]
	public void JumpLiftsThePlayerOnlyFromTheGround()
	{
		StartLevel();
		float ground = At("Player(Clone)").y;
		// Touch 500 120 is the jump button, pressed for one 0.02 s frame and then released.
		Do("touch 500 120", "wait 0.02", "touch", "wait 0.3");
		Assert.StartsWith("jump", Move.state);
		Assert.Equal("Texture/Player/Jump", Player.renderer.material.mainTexture.name);
		float high = At("Player(Clone)").y;
		Assert.True(high > ground + 2);
		// Pressing jump again while airborne must not lift the player; the rising speed has to
		// stay under 7.
		Do("touch 500 120", "wait 0.3");
		Assert.True(Player.rigidbody.velocity.y < 7);
		Do("touch", "wait 2");
		Assert.Equal(ground, At("Player(Clone)").y, 1);
		Do("touch 500 120", "wait 0.02", "touch", "wait 0.3");
		// A collider placed 1.6 below the mid-air player becomes a ledge, and the player must
		// settle on it in the Normal state.
		new GameObject("Ledge").AddComponent<BoxCollider>().transform.position = At("Player(Clone)") - new Vector3(0, 1.6f, 0);
		Do("wait 2");
		float ledge = At("Player(Clone)").y;
		Assert.True(ledge > ground + 2);
		Assert.Equal("Normal", Move.state);
		// Jump and right arrow are held together; from the ledge the player must rise more than 2
		// again, so any collider counts as ground.
		Do("touch 500 120 860 160", "wait 0.3", "touch");
		Assert.True(At("Player(Clone)").y > ledge + 2);
	}

	[Fact]
	public void PlayerSleepsAfterThreeSecondsWithoutATouch()
	{
		StartLevel();
		// 2.9 s is just before the three-second idle limit and 3.2 s just after it.
		Do("wait 2.9");
		Assert.NotEqual("sleeping", Move.state);
		Do("wait 0.3");
		Assert.Equal("sleeping", Move.state);
		Assert.Equal("Texture/Player/Sleep", Player.renderer.material.mainTexture.name);
		Do("wait 2");
		var zzz = Host.objects.Where(o => o.name == "Zzz(Clone)").ToList();
		Assert.NotEmpty(zzz);
		// At least one Zzz clone must have drifted more than 1 above the player.
		Assert.True(zzz.Max(z => z.transform.position.y) > At("Player(Clone)").y + 1);
	}

	[Fact]
	public void TomatoAddsItsValueSavesTheCoinsAndRisesAsText()
	{
		StartLevel();
		// Walking right for 0.7 s reaches the tomato T1.
		Do("touch 860 160", "wait 0.7", "touch");
		Assert.Null(Find("T1"));
		// 10000 coins from StartLevel plus the tomato's 10 gives 10010, both saved and in the
		// static.
		Assert.Equal(10010, PlayerPrefs.GetInt("Coins"));
		Assert.Equal(10010, PlayerMove.coin);
		Assert.Equal("Audio/Coin", Find("DeadGroundGroup").audio.clip.name);
		var text = Host.objects.First(o => o.name == "scoreText(Clone)");
		Assert.Equal("+10", text.GetComponent<TextMesh>().text);
		float y = text.transform.position.y;
		Do("wait 0.2");
		Assert.True(text.transform.position.y > y);
		Do("wait 1");
		// After about 1.2 s the text object is destroyed, so the Unity object test reads false.
		Assert.False(text);
	}

	[Fact]
	public void EnemyDrainsWhileTouchedAndPushesBack()
	{
		StartLevel();
		// 1.2 s of walking right reaches the enemy.
		Do("touch 860 160", "wait 1.2");
		Assert.True(HealthMeter.healthMeter < 100);
		// The pushback shows either as a leftward speed or as a gap of more than 1 to the enemy's
		// left.
		Assert.True(Player.rigidbody.velocity.x < 0 || At("Player(Clone)").x < At("Enemy").x - 1);
		Do("touch", "wait 2");
		float health = HealthMeter.healthMeter;
		Do("wait 0.5");
		// Health stays the same once the player has stepped away, so the drain only runs during
		// contact.
		Assert.Equal(health, HealthMeter.healthMeter);
		// The bar width is health times 2.9 with no decimals; for example, health 80 draws a width
		// of 232.
		Assert.True(Drawn($"(x:60, y:15, width:{health * 2.9f:F0}, height:30) \"\" style Health"));
	}

	[Fact]
	public void HealthStaysWithinZeroToHundredAndAPickupSkipsThatFramesDamage()
	{
		StartLevel();
		HealthMeter.healthMeter = 90;
		HealthMeter.healthIncrease = true;
		Do("wait 0.02");
		// 90 plus the pickup goes past 100 and is clamped to 100.
		Assert.Equal(100, HealthMeter.healthMeter);
		HealthMeter.healthMeter = 50;
		HealthMeter.healthDec = true;
		Enemy.healthDecrease = 5;
		HealthMeter.healthIncrease = true;
		Do("wait 0.02");
		// 50 plus 25 gives 75; the 5 damage set for that frame is skipped because a pickup
		// happened.
		Assert.Equal(75, HealthMeter.healthMeter);
		Do("wait 0.02");
		// On the next frame the damage applies: 75 - 5 = 70.
		Assert.Equal(70, HealthMeter.healthMeter);
		HealthMeter.healthMeter = 3;
		Do("wait 0.02");
		// 3 - 5 would be -2, so health is clamped at 0.
		Assert.Equal(0, HealthMeter.healthMeter);
	}

	[Fact]
	public void MedicineAddsTwentyFive()
	{
		StartLevel();
		HealthMeter.healthMeter = 40;
		Do("touch 860 160", "wait 0.95", "touch");
		Assert.Null(Find("Medicine"));
		Assert.Equal("Audio/Medicine", Find("DeadGroundGroup").audio.clip.name);
		// 40 plus 25 is 65; the lower bound allows for a little health lost on the walk there.
		Assert.InRange(HealthMeter.healthMeter, 60, 65);
	}

	[Fact]
	public void AtZeroThePlayerExplodesAndTheLevelReloadsAtFullHealth()
	{
		StartLevel();
		HealthMeter.healthMeter = 0;
		Do("wait 0.1");
		Assert.Null(Player);
		Assert.NotNull(Find("Boom(Clone)"));
		Do("wait 2.8");
		// Only the first load has printed so far, 2.9 s after death.
		Assert.Equal(1, printed.Count(l => l == "scene 1"));
		Do("wait 0.2");
		// By 3.1 s the reload of scene 1 has printed a second time.
		Assert.Equal(2, printed.Count(l => l == "scene 1"));
		Do("wait 0.02");
		Assert.NotNull(Player);
		Assert.Equal(100, HealthMeter.healthMeter);
		NoException();
	}

	[Fact]
	public void OpenDoorWithTheObjectiveGoneSavesTheLevelAndLoadsTheReport()
	{
		StartLevel();
		// The walk of 0.95 s reaches the spot where the hint about the red button is drawn.
		Do("touch 860 160", "wait 0.95", "touch");
		Assert.True(Drawn("Push the Red Button to turn the key ON"));
		FinishLevel();
		Assert.Equal("Report", Scene);
		Assert.Equal(1, PlayerPrefs.GetInt("Unlocked1"));
		Assert.Equal(2, PlayerPrefs.GetInt("tomCollected"));
		Assert.Equal(2, PlayerPrefs.GetInt("tomTotal"));
		Assert.Equal(1, PlayerPrefs.GetInt("gTomCollected"));
		Assert.Equal(1, PlayerPrefs.GetInt("gTomTotal"));
		Assert.Equal(3, PlayerPrefs.GetInt("StarsL1"));
		Assert.Equal(3, PlayerPrefs.GetInt("CurrentLevelStar"));
		NoException();
		// Restarting on the same preferences file keeps the saved progress; scene 1's build is
		// then wrapped so that G1 is detached from its parent.
		Program.Start(PlayerPrefs.path);
		int level = Host.scenes.FindIndex(s => s.name == "1");
		var build = Host.scenes[level].build;
		Host.scenes[level] = ("1", () => { build(); Find("G1").transform.parent = null; });
		StartLevel();
		FinishLevel();
		// With G1 detached it is no longer counted, so gTomTotal drops to 0 while the level still
		// earns 3 stars.
		Assert.Equal(0, PlayerPrefs.GetInt("gTomTotal"));
		Assert.Equal(3, PlayerPrefs.GetInt("CurrentLevelStar"));
	}

	[Fact]
	public void ClosedDoorAsksForTheKeyAndTheCheatsFinishTheLevel()
	{
		StartLevel();
		// The screen is doubled, so touch 1720 320 is the right arrow at double scale and the door
		// message sits at the centre, 1024 by 600.
		Screen.width = 2048; Screen.height = 1200;
		// LeftControl removes the objective and plays its clip, but the key is still off, so the
		// door refuses.
		Do("key LeftControl", "wait 0.1");
		Assert.Null(Find("Objective"));
		Assert.Equal("Audio/Objective", Find("DeadGroundGroup").audio.clip.name);
		Do("touch 1720 320", "wait 0.8", "touch");
		Assert.True(Drawn("(x:1024, y:600, width:400, height:140) \"Turn On The Key\""));
		Assert.Equal("1", Scene);
		// CapsLock goes to Report even with the door shut.
		Do("key CapsLock", "wait 0.02");
		Assert.Equal("Report", Scene);
	}

	[Fact]
	public void StarsFollowTheScoreBoundsAndTheBestOnlyRises()
	{
		// Each run restarts the program on the same file, so StarsL1 keeps the best result across
		// runs.
		int Finish(float after)
		{
			StartLevel();
			FinishLevel(after);
			Assert.Equal("Report", Scene);
			float score = PlayerPrefs.GetFloat("totalScore");
			int stars = PlayerPrefs.GetInt("CurrentLevelStar");
			// The score thresholds work like this: above 240 gives 3 stars, above 150 gives 2,
			// otherwise 1; delays of 80, 40 and 0 give 1, 2 and 3 stars.
			Assert.Equal(score > 240 ? 3 : score > 150 ? 2 : 1, stars);
			Program.Start(PlayerPrefs.path);
			return stars;
		}
		Assert.Equal(1, Finish(80));
		Assert.Equal(1, PlayerPrefs.GetInt("StarsL1"));
		Assert.Equal(2, Finish(40));
		Assert.Equal(2, PlayerPrefs.GetInt("StarsL1"));
		Assert.Equal(3, Finish(0));
		// A later 1-star run leaves the saved best at 3.
		Assert.Equal(1, Finish(80));
		Assert.Equal(3, PlayerPrefs.GetInt("StarsL1"));
	}

	[Fact]
	public void PauseStopsTimeAndResumeRetryAndMenuLeaveIt()
	{
		StartLevel();
		// Click 60 100 is the pause button.
		Do("click 60 100", "wait 0.02");
		Assert.Equal(0, Time.timeScale);
		Assert.True(Drawn("\" GAME PAUSED \""));
		float t = Time.timeSinceLevelLoad;
		Do("touch 860 160", "wait 1", "touch");
		// While paused, walking changes neither the level clock nor the player's position.
		Assert.Equal(t, Time.timeSinceLevelLoad);
		Assert.Equal(Manager.x, At("Player(Clone)").x);
		Do("click 140 440", "wait 0.02");
		Assert.Equal(1, Time.timeScale);
		// Retry, at 510 440, reloads scene 1, so it has been printed twice.
		Do("click 60 100", "click 510 440");
		Assert.Equal(2, printed.Count(l => l == "scene 1"));
		Do("wait 0.02", "click 60 100", "click 884 440");
		Assert.Equal("MainMenu", Scene);
		Do("wait 1");
		// The menu figure moves once the menu loads, which shows the time scale is back to normal.
		Assert.True(At("Jal").x < 0);
	}
}
