// The host's scenes: what Unity's editor would hold for "MenuVelvalor" and "MainGameVelvalor",
// built from placeholders (no art, no sound) with the names and tags the scripts look up.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Register ties each name to its builder; the scripts and tests load scenes by these names.
/// </summary>
public static class Scenes
{
	public const string Menu = "MenuVelvalor";
	public const string Game = "MainGameVelvalor";

	public static void Register()
	{
		Engine.RegisterScene(Menu, BuildMenu);
		Engine.RegisterScene(Game, BuildGame);
	}

	static void BuildMenu()
	{
		UIManager ui = GameUI();
		GameObject manager = new GameObject("UIMenuManager");
		// Placeholders runs before Play so Music1Menu holds a source; the menu tests later check
		// that this source stops.
		UIMenuManager menu = Placeholders(manager.AddComponent<UIMenuManager>());
		menu.Music1Menu.Play();

		// These labels start blank; the high-score and shop tests read what the menu writes into
		// them.
		foreach (string name in new[] { "BestCarCrashText", "BestScoreText", "BestDistanceText", "OverAllScoreText", "ShopText", "ShopText2" })
			Label(name, "");
		Label("GameLoadText", "Loading...");
		Label("OptionDifficultyText", "Difficulty: Easy");
		Label("OptionControlsText", "Controls: Touch");

		// Listeners run in the order given, so the menu's GameLoadOn runs before UIManager's Play.
		Button("PlayButton", menu.GameLoadOn, ui.Play);
		Button("MyGarageButton", menu.MyGarage);
		Button("OptionsButton", menu.OptionsOn);
		Button("HighScoreButton", menu.HighscoreOn);
		Button("BackMenuButton", menu.BacktoMenu, menu.OptionsOff);
		Button("ExitButton", ui.Exit);
		Button("ChangeDiffButton", menu.ChangeDifficulty, ui.DifficultyChange);
		Button("ChangeControlsButton", menu.ChangeControls, ui.OptionChange);
		// A button with no handler still shows in the button list and can be clicked by name.
		Button("PleaseWaitButton");
		Button("CarsNiceButton");
		Button("SelectLamboButton", menu.SelectLambo);
		Button("SelectDeloreon", menu.SelectDeloreon);
		Button("BuyDeloreon", menu.BuyDeloreon);
		Button("SelectBatmobile", menu.SelectBatmobile);
		Button("BuyBatmobile", menu.BuyBatmobile);
		Button("SelectBlackMamba", menu.SelectBlackMamba);
		Button("BuyBlackMamba", menu.BuyBlackMamba);
		Button("SelectKITT", menu.Select1KITT);
		Button("BuyKITT", menu.Buy1KITT);
		Button("SelectFormula1", menu.Select1Formula1);
		Button("BuyFormula1", menu.Buy1Formula1);
		Button("SelectCabrio", menu.Select1Cabrio);
		Button("BuyCabrio", menu.Buy1Cabrio);
		Button("SelectLondonTaxi", menu.Select1LondonTaxi);
		Button("BuyLondonTaxi", menu.Buy1LondonTaxi);
		// Tagged because the scripts find it by tag; the Animator records the trigger that the
		// menu test reads back.
		GameObject frodo = Button("AnimFrodo", menu.EasterEgg).gameObject;
		frodo.tag = "AnimFrodo";
		frodo.AddComponent<Animator>();

		GameObject furcat = new GameObject("Furcat");
		furcat.AddComponent<SpriteRenderer>();
		// MenuTests relies on these hide times: Furcat is gone by 6.5 s, and Velvalor is still
		// there then and gone by 8.5 s.
		furcat.AddComponent<FurcatIntro>().FurcatHide = 6f;
		GameObject velvalor = new GameObject("Velvalor");
		velvalor.AddComponent<SpriteRenderer>();
		velvalor.AddComponent<VelvalorChar>().VelvalorHide = 8f;
		GameObject image = new GameObject("FadeImage");
		image.AddComponent<RawImage>();
		image.AddComponent<FadeInOutImage>();
		GameObject sprite = new GameObject("FadeSprite");
		sprite.AddComponent<SpriteRenderer>();
		sprite.AddComponent<FadeSprite>();
	}

	/// <summary>UIManager with the objects its Start finds; both scenes have one.</summary>
	static UIManager GameUI()
	{
		// Both scenes call this, so the score, HP, replay and menu objects exist wherever
		// UIManager runs.
		UIManager ui = new GameObject("UIManager").AddComponent<UIManager>();
		Label("ScoreText", "Score: 0");
		Label("DistanceText", "Distance: 0");
		Label("HPText", "HP: 100%");
		Button("ReplayButton", ui.Restart);
		Button("MenuButton", ui.Menu);
		return ui;
	}

