using System.Linq;
using UnityEngine;

/// <summary>
/// The host's part of the game: the scenes and prefabs that the scripts look up, built in code,
/// with blank placeholders, each named by its path, for the art and sounds.
/// </summary>
public static class Scenes
{
	public static readonly string[] Names = new[] { "MainMenu", "LevelMenu", "Options", "Credits", "WeaponMenu", "Report" }
		.Concat(Enumerable.Range(1, 20).Select(n => n.ToString())).ToArray();

	static T Placeholder<T>(string path) where T : Object, new()
	{
		if (!Resources.registered.TryGetValue(path, out var o)) Resources.registered[path] = o = new T { name = path };
		return (T)o;
	}
	public static Texture2D Tex(string path) => Placeholder<Texture2D>(path);
	public static AudioClip Clip(string path) => Placeholder<AudioClip>(path);

	static GUIStyle Style(GUIStyle style, string name)
	{
		style.name = name;
		style.normal.background = Tex("Texture/Buttons/Normal Mode/" + name);
		style.active.background = Tex("Texture/Buttons/Active Mode/" + name);
		return style;
	}

	/// <summary>An object at a place and size, with a renderer showing the given texture, and a box when solid or trigger.</summary>
	static GameObject Thing(string name, float x, float y, float width, float height, string texture = null, bool? trigger = null, string tag = null)
	{
		var o = new GameObject(name);
		o.transform.position = new Vector3(x, y, 0);
		o.transform.localScale = new Vector3(width, height, 1);
		if (tag != null) o.tag = tag;
		if (texture != null) o.AddComponent<Renderer>().material.mainTexture = Tex(texture);
		if (trigger != null) o.AddComponent<BoxCollider>().isTrigger = trigger.Value;
		return o;
	}

	static GameObject playerPrefab;

	static T Add<T>(GameObject o) where T : Component => o.AddComponent<T>();

	static AudioSource Sound(GameObject o, string clip)
	{
		var source = o.AddComponent<AudioSource>();
		source.clip = Clip(clip);
		source.playOnAwake = false;
		return source;
	}

	static void Hurts(GameObject o, float damage)
	{
		o.tag = o.tag == "Untagged" ? "Enemies" : o.tag;
		Add<Enemy>(o).health = damage;
	}

	static GameObject Child(GameObject parent, GameObject child)
	{
		child.transform.parent = parent.transform;
		return child;
	}

	/// <summary>Registers the scenes in build order and the prefabs the scripts load.</summary>
	public static void Register()
	{
		Host.scenes.Clear();
		foreach (var name in Names)
			Host.scenes.Add((name, name switch
			{
				"MainMenu" => MainMenu,
				"LevelMenu" => LevelMenu,
				"Options" => Options,
				"Credits" => () => Style(Add<Credits>(new GameObject("Credits")).customBack, "Back"),
				"WeaponMenu" => Weapons,
				"Report" => () => { },
				_ => Level
			}));
		foreach (var path in new[] { "Ads/ad1", "Ads/ad2", "Ads/ad3", "BG'S/Loading Icon", "BG'S/Banner", "BG'S/Pause Menu/Pause",
			"Buttons/Normal Mode/Attack", "Buttons/Active Mode/Attack", "Buttons/Normal Mode/ActivateWeapon",
			"Buttons/Active Mode/ActivateWeapon", "Door/lift up", "Door/lift left", "Door/stand" })
			Tex("Texture/" + path);
		foreach (var path in new[] { "Enemy getting hit", "Laser Gun", "Button Click" }) Clip("Audio/" + path);
		Host.Build(Prefabs);
	}

	static void MainMenu()
	{
		var menu = Add<MainMenu>(new GameObject("MainMenu"));
		Style(menu.newagame, "New Game"); Style(menu.options, "Options"); Style(menu.quit, "Quit"); Style(menu.credits, "Credits");
		var figure = Add<JalMainMenu>(Thing("Jal", 0, 0, 0.1349249f, 0.2f, "Texture/Menu/Jal Walk"));
		figure.uvAnimationTileX = 7;
		figure.framesPerSecond = 10;
		Style(Add<Ads>(new GameObject("Ads")).btn, "Ad");
	}

