// The example host's builders: each makes in code the objects that a level's scripts look up and need.
// Textures are blank placeholders named after the fields they fill.
using UnityEngine;

public static class Levels
{
	public static void Register()
	{
		Engine.levels[0] = Menu;
		Engine.levels[1] = Themes;
		Engine.levels[2] = Run;
		Engine.levels[3] = GameOver;
	}

	/// <summary>Level 0: the menu buttons, the settings and developer panels, and StartGame.</summary>
	static void Menu()
	{
		MainCamera();
		Make("myMusic", null, 0, 0, 0).AddComponent<AudioSource>();
		Button("start", 0, 2, -1.5f, 4, 1.5f);
		Button("setting", 0, 0, -1.5f, 4, 1.5f);
		Button("developer", 0, -2, -1.5f, 4, 1.5f);
		var settingBox = Make("SettingBox", null, 0, 9, -2);
		settingBox.AddComponent<Renderer>();
		Button("check_music", 1.5f, 1, -0.5f, 1, 1, settingBox.transform);
		Button("check_sound", 1.5f, -0.5f, -0.5f, 1, 1, settingBox.transform);
		Button("cancel", 0, -2.5f, -0.5f, 3, 1, settingBox.transform);
		var developerBox = Make("DeveloperBox", null, -14, 0, -2);
		developerBox.AddComponent<Renderer>();
		Button("cancel", 0, -2.5f, -0.5f, 3, 1, developerBox.transform);
		var menu = Textured(Make("Menu", null, 0, 0, 0).AddComponent<StartGame>());
		menu.Setting_Box = settingBox.transform;
		menu.Developer_Box = developerBox.transform;
	}

	/// <summary>Level 1: six slides, next and prev in front of them, and ChooseTheme.</summary>
	static void Themes()
	{
		MainCamera().AddComponent<AudioSource>();
		var slides = new GameObject[6];
		for (int i = 0; i < 6; i++) slides[i] = Button("Theme" + (i + 1), 0, 0, 0, 8, 5);
		Button("next", 7, -3.5f, -1, 2, 1);
		Button("prev", -7, -3.5f, -1, 2, 1);
		Textured(Make("Themes", null, 0, 0, 0).AddComponent<ChooseTheme>()).Slides = slides;
	}

	/// <summary>
	/// Level 2: the camera with the run's scripts and, going with it, the buttons, the ground and the
	/// spawners; the backgrounds, the 27 walls, the robot, the pickup sounds and the prefabs.
	/// </summary>
	static void Run()
	{
		var camera = MainCamera();
		camera.AddComponent<AudioSource>();
		var runner = Textured(camera.AddComponent<CameraRunnerScript>());
		camera.AddComponent<HUDScript>();
		var view = camera.transform;
		var scroll = Make("Backgrounds", null, 0, 0, 0).AddComponent<BGScroll>();
		scroll.bgScroll1 = runner.bg1 = Make("Background1", null, 0, 0, 5);
		scroll.bgScroll2 = runner.bg2 = Make("Background2", null, 22, 0, 5);
		scroll.ceiling1 = Make("Ceiling", null, 0, 5, 0);
		scroll.cameraX = view;
		scroll.scrollSpeed = 2;
		foreach (var background in new[] { runner.bg1, runner.bg2, scroll.ceiling1 }) background.AddComponent<Renderer>();
		foreach (var theme in new[] { "f", "d", "s" })
			for (int i = 1; i <= 9; i++) Make($"wall{i}_{theme}", $"wall{i}_{theme}", i * 4 - 20, -3.5f, 1).AddComponent<Renderer>();

		Button("taptostart", 0, 0, 9, 8, 3, view);
		Button("pause", 7.5f, 4, 11, 1, 1, view);
		Button("play", 7.5f, 4, 12, 1, 1, view);
		var ground = Make("Ground", null, 0, -3, 10, view);
		ground.layer = 8;
		ground.AddComponent<Collider2D>().size = new Vector2(100, 1);
		GameObject snow = Obstacle("Rock_Snow"), desert = Obstacle("Rock_Desert"), forest = Obstacle("Rock_Forest");
		var lanes = new GameObject[3];
		for (int i = 0; i < 3; i++) lanes[i] = Make("ObstacleSpawner" + (i + 1), null, 30 + 4 * i, -2, 10, view);
		foreach (var lane in lanes)
		{
			var spawn = lane.AddComponent<SpawnScript>();
			spawn.ground_spawn = lanes;
			spawn.obj = new[] { snow };
			spawn.obj_desert = new[] { desert };
			spawn.obj_forest = new[] { forest };
		}
		GameObject bonus = Pickup("Powerup"), penalty = Pickup("Powerdown"), coin = Pickup("Coin");
		bonus.AddComponent<PowerupScript>().coinEffect = Engine.Prefab("PlusEffect").transform;
		penalty.AddComponent<PowerdownScript>().coinEffect2 = Engine.Prefab("MinusEffect").transform;
		coin.AddComponent<CoinParticleEffect>().coinEffect = Engine.Prefab("CoinEffect").transform;
		Make("PowerSpawner", null, 26, -1.5f, 10, view).AddComponent<SpawnPower>().obj_power = new[] { bonus, penalty, coin };

		var robot = Make("Character", "Player", 0, -1.5f, 0);
		robot.AddComponent<Collider2D>().size = new Vector2(1, 2);
		robot.AddComponent<Rigidbody2D>();
		robot.AddComponent<Animator>();
		var controller = robot.AddComponent<RobotControllerScript>();
		controller.grounCheck = Make("GroundCheck", null, 0, -1, 0, robot.transform).transform;
		controller.whatIsGround = new LayerMask { value = 1 << ground.layer };
		runner.player = robot.transform;
		Make("CoinPlusSound", "coinplus", 0, 0, 0).AddComponent<AudioSource>();
		Make("CoinMinusSound", null, 0, 0, 0).AddComponent<AudioSource>();
	}