	static void BuildGame()
	{
		GameObject sounds = new GameObject("SoundManager");
		// Each empty AudioSource field gets its own source, so the tests can check each clip on
		// its own field.
		Placeholders(sounds.AddComponent<SoundManager>());

		UIManager ui = GameUI();
		Button("PauseGameButton", ui.Pause);

		foreach (string name in new[] { "BonusText", "BonusText2", "BonusText3", "BonusText4" })
			Label(name, "");
		Label("TurboText", "Turbo!");
		Label("ShieldText", "Shield!");
		Label("NuclearText", "Nuclear!");
		Label("DoubleScoreText", "Double score!");
		Label("SnowText", "Snow: slower steering");
		Label("FogText", "Fog!");
		Label("RefillText", "Low fuel: refuel!");
		Label("InstructionText", "Touch left or right to steer");
		Label("FuelText", "Fuel: 100%");
		// Each sprite is tagged with its own name, so a lookup by tag finds exactly one of them.
		foreach (string name in new[] { "TurboSprite", "ShieldSprite", "NuclearSprite", "DoubleScoreSprite", "Fog", "Snow", "Rain" })
			new GameObject(name) { tag = name }.AddComponent<SpriteRenderer>();

		GameObject road = new GameObject("Road");
		road.AddComponent<Renderer>();
		TrackMove track = road.AddComponent<TrackMove>();
		// Every slot is filled whatever the array's length, and each name carries its index; this
		// is how "show" and the tests tell the road bands apart.
		for (int i = 0; i < track.myTextures.Length; i++)
			track.myTextures[i] = new Texture { name = "Road" + i };
		new GameObject("DirectLight") { tag = "DirectLight" }.AddComponent<Light>();

		// Height 0, so the explosion gets no collider.
		GameObject explosion = Prefab("Explosion", null, 0f);
		explosion.AddComponent<DeleteExplosion>();
		GameObject[] explosions = { explosion };

		GameObject car = new GameObject("PlayerCar") { tag = "Player" };
		// At y -3 the 0.8 x 1.4 collider spans y -3.7 to -2.3, and the beams are placed from that.
		car.transform.position = new Vector3(0f, -3f, 0f);
		car.AddComponent<Rigidbody2D>();
		car.AddComponent<Animator>();
		car.AddComponent<Collider2D>().size = new Vector2(0.8f, 1.4f);
		CarController controller = Placeholders(car.AddComponent<CarController>());
		controller.carSpeed = 5f;
		controller.explosions = explosions;
		controller.RailGunONOFF = Beam(car, "RailGunONOFF", new Vector2(0.6f, 6f));
		controller.SonarONOFF = Beam(car, "SonarONOFF", new Vector2(3f, 2.5f));
		Child(car, new GameObject("HeadLights") { tag = "LightsCar" }).AddComponent<SpriteRenderer>();
		BulletSpawner gun = Placeholders(car.AddComponent<BulletSpawner>());
		// The slots follow the order of shots; keep the two in step when adding a shot.
		gun.bullets = new GameObject[5];
		string[] shots = { "LaserRight", "Rocket", "LaserLeft", "LaserCenter", "Plasma" };
		for (int i = 0; i < shots.Length; i++)
		{
			gun.bullets[i] = Prefab(shots[i], "Bullets", 0.4f);
			Placeholders(gun.bullets[i].AddComponent<BulletMover>()).explosions = explosions;
		}
		// Set after the car is placed, so it copies the car's start position.
		new GameObject("PlayerExplosion") { tag = "PlayerExplode" }.transform.position = car.transform.position;

		Button("RefuelButton", controller.RefuelCar);
		// Every fire button calls the same ShootBullet, so the car's weaponSelected decides what
		// fires, not which button is pressed.
		foreach (string name in new[] { "FireLaserButton", "FireRocketsButton", "FirePlasmaButton", "FireRailgunButton", "FireSonarButton" })
			Button(name, gun.ShootBullet);
		Button("PauseButton", controller.Mp3PlayerLol);
		Button("LightsButton", controller.LightsOn);

		GameObject rocket = Prefab("EnemyRocket", "Bullets2", 0.4f);
		Placeholders(rocket.AddComponent<BulletMover2>()).explosions = explosions;

		CarSpawner traffic = Spawner("CarSpawner", 0f, 7f, 180f).AddComponent<CarSpawner>();
		string[] tags = { "Enemy Car", "Enemy Car", "Enemy Car", "Enemy Car", "Enemy Car", "CarHitBonus", "CarHitSpecial", "CarHitSupercar", "CarHitTank" };
		// One slot more than there are tags, for the shooter: 10 kinds in all.
		GameObject[] kinds = new GameObject[tags.Length + 1];
		for (int i = 0; i < tags.Length; i++)
			kinds[i] = Driver(tags[i].Replace(" ", "") + i, tags[i], 1.6f, explosions);
		kinds[tags.Length] = Driver("EnemyShooter", "Enemy Car", 1.6f, explosions);
		kinds[tags.Length].GetComponent<EnemyCarMove>().canShoot = true;
		kinds[tags.Length].GetComponent<EnemyCarMove>().bullet = rocket;
		// The 118 slots cycle through the 10 kinds (i % 10). Kinds 0 to 7 fill 12 slots each and
		// the tank and the shooter fill 11 each, so plain cars take 60 of the 118.
		traffic.cars = new GameObject[118];
		for (int i = 0; i < traffic.cars.Length; i++)
			traffic.cars[i] = kinds[i % kinds.Length];

		ObstacleSpawner obstacles = Spawner("ObstacleSpawner", 0f, 7f, 180f).AddComponent<ObstacleSpawner>();
		// Oil and animal are listed twice, so each takes 2 of the 10 entries.
		string[] obstacleTags = { "ObstacleOil", "ObstacleAnimal", "TurboBarrel", "ShieldBarrel", "Repair", "RandomWeapon", "DoubleExpBarr", "NuclearBarrel", "ObstacleOil", "ObstacleAnimal" };
		obstacles.obstacles = new GameObject[obstacleTags.Length];
		for (int i = 0; i < obstacleTags.Length; i++)
			obstacles.obstacles[i] = Driver(obstacleTags[i], obstacleTags[i], 0.6f, explosions);

		VisualAddsScript roadside = Spawner("VisualAddsSpawner", 3.4f, 0f, -90f).AddComponent<VisualAddsScript>();
		roadside.VisualAdds = new GameObject[19];
		for (int i = 0; i < roadside.VisualAdds.Length; i++)
		{
			roadside.VisualAdds[i] = Prefab("Decoration" + i, null, 0f);
			roadside.VisualAdds[i].AddComponent<VisualAddsMove>();
		}

		// Placed at y -7, below the car, with a 12-wide collider.
		GameObject bottom = new GameObject("EnemyDestroyer");
		bottom.transform.position = new Vector3(0f, -7f, 0f);
		bottom.AddComponent<Collider2D>().size = new Vector2(12f, 1f);
		bottom.AddComponent<EnemyDestroyer>();
	}