	static void LevelMenu()
	{
		var menu = Add<LevelMenu>(new GameObject("LevelMenu"));
		Style(menu.backGUI, "Back"); Style(menu.customMenu, "Level"); Style(menu.starOn, "Star On"); Style(menu.starOff, "Star Off");
		Style(menu.customBlank, "Replay");
		menu.bgTex = Tex("Texture/BG'S/Level Select");
		menu.levelTex = Tex("Texture/BG'S/Level Select Title");
		menu.starBG = Tex("Texture/BG'S/Star Background");
		menu.texLock = Tex("Texture/BG'S/Lock");
		menu.texBackStory = Tex("Texture/BG'S/Back Story");
	}

	static void Options()
	{
		var options = Add<Options>(new GameObject("Options"));
		Style(options.back, "Back"); Style(options.reset, "Reset"); Style(options.customInstruction, "Instructions");
		Style(options.customAudioOn, "Sound On"); Style(options.customAudioOff, "Sound Off");
		options.customAudio = options.customAudioOn;
		Style(options.customOkGUI, "OK"); Style(options.customCancelGUI, "Cancel"); Style(options.customGroupGUI, "Dialog");
		Style(options.tk, "Close");
		options.texInstruction = Tex("Texture/BG'S/Instructions");
	}

	static void Weapons()
	{
		var shop = Add<Gadget>(new GameObject("Gadget"));
		Style(shop.customGUIGun1, "Power Gun"); Style(shop.customGUIGun2, "Double Gun"); Style(shop.customGUICoat, "Coat");
		Style(shop.customGUIScore, "Score"); Style(shop.customGUIPlay, "Play"); Style(shop.customGUIBack, "Back");
	}

	static void Prefabs()
	{
		var player = Thing("Player", 0, 0, 0.01f, 1, "Texture/Player/Normal");
		var box = Add<BoxCollider>(player);
		box.size = new Vector3(100, 2, 1);
		Add<Rigidbody>(player);
		Add<AudioSource>(player).playOnAwake = false;
		Child(player, Thing("smoke", 0, -1, 1, 1)).AddComponent<EllipsoidParticleEmitter>().emit = false;
		var move = Add<PlayerMove>(player);
		move.spriteTex = new[] { "Normal", "Walk", "Jump", "Walk With Gun", "Shoot", "Jump With Gun", "Sleep" }.Select(n => (Texture)Tex("Texture/Player/" + n)).ToArray();
		move.lTex = new[] { Tex("Texture/Buttons/Normal Mode/Left"), Tex("Texture/Buttons/Active Mode/Left") };
		move.rTex = new[] { Tex("Texture/Buttons/Normal Mode/Right"), Tex("Texture/Buttons/Active Mode/Right") };
		move.uTex = new[] { Tex("Texture/Buttons/Normal Mode/Jump"), Tex("Texture/Buttons/Active Mode/Jump") };
		move.audioManager = new[] { "Coin", "Enemy", "Footsteps", "Door Button", "Medicine", "Objective" }.Select(n => Clip("Audio/" + n)).ToArray();
		move.attackTex.name = "Activate Weapon";
		move.customWeaponTimer.name = "Weapon Timer";
		var health = Add<HealthMeter>(player);
		health.customHealthMeter.name = "Health"; health.customHealthCover.name = "Health Cover";
		health.guiScore.name = "Time"; health.guiTime.name = "Coins";
		playerPrefab = Host.Prefab(player);

		var bullet = Thing("Bullet", 0, 0, 0.6f, 0.3f, "Texture/Bullet", true);
		Add<Rigidbody>(bullet).useGravity = false;
		Add<Bullet>(bullet);
		Resources.registered["Prefabs/Bullet"] = Host.Prefab(bullet);
		var score = new GameObject("scoreText");
		Add<TextMesh>(score);
		Add<ScoreText>(score);
		Resources.registered["Prefabs/scoreText"] = Host.Prefab(score);
		var boom = Thing("Boom", 0, 0, 3, 3, "Texture/Boom");
		Add<DeathBoom>(boom);
		Resources.registered["Prefabs/Boom"] = Host.Prefab(boom);
		var zzz = Thing("Zzz", 0, 0, 0.5f, 0.5f, "Texture/Zzz");
		var rise = Add<Rigidbody>(zzz);
		rise.useGravity = false;
		rise.velocity = new Vector3(0, 1, 0);
		Resources.registered["Prefabs/Zzz"] = Host.Prefab(zzz);
		var spark = Thing("Sparkle Rising", 0, 0, 1, 1);
		Add<EllipsoidParticleEmitter>(spark);
		Resources.registered["Prefabs/Sparkle Rising"] = Host.Prefab(spark);
	}