	/// <summary>Level 3: the score texts, retry and exit, and GameOverScript.</summary>
	static void GameOver()
	{
		MainCamera().AddComponent<AudioSource>();
		Make("myMusic", null, 0, 0, 0).AddComponent<AudioSource>();
		var gameOver = Textured(Make("GameOver", null, 0, 0, 0).AddComponent<GameOverScript>());
		gameOver.Score = Make("Score", null, 0, 1, 0).AddComponent<GUIText>();
		gameOver.highScore = Make("HighScore", null, 0, 0, 0).AddComponent<GUIText>();
		Button("retry", -3, -2, -1, 3, 1);
		Button("exit", 3, -2, -1, 3, 1);
	}

	/// <summary>A prefab that ends the run when the robot touches it: a trigger with the crash sound.</summary>
	static GameObject Obstacle(string name)
	{
		var obstacle = Trigger(name);
		obstacle.AddComponent<DestroyerScript>();
		obstacle.AddComponent<AudioSource>();
		return obstacle;
	}

	/// <summary>A pickup prefab: a trigger with a kinematic body, so that an obstacle removes it.</summary>
	static GameObject Pickup(string name)
	{
		var pickup = Trigger(name);
		pickup.AddComponent<Rigidbody2D>().isKinematic = true;
		return pickup;
	}

	static GameObject Trigger(string name)
	{
		var prefab = Engine.Prefab(name);
		prefab.AddComponent<Collider2D>().isTrigger = true;
		prefab.AddComponent<Renderer>();
		return prefab;
	}

	static GameObject MainCamera()
	{
		var camera = Make("Main Camera", "MainCamera", 0, 0, -10);
		camera.AddComponent<Camera>();
		return camera;
	}

	/// <summary>A new object at x, y, z, counted from its parent's position when it has one.</summary>
	static GameObject Make(string name, string tag, float x, float y, float z, Transform parent = null)
	{
		var made = new GameObject(name) { tag = tag ?? "Untagged" };
		var at = new Vector3(x, y, z);
		made.transform.position = parent == null ? at : parent.position + at;
		made.transform.parent = parent;
		return made;
	}

	/// <summary>A clickable object named and tagged TAG: a Collider of the given size and a Renderer.</summary>
	static GameObject Button(string tag, float x, float y, float z, float width, float height, Transform parent = null)
	{
		var button = Make(tag, tag, x, y, z, parent);
		button.AddComponent<Collider>().size = new Vector2(width, height);
		button.AddComponent<Renderer>();
		return button;
	}

	/// <summary>Fills each Texture2D field of the script with a blank placeholder named after the field.</summary>
	static T Textured<T>(T script)
	{
		foreach (var field in typeof(T).GetFields())
			if (field.FieldType == typeof(Texture2D)) field.SetValue(script, new Texture2D { name = field.Name });
		return script;
	}
}