	static Text Label(string name, string text)
	{
		Text label = new GameObject(name).AddComponent<Text>();
		label.text = text;
		return label;
	}

	static Button Button(string name, params UnityAction[] handlers)
	{
		Button button = new GameObject(name).AddComponent<Button>();
		foreach (UnityAction handler in handlers)
			button.onClick.AddListener(handler);
		return button;
	}

	static GameObject Child(GameObject parent, GameObject child)
	{
		child.transform.position = parent.transform.position;
		child.transform.SetParent(parent.transform);
		return child;
	}

	/// <summary>The railgun or sonar: a trigger in front of the car that moves with it.</summary>
	static GameObject Beam(GameObject car, string name, Vector2 size)
	{
		GameObject beam = Child(car, new GameObject(name) { tag = "RailgunSonar" });
		// The offset is 0.7 (half the car's 1.4) plus half the beam plus 0.1, which leaves a 0.1
		// gap above the car's top. Railgun: 0.7 + 3 + 0.1 = 3.8, so with the car at y -3 the beam
		// spans -2.2 to 3.8.
		beam.transform.position += new Vector3(0f, 0.7f + size.y / 2f + 0.1f, 0f);
		Collider2D field = beam.AddComponent<Collider2D>();
		field.size = size;
		field.isTrigger = true;
		return beam;
	}

	static GameObject Spawner(string name, float x, float y, float turn)
	{
		GameObject spawner = new GameObject(name);
		spawner.transform.position = new Vector3(x, y, 0f);
		spawner.transform.rotation = Quaternion.Euler(0f, 0f, turn);
		return spawner;
	}

	/// <summary>A prefab with a sprite and, when it has a height, a collider.</summary>
	static GameObject Prefab(string name, string tag, float height)
	{
		GameObject prefab = Engine.Prefab(name);
		if (tag != null)
			prefab.tag = tag;
		prefab.AddComponent<SpriteRenderer>();
		if (height > 0f)
			prefab.AddComponent<Collider2D>().size = new Vector2(Math.Min(height, 0.8f), height);
		return prefab;
	}

	/// <summary>Traffic or an obstacle: drives toward the player and explodes on the railgun or sonar.</summary>
	static GameObject Driver(string name, string tag, float height, GameObject[] explosions)
	{
		GameObject prefab = Prefab(name, tag, height);
		EnemyCarMove move = Placeholders(prefab.AddComponent<EnemyCarMove>());
		move.dayLight = Color.white;
		move.nightLight = new Color(0.3f, 0.3f, 0.45f);
		move.explosions1 = explosions;
		return prefab;
	}

	/// <summary>Fills every empty AudioClip field with a placeholder clip and every empty AudioSource field with a source on the script's object.</summary>
	static T Placeholders<T>(T script) where T : MonoBehaviour
	{
		foreach (FieldInfo field in typeof(T).GetFields())
		{
			// Only null fields are filled, so anything set before the call is kept.
			if (field.GetValue(script) != null)
				continue;
			if (field.FieldType == typeof(AudioClip))
				field.SetValue(script, new AudioClip { name = field.Name });
			else if (field.FieldType == typeof(AudioSource))
				field.SetValue(script, script.gameObject.AddComponent<AudioSource>());
		}
		return script;
	}
}