	/// <summary>
	/// One layout for every level, laid out from the level's spawn point: the way right passes the
	/// tomatoes, the medicine and the enemy to the button, the objective and the door; the hazards
	/// lie to the left, past the moving stand, what kills at once furthest.
	/// </summary>
	static void Level()
	{
		var camera = new GameObject("Main Camera");
		camera.transform.position = new Vector3(0, 0, -10);
		var cam = Add<GameCamera>(camera);
		Add<AudioSource>(new GameObject("Directional light"));
		var manager = Add<GameManager>(new GameObject("GameManager"));
		manager.player = playerPrefab;
		manager.cam = cam;
		manager.Position();
		float sx = manager.x, sy = manager.y, ground = sy - 1;
		var pause = Add<PauseMenu>(new GameObject("PauseMenu"));
		Style(pause.customResume, "Resume"); Style(pause.customRetry, "Retry"); Style(pause.customMenu, "Menu"); Style(pause.customPause, "Pause");

		Thing("Ground", sx + 1, ground - 0.5f, 118, 1, "Texture/Ground", false);
		Child(new GameObject("DeadGroundGroup"), Thing("DeadGround", sx - 70, ground - 4, 20, 2, null, true)).AddComponent<PlayerFall>();

		var tomatoes = new GameObject("Tomato Group");
		foreach (var (name, x, value) in new[] { ("T1", 5, 10), ("T2", 7, 10), ("G1", 9, 50) })
			Add<Coins>(Child(tomatoes, Thing(name, sx + x, sy, 0.8f, 0.8f, "Texture/Tomato", true, "Coins"))).scoreIncrease = value;
		Add<HealthBoost>(Thing("Medicine", sx + 11, sy, 0.8f, 0.8f, "Texture/Medicine", true, "Medicine"));
		Hurts(Thing("Enemy", sx + 14, ground + 1, 1, 2, "Texture/Enemy", true, "EnemiesSmall"), 0.5f);
		var button = Add<DoorButton>(Thing("DoorOpenButton", sx + 24, ground + 0.2f, 1.5f, 0.4f, "Texture/Door/Button", true));
		button.ydistance = ground - 0.3f;
		Add<Objective>(Thing("Objective", sx + 27, sy, 1, 1, "Texture/Objective", true)).texObjective =
			Enumerable.Range(1, 20).Select(n => (Texture)Tex("Texture/Objective/" + n)).ToArray();
		Add<Door>(Thing("Door", sx + 31, ground + 5, 1, 10, "Texture/Door/Door", false));

		var hear = Add<HearAudio>(Thing("HearAudio", sx - 3, ground + 4, 1, 1));
		hear.farDistance = 8;
		Sound(hear.gameObject, "Audio/Waterfall").playOnAwake = true;
		var stand = Add<JumpStand>(Thing("JumpStand", sx - 8, ground - 0.25f, 4, 0.5f, "Texture/Door/lift left", false));
		stand.xDirection = true; stand.xPos = 0.1f; stand.direction = -1; stand.moveDistance = 6; stand.source = sx - 8;
		Add<JumpStand1>(Thing("JumpStand1", sx + 20, ground + 9, 4, 0.5f, "Texture/Blank", false));

		var trap = Add<Trap>(Thing("Trap", sx - 16, ground + 0.25f, 1, 0.5f, "Texture/Trap", true));
		trap.uvAnimationTileX = 3;
		var smoke = Add<Smoke>(Thing("Smoke", sx - 20, ground + 1.5f, 2, 3, null, true));
		smoke.smoke1 = Enumerable.Range(1, 3).Select(n => Child(smoke.gameObject, Thing("Smoke Emitter " + n, sx - 22 + n, ground + 0.5f, 1, 1))).ToArray();
		foreach (var e in smoke.smoke1) Add<EllipsoidParticleEmitter>(e);
		// The witch's first advance reaches 0.3 into a player standing at the spawn point.
		var witch = Add<StarWitch>(Thing("StarWitch", sx - 4.95f, ground + 1, 1.5f, 2, "Texture/StarWitch", true));
		witch.modVal = 10; witch.modCondition = 4; witch.movDirection = 0.02f; witch.uvAnimationTileX = 2;
		Sound(witch.gameObject, "Audio/StarWitch");
		var laser = Add<Laser>(Child(Sound(new GameObject("Laser Group"), "Audio/Laser").gameObject, Thing("Laser", sx - 32, ground + 3, 0.3f, 6, "Texture/Laser", true)));
		laser.delay = 1;
		Hurts(laser.gameObject, 0.5f);
		var pillar = Add<Pillar>(Child(Sound(new GameObject("Pillar Group"), "Audio/Pillar").gameObject, Thing("Pillar", sx - 38, ground + 5, 1.5f, 3, "Texture/Pillar", true)));
		pillar.source = ground + 5; pillar.destination = ground + 1.5f;
		Hurts(pillar.gameObject, 0.5f);
		var spike = Add<SpikeEnemy>(Thing("SpikeEnemy", sx - 44, ground + 4.5f, 1, 1, "Texture/Spike", true));
		spike.downwardSpeed = 0.1f; spike.upwardSpeed = 0.05f; spike.source = ground + 4.5f; spike.destination = ground + 0.5f; spike.uvAnimationTileX = 2;
		Sound(spike.gameObject, "Audio/Spike");
		Hurts(spike.gameObject, 0.5f);
		var fire = Add<FireBall>(Child(Sound(new GameObject("FireBall Group"), "Audio/FireBall").gameObject, Thing("FireBall", sx - 50, ground + 3.5f, 1, 1, "Texture/FireBall", true)));
		fire.modVal = 6; fire.modCondition = 2; fire.fireDirection = -0.3f; fire.fireBallPos = sx - 50;
		Add<Bomb>(Thing("Bomb", sx - 54, ground + 0.5f, 1, 1, "Texture/Bomb", true)).uvAnimationTileX = 2;

		var worm = Add<Worm>(Thing("Worm", sx + 4, ground + 6, 6.591502f, 1, "Texture/Worm"));
		worm.modVal = 8; worm.modCondition = 3; worm.movDirection = 0.02f; worm.uvAnimationTileX = 6; worm.framesPerSecond = 12;
		var fly = Add<DragonFly>(Thing("DragonFly", sx + 10, ground + 7, 3.179912f, 1, "Texture/DragonFly"));
		fly.modValue = 2; fly.modCondition = 1; fly.displacement = 3; fly.source = sx + 14; fly.destination = sx + 6; fly.uvAnimationTileX = 4; fly.framesPerSecond = 8;
		var drill = Add<Drill>(Thing("Drill", sx + 16, ground + 8, 1, 1, "Texture/Drill"));
		drill.radius = 1; drill.uvAnimationTileX = 4; drill.framesPerSecond = 8;
		Add<Bug>(Thing("Bug", sx + 18, ground + 7, 0.5f, 0.5f, "Texture/Bug"));
		var flame = Add<Fire>(Thing("Fire", sx + 2, ground + 0.5f, 1, 1, "Texture/Fire"));
		flame.uvAnimationTileX = 5; flame.framesPerSecond = 10;
	}
}
