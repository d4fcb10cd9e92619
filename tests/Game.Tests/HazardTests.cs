/*
 * Play-mode tests for the level's hazards, creatures and power-ups, built on the inherited Play
 * base: each test calls StartLevel, sometimes with a click command, then sends command strings
 * such as "touch", "click" and "wait" through Do. The tests then check scene objects found by
 * name, their components, the GUI text drawn, the sounds playing, texture tile offsets and the
 * static HealthMeter.healthMeter. DiesLeftOf is shared by the bomb and fire ball tests to walk the
 * player into a hazard and check where it died. Timings are checked at set points after level
 * start, so many assertions depend on the sum of the waits before them.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class HazardTests : Play
{
	static float SpawnX => Find("GameManager").GetComponent<GameManager>().x;

	/// <summary>Walks left until the player is gone or the time is up; true if it was killed left of x.</summary>
	bool DiesLeftOf(float x, float seconds)
	{
		Do("touch 110 160");
		// Each pass issues "wait 0.02", so seconds * 50 passes cover the given time; for example 9
		// seconds allows at most 450 passes. The loop stops early once Player turns false.
		for (int i = 0; i < seconds * 50 && Player; i++) Do("wait 0.02");
		// When the player is still alive, the && stops before Find is called. Otherwise a
		// "Boom(Clone)" object must exist, or reading its transform throws.
		return !Player && Find("Boom(Clone)").transform.position.x < x;
	}

	[Fact]
	public void PowerGunAddsBulletOneForTenSecondsWithTheTimerShown()
	{
		StartLevel(1, "click 540 175");
		// After one second, the timer text is expected to read "0 : 9".
		Do("click 850 110", "wait 1");
		Assert.NotNull(Player.GetComponent<Bullet1>());
		Assert.True(Drawn("\"0 : 9\" style Weapon Timer"));
		Assert.False(Drawn("style Activate Weapon"));
		// 1 + 9.1 puts the check 10.1 seconds after the pick, just past the ten seconds in the
		// test's name.
		Do("wait 9.1");
		Assert.Null(Player.GetComponent<Bullet1>());
		Assert.False(Drawn("Weapon Timer"));
	}

	[Fact]
	public void SparkShieldsFromBombAndFireBallSoThePitKills()
	{
		StartLevel(1, "click 540 495");
		Do("click 850 110", "wait 0.04", "touch 110 160", "wait 0.2", "touch 110 160 500 120", "wait 0.02");
		// The limit is one unit left of the bomb, so the player must get past the bomb before it
		// dies. The fire ball must also still exist afterwards, unlike in FireBallKillsAtOnce.
		Assert.True(DiesLeftOf(At("Bomb").x - 1, 9));
		Assert.NotNull(Find("FireBall"));
	}

	[Fact]
	public void CoatTintsThePlayerWithItsSparkUntilTheTimeIsUp()
	{
		StartLevel(1, "click 540 495");
		Do("click 850 110", "wait 0.04");
		Assert.NotNull(Player.GetComponent<PowerCoat>());
		Assert.NotNull(Find("Player(Clone)/Sparkle Rising(Clone)"));
		Assert.NotEqual(Color.white, Player.renderer.material.color);
		// The 0.04 and 10.1 waits add up to 10.14 seconds after the pick, past the ten-second coat
		// time.
		Do("wait 10.1");
		Assert.Null(Player.GetComponent<PowerCoat>());
		Assert.Null(Find("Player(Clone)/Sparkle Rising(Clone)"));
		Assert.Equal(Color.white, Player.renderer.material.color);
	}

	[Fact]
	public void BombKillsAtOnceShowingItsAttackTile()
	{
		StartLevel();
		// With the bomb's x + 1 as the limit, the death has to come once the walking player
		// reaches the bomb.
		Assert.True(DiesLeftOf(At("Bomb").x + 1, 9));
		Assert.Equal(0.5f, TileOffset("Bomb").x);
	}

	[Fact]
	public void FireBallKillsAtOnce()
	{
		StartLevel();
		float x = At("FireBall").x;
		Do("touch 110 160");
		while (Player && At("Player(Clone)").x > x + 4) Do("wait 0.02");
		Do("touch 110 160 500 120", "wait 0.04");
		// Two seconds gives at most 100 passes of 0.02.
		Assert.True(DiesLeftOf(x + 2, 2));
		Assert.Null(Find("FireBall"));
	}

	[Fact]
	public void BulletPassingAnEnemyTakesFiftyWithTheHitSound()
	{
		StartLevel(1, "click 540 175");
		Do("click 850 110", "wait 0.04", "click 650 480");
		var bullet = Find("Bullet(Clone)");
		float x = bullet.transform.position.x;
		Assert.Equal("Audio/Laser Gun", Find("Directional light").audio.clip.name);
		Do("wait 0.1");
		// 3.5 units in 0.1 s means the bullet travels at 35 units per second, checked to two
		// decimals.
		Assert.Equal(x + 3.5f, bullet.transform.position.x, 2);
		Do("wait 0.4");
		Assert.Equal(50, Find("Enemy").GetComponent<Enemy>().enemyHealth);
		Assert.Contains(Host.objects, o => o.audio?.clip?.name == "Audio/Enemy getting hit" && o.audio.isPlaying);
		Do("click 650 480", "wait 0.02");
		Assert.Single(Host.objects, o => o.name == "Bullet(Clone)");
		Do("wait 0.4");
		// Assert.False on the kept reference goes through Object's implicit bool, so it passes
		// once the bullet is destroyed, even though the reference is not null.
		Assert.False(bullet);
		Do("click 650 480", "wait 0.6");
		Assert.Null(Find("Enemy"));
		NoException();
	}

	[Fact]
	public void DoubleGunFiresTwoBulletsTheWayThePlayerFaces()
	{
		StartLevel(1, "click 540 345");
		Do("touch 110 160", "wait 0.1", "touch", "click 850 110", "wait 0.04", "click 650 480");
		var bullets = Host.objects.Where(o => o.name == "Bullet(Clone)").ToList();
		Assert.Equal(2, bullets.Count);
		float x = bullets[1].transform.position.x;
		Do("wait 0.1");
		// The second bullet moves the same 3.5 units in 0.1 s, but towards smaller x, because the
		// earlier touch turned the player left.
		Assert.Equal(x - 3.5f, bullets[1].transform.position.x, 2);
	}

	[Fact]
	public void LaserIsOnThreeSecondsAndOffThreeAfterItsDelay()
	{
		StartLevel();
		var laser = Find("Laser");
		// On and Off each need the renderer, the collider and the "Laser Group" sound to agree, so
		// a laser that is half switched passes neither check.
		bool On() => laser.renderer.enabled && laser.collider.enabled && Playing("Laser Group");
		bool Off() => !laser.renderer.enabled && !laser.collider.enabled && !Playing("Laser Group");
		Assert.False(Playing("Laser Group"));
		// The checks fall at 1.5, 4.5 and 7.5 seconds after start: on after the delay, off three
		// seconds later, then on again.
		Do("wait 1.5");
		Assert.True(On());
		Do("wait 3");
		Assert.True(Off());
		Do("wait 3");
		Assert.True(On());
	}

	[Fact]
	public void FireBallFliesTwoSecondsOfEverySixThenReturns()
	{
		StartLevel();
		float home = Find("FireBall").GetComponent<FireBall>().fireBallPos;
		Assert.True(Find("FireBall").transform.localScale.x < 0);
		Do("wait 1");
		float x = At("FireBall").x;
		Assert.True(x < home);
		Assert.True(Playing("FireBall Group"));
		Do("wait 0.02");
		// A drop of 0.3 in one 0.02 step is 15 units per second, checked to three decimals.
		Assert.Equal(x - 0.3f, At("FireBall").x, 3);
		Do("wait 1.5");
		// At 2.52 seconds the fire ball must be back exactly at home with its sound stopped; at
		// 6.52 seconds it must be flying again, which fits a six-second cycle.
		Assert.Equal(home, At("FireBall").x);
		Assert.False(Playing("FireBall Group"));
		Do("wait 4");
		Assert.True(At("FireBall").x < home);
	}

	[Fact]
	public void PillarAndSpikeGoDownWithTheirSoundAndBackUp()
	{
		StartLevel();
		float pillar = At("Pillar").y, spike = At("SpikeEnemy").y;
		Do("wait 0.2");
		Assert.True(At("Pillar").y < pillar && At("SpikeEnemy").y < spike);
		Assert.True(Playing("Pillar Group") && Playing("SpikeEnemy"));
		Do("wait 0.8");
		// At 1.0 seconds, a pillar more than 0.1 above its start minus 3.5 shows it is on its way
		// back up. The spike is checked the same way against a 4-unit drop at 1.5 seconds.
		Assert.True(At("Pillar").y > pillar - 3.5f + 0.1f);
		Assert.False(Playing("Pillar Group"));
		Do("wait 0.5");
		Assert.True(At("SpikeEnemy").y > spike - 4 + 0.1f);
		Assert.False(Playing("SpikeEnemy"));
		Assert.Equal(new Vector2(0, 0), TileOffset("SpikeEnemy"));
		Assert.Equal(0.5f, Find("SpikeEnemy").renderer.material.mainTextureScale.x);
	}

	[Fact]
	public void StarWitchAdvancesThenRetreatsAttackingAndDrainsTwoAStep()
	{
		StartLevel();
		float x = At("StarWitch").x;
		Do("wait 3.9");
		Assert.True(At("StarWitch").x > x + 3);
		Assert.Equal(0f, TileOffset("StarWitch").x);
		Assert.False(Playing("StarWitch"));
		// At 3.9 seconds the witch has advanced but is not yet attacking, so health is still the
		// full 100.
		Assert.Equal(100, HealthMeter.healthMeter);
		Do("wait 0.2");
		Assert.True(Playing("StarWitch"));
		Assert.Equal(0.5f, TileOffset("StarWitch").x);
		float health = HealthMeter.healthMeter;
		Assert.True(health < 100);
		Do("wait 0.02");
		// One 0.02 step takes exactly 2 points.
		Assert.Equal(health - 2, HealthMeter.healthMeter);
		Do("wait 1");
		Assert.True(At("StarWitch").x < x + 3.9f);
		// Health above 60 after the extra second means fewer than 40 points were lost, so fewer
		// than 20 steps of 2 points each.
		Assert.True(HealthMeter.healthMeter > 60);
	}

	[Fact]
	public void SmokeEmitsFourSecondsOfEightAndDrainsWhileOn()
	{
		StartLevel();
		var emitters = Find("Smoke").GetComponentsInChildren(typeof(ParticleEmitter)).Cast<ParticleEmitter>().ToList();
		Do("wait 0.1");
		Assert.All(emitters, e => Assert.True(e.emit));
		Do("touch 110 160");
		float smoke = At("Smoke").x, before = 0;
		// staying starts at -1 and counts the steps that end within 1.5 of the smoke. before keeps
		// the health from the last step the player began more than 1.6 to its right. The drain is
		// therefore one point per step in the smoke, apart from the first: five steps in range
		// give staying 4 and expect 4 points lost.
		int staying = -1;
		while (At("Player(Clone)").x > smoke - 2)
		{
			if (At("Player(Clone)").x > smoke + 1.6f) before = HealthMeter.healthMeter;
			Do("wait 0.02");
			if (Mathf.Abs(At("Player(Clone)").x - smoke) < 1.5f) staying++;
		}
		Assert.True(staying > 1);
		Assert.Equal(staying, before - HealthMeter.healthMeter);
		Do("touch", "wait 4");
		Assert.All(emitters, e => Assert.False(e.emit));
	}

	[Fact]
	public void TrapShowsItsAttackTileWhileThePlayerIsInIt()
	{
		StartLevel();
		Do("wait 0.1");
		Assert.Equal(0, TileOffset("Trap").x);
		Do("touch 110 160");
		while (At("Player(Clone)").x > At("Trap").x + 0.3f) Do("wait 0.02");
		// 2/3 is checked to three decimals while the player is inside the trap, and 0.2 s later
		// the tile must be back at 0.
		Assert.Equal(2 / 3f, TileOffset("Trap").x, 3);
		Do("wait 0.2");
		Assert.Equal(0, TileOffset("Trap").x);
	}

	[Fact]
	public void JumpStandCarriesThePlayerForItsDistanceThenTurnsRound()
	{
		StartLevel();
		var stand = Find("JumpStand").GetComponent<JumpStand>();
		float x = At("JumpStand").x;
		Do("touch 110 160", "wait 0.7");
		Assert.False(Player.GetComponent<PlayerMove>().playerMoveUnlock);
		float offset = At("Player(Clone)").x - At("JumpStand").x;
		Do("wait 0.5");
		Assert.True(At("JumpStand").x < x - 2);
		// An unchanged offset between player and stand, to two decimals, shows the player was
		// carried rather than left behind.
		Assert.Equal(offset, At("Player(Clone)").x - At("JumpStand").x, 2);
		Do("wait 0.8");
		Assert.True(Player.GetComponent<PlayerMove>().playerMoveUnlock);
		// At 2.0 seconds after the touch, the stand has gone 6 to 6.2 units left, its direction is
		// 1 and its texture has switched.
		Assert.InRange(At("JumpStand").x, x - 6.2f, x - 6);
		Assert.Equal(1, stand.direction);
		Assert.Equal("Texture/Door/lift left", Find("JumpStand").renderer.material.mainTexture.name);
		Assert.Equal("Texture/Door/stand", Find("JumpStand1").renderer.material.mainTexture.name);
	}

	[Fact]
	public void CreaturesMoveAndStepTheirTiles()
	{
		StartLevel();
		// Start positions are keyed by creature name, with the method group At passed straight to
		// ToDictionary; tiles keep each creature's starting x tile offset.
		var start = new[] { "Worm", "DragonFly", "Drill", "Bug", "Fire" }.ToDictionary(n => n, At);
		var tiles = start.Keys.ToDictionary(n => n, n => TileOffset(n).x);
		Do("wait 0.3");
		Assert.All(new[] { "Worm", "DragonFly", "Fire", "Drill" }, n => Assert.NotEqual(tiles[n], TileOffset(n).x));
		Assert.NotEqual(start["Bug"], At("Bug"));
		// After 0.3 s the drill must be exactly one unit from its recorded startPos, to three
		// decimals.
		Assert.Equal(1, (At("Drill") - Find("Drill").GetComponent<Drill>().startPos).magnitude, 3);
		Assert.True(At("Worm").x > start["Worm"].x && Find("Worm").transform.localScale.x > 0);
		float flyY = At("DragonFly").y;
		Do("wait 0.5");
		Assert.True(At("DragonFly").y > flyY);
		flyY = At("DragonFly").y;
		Do("wait 0.5");
		Assert.True(At("DragonFly").y < flyY);
		Do("wait 3");
		// At 4.3 seconds the worm must be facing the other way, with localScale.x below 0.
		Assert.True(At("Worm").x < start["Worm"].x + 3 && Find("Worm").transform.localScale.x < 0);
		Do("wait 4");
		Assert.InRange(At("DragonFly").x, start["DragonFly"].x - 4.2f, start["DragonFly"].x + 4.2f);
	}

	[Fact]
	public void PositionalSoundIsMutedUnlessThePlayerIsNear()
	{
		StartLevel();
		Do("wait 0.1");
		Assert.True(Playing("HearAudio"));
		Assert.False(Find("HearAudio").audio.mute);
		Do("touch 860 160", "wait 0.7");
		// 0.7 s after that touch, the positional sound must be muted.
		Assert.True(Find("HearAudio").audio.mute);
	}

	[Fact]
	public void PlayerPhysicsMoveStopsShortOfABoxInItsMask()
	{
		StartLevel();
		var box = new GameObject("Box");
		box.AddComponent<BoxCollider>();
		// The new box collider keeps its default size of one, so its half extents are 0.5.
		box.transform.position = At("Ground") + new Vector3(39, 5, 0);
		var physics = box.AddComponent<PlayerPhysics>();
		physics.collisionMask = 1;
		physics.Move(new Vector2(0, -10));
		Assert.True(physics.grounded);
		// The box must stop one unit plus skin above the ground's y.
		Assert.Equal(At("Ground").y + 1 + physics.skin, box.transform.position.y, 3);
		var wall = new GameObject("Wall");
		wall.AddComponent<BoxCollider>();
		wall.transform.position = box.transform.position + new Vector3(3, 0, 0);
		physics.Move(new Vector2(5, 0));
		Assert.True(physics.movementStopped);
		// Both the box and the wall have colliders of size one, so their half widths of 0.5 each
		// add to the 1 in the expected gap, plus skin.
		Assert.Equal(wall.transform.position.x - 1 - physics.skin, box.transform.position.x, 3);
		// collisionMask 1 has only bit 0 set, and 1 & (1 << 3) is 0, so the wall on layer 3 falls
		// outside the mask and no longer stops the move.
		wall.layer = 3;
		physics.Move(new Vector2(5, 0));
		Assert.False(physics.movementStopped);
	}
}
