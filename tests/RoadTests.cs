/*
 * Tests the run on the road: weapons and their cooldowns, shots and what they destroy, traffic
 * waves and speeds by distance, enemy rockets, obstacles, road bands, lights, music, and the sound
 * manager that outlives scene loads. Most tests start from Play.Road, with the intro over and both
 * spawners off. They place a prefab near the car with Play.Place and run short waits, so a frame
 * or two of movement and collision decides the outcome. Results are read from CarController,
 * UIManager, PlayerPrefs, object presence by name, and the shell's show text.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class RoadTests
{
	/// <summary>
	/// Index weaponSelected - 1 gives the button for a weapon, as the cooldown test's last check
	/// uses.
	/// </summary>
	static readonly string[] FireButtons = { "FireLaserButton", "FireRocketsButton", "FirePlasmaButton", "FireSonarButton", "FireRailgunButton" };

	/// <summary>
	/// Counts live objects carrying a BulletMover, that is, the shots in flight.
	/// </summary>
	static int Shots => Engine.Objects.Count(o => o.GetComponent<BulletMover>() != null);

	/// <summary>
	/// Weapons 1 to 3 fire 3, 2 and 4 shots from one press. Every fire button hides until the
	/// default car's cooldown ends, between 5.9 and 6.1 s after the shot. Then only the selected
	/// weapon's button returns.
	/// </summary>
	[Theory]
	[InlineData(1, 3)]
	[InlineData(2, 2)]
	[InlineData(3, 4)]
	public void FiringShootsTheSelectedWeaponThenCoolsDown(int weapon, int shots)
	{
		Play play = Play.Road();
		Play.Car.weaponSelected = weapon;
		// The laser button fires whatever weapon is selected, not only the laser.
		play.Click("FireLaserButton");
		play.Wait(0.1f);
		Assert.Equal(shots, Shots);
		Assert.DoesNotContain(FireButtons, Play.Shown);
		Assert.Equal("No button FireLaserButton is shown.\n", play.Click("FireLaserButton"));
		play.Wait(5.8f);
		Assert.DoesNotContain(FireButtons, Play.Shown);
		play.Wait(0.2f);
		Assert.Equal(new[] { FireButtons[weapon - 1] }, FireButtons.Where(Play.Shown));
	}

	/// <summary>
	/// Beams create no BulletMover objects. The sonar lasts 2.5 s and the railgun 3 s, checked 0.1
	/// s either side of the end.
	/// </summary>
	[Theory]
	[InlineData(4, "SonarONOFF", 2.5f)]
	[InlineData(5, "RailGunONOFF", 3f)]
	public void SonarAndRailgunSwitchOnForTheirTime(int weapon, string beam, float lasts)
	{
		Play play = Play.Road(("SelectedCars", 5));
		Play.Car.weaponSelected = weapon;
		play.Click("FireLaserButton");
		play.Wait(lasts - 0.1f);
		Assert.True(Play.Shown(beam));
		Assert.Equal(0, Shots);
		play.Wait(0.2f);
		Assert.False(Play.Shown(beam));

		// Car 5 cools down in 1.5 s, so it fires again while a beam is on; the later beam lasts its whole time.
		play.Click(FireButtons[weapon - 1]);
		play.Wait(1.6f);
		play.Click(FireButtons[weapon - 1]);
		// By this point the first of the two later beams is past its time (1.6 + lasts - 0.1 s
		// since its press), so a beam still showing proves the second press's timer governs.
		play.Wait(lasts - 0.1f);
		Assert.True(Play.Shown(beam));
	}

	/// <summary>
	/// Car 3 cools down in 2.5 s and car 5 in 1.5 s, each checked 0.1 s either side.
	/// </summary>
	[Theory]
	[InlineData(3, 2.5f)]
	[InlineData(5, 1.5f)]
	public void FasterCarsCoolDownSooner(int car, float cooldown)
	{
		Play play = Play.Road(("SelectedCars", car));
		play.Click("FireLaserButton");
		play.Wait(cooldown - 0.1f);
		Assert.False(Play.Shown("FireLaserButton"));
		play.Wait(0.2f);
		Assert.True(Play.Shown("FireLaserButton"));
	}

	[Fact]
	public void NoFireButtonsAfterDeath()
	{
		Play play = Play.Road();
		play.Click("FireLaserButton");
		// The tank ends the run. 6.5 s is past the default 6 s cooldown, so the laser button that
		// would have returned stays hidden after death.
		Play.Place("CarHitTank");
		play.Wait(6.5f);
		Assert.DoesNotContain(FireButtons, Play.Shown);
	}

	[Fact]
	public void AShotFliesUpAndExpires()
	{
		Play play = Play.Road();
		play.Click("FireLaserButton");
		GameObject shot = Play.Named("LaserCenter").Single();
		float y = shot.transform.position.y;
		play.Wait(1f);
		// The laser shot climbs 8 units in 1 s, checked to one decimal, and is gone 2.3 s after
		// firing.
		Assert.Equal(y + 8f, shot.transform.position.y, 1);
		play.Wait(1.3f);
		Assert.True(Play.Gone(shot));
	}

	/// <summary>
	/// Shot bonus cars give 150, 300 and 240, unlike the 50, 150 and 75 for driving into them. The
	/// target sits 3 units above and 0.65 right of the car, clear of the car itself, where the test
	/// expects the shot to reach it within 0.3 s.
	/// </summary>
	[Theory]
	[InlineData("CarHitBonus", 150, "BonusText", "SMASH +150 POINTS!")]
	[InlineData("CarHitSupercar", 300, "BonusText3", "BLAST'EM +300 SCORE!")]
	[InlineData("CarHitSpecial", 240, "BonusText2", "BANG! +240 POINTS!")]
	public void ShotsDestroyBonusCarsForPoints(string tag, int points, string text, string says)
	{
		Play play = Play.Road();
		GameObject target = Play.Place(tag, 3f, 0.65f);
		int score = Play.UI.score;
		play.Click("FireLaserButton");
		play.Wait(0.3f);
		Assert.True(Play.Gone(target));
		Assert.Equal(score + points, Play.UI.score);
		Assert.Equal(says, Play.Text(text));
		Assert.NotEmpty(Play.Named("Explosion"));
	}

	[Theory]
	[InlineData("CarHitTank")]
	[InlineData("NuclearBarrel")]
	[InlineData("Bullets2")]
	public void ShotsDestroyTanksPickupsAndRockets(string tag)
	{
		Play play = Play.Road();
		GameObject target = Play.Place(tag, 3f, 0.65f);
		play.Click("FireLaserButton");
		play.Wait(0.3f);
		Assert.True(Play.Gone(target));
		// Health stays at the default car's 100, so the shot, not the car, removed the target.
		Assert.Equal(100, Play.Car.playerHealth);
	}

	[Fact]
	public void ShootingAnAnimalCosts5000()
	{
		Play play = Play.Road();
		Play.UI.score = 6000;
		Play.Place("ObstacleAnimal", 3f, 0.65f);
		play.Click("FireLaserButton");
		play.Wait(0.3f);
		// 6000 - 5000 = 1000, with the same message as running the animal over.
		Assert.Equal(1000, Play.UI.score);
		Assert.Equal("Don't kill animals! \n-5000 Score!", Play.Text("BonusText4"));
	}

	/// <summary>Counts the frames in which new traffic appears.</summary>
	static int Waves(Play play, float seconds)
	{
		// Objects already present count as seen, so only traffic created during the window counts.
		HashSet<GameObject> seen = new HashSet<GameObject>(Engine.Objects);
		int waves = 0;
		// Steps one frame at a time; a frame that adds several cars still counts as one wave.
		for (int frame = 0; frame < seconds / Shell.FrameLength; frame++)
		{
			play.Wait(Shell.FrameLength);
			if (Engine.Objects.Count(o => seen.Add(o) && o.GetComponent<EnemyCarMove>() != null) > 0)
				waves++;
		}
		return waves;
	}

	[Fact]
	public void TrafficStartsAfterItsIntroAndComesFasterWithDistance()
	{
		Play play = Play.Drive();
		// Only the car spawner is turned on; the obstacle spawner stays off.
		Play.Find<CarSpawner>().gameObject.SetActive(true);
		// No traffic in the first 3.9 s, then 3 waves in the next 2.1 s at distance 0. At distance
		// 1000 there are 4 waves in 2.3 s.
		Assert.Equal(0, Waves(play, 3.9f));
		Assert.Equal(3, Waves(play, 2.1f));
		Assert.Contains(" <Enemy Car> at ", play.Run("show"));

		Play.UI.distance = 1000;
		Assert.Equal(4, Waves(play, 2.3f));
		Play.UI.distance = 2200;
		// This 0.7 s of frames is discarded before the measured 2 s at distance 2200, which
		// expects 6 or 7 waves.
		Waves(play, 0.7f);
		Assert.InRange(Waves(play, 2f), 6, 7);
	}

	/// <summary>
	/// At distances 0, 1000, 1300 and 2400 traffic speed is 5, 6, 7 and 11. Over 0.5 s the car
	/// moves down speed times 0.5, for example 11 × 0.5 = 5.5 units, checked to whole units.
	/// </summary>
	[Theory]
	[InlineData(0, 5f)]
	[InlineData(1000, 6f)]
	[InlineData(1300, 7f)]
	[InlineData(2400, 11f)]
	public void TrafficDrivesFasterAsDistanceGrows(int distance, float speed)
	{
		Play play = Play.Road();
		Play.UI.distance = distance;
		GameObject car = Play.Place("Enemy Car", 5f);
		float y = car.transform.position.y;
		play.Wait(0.5f);
		Assert.Equal(speed, car.GetComponent<EnemyCarMove>().speed);
		Assert.Equal(y - speed * 0.5f, car.transform.position.y, 0);
	}

	[Fact]
	public void TrafficTakesTheNightTintOnlyWithTheLightsOff()
	{
		Play play = Play.Road();
		// At distance 250, where the band test expects night, traffic takes nightLight until the
		// lights button is pressed, then dayLight.
		Play.UI.distance = 250;
		EnemyCarMove car = Play.Place("Enemy Car", 6f).GetComponent<EnemyCarMove>();
		play.Wait(0.1f);
		Assert.Equal(car.nightLight, car.renderer2.color);
		play.Click("LightsButton");
		play.Wait(0.1f);
		Assert.Equal(car.dayLight, car.renderer2.color);
	}

	[Fact]
	public void ShooterCarsFireARocketEvery2Seconds()
	{
		Play play = Play.Road();
		// Placed 6 above and 3 right, clear of the car. The first rocket appears below the shooter
		// within 1.1 s. None remains at 2.9 s, and the next is out by 3.1 s.
		EnemyCarMove shooter = Play.Place(Play.Shooter, 6f, 3f).GetComponent<EnemyCarMove>();
		shooter.isCrazyCarLeft = shooter.isCrazyCarRight = true;
		play.Wait(1.1f);
		GameObject first = Play.Named("EnemyRocket").Single();
		Assert.True(first.transform.position.y < shooter.transform.position.y);
		play.Wait(1.8f);
		Assert.Empty(Play.Named("EnemyRocket"));
		play.Wait(0.2f);
		Assert.Single(Play.Named("EnemyRocket"));
	}

	[Fact]
	public void TrafficTouchingTheSonarExplodes()
	{
		Play play = Play.Road();
		Play.Car.weaponSelected = 4;
		play.Click("FireLaserButton");
		// 2.2 units above is beyond the car's reach but inside the sonar the press switched on,
		// and health stays 100.
		GameObject car = Play.Place("Enemy Car", 2.2f);
		play.Wait(0.1f);
		Assert.True(Play.Gone(car));
		Assert.NotEmpty(Play.Named("Explosion"));
		Assert.Equal(100, Play.Car.playerHealth);
	}

	/// <summary>
	/// Damage from 100 health is 12 on easy and 24 on hard, and none with the shield. The hit
	/// leaves the rocket's material colour away from white, with one channel at 0.
	/// </summary>
	[Theory]
	[InlineData(0, false, 88)]
	[InlineData(1, false, 76)]
	[InlineData(0, true, 100)]
	public void EnemyRocketsHitUnlessShielded(int hard, bool shield, int health)
	{
		Play play = Play.Road(("difficultySave", hard));
		Play.Car.shieldIsOn = shield;
		GameObject rocket = Play.Place("Bullets2", 1.5f);
		play.Wait(0.1f);
		Assert.True(Play.Gone(rocket));
		Assert.Equal(health, Play.Car.playerHealth);
		Color colour = rocket.GetComponent<Renderer>().material.color;
		Assert.NotEqual(Color.white, colour);
		Assert.Equal(0f, new[] { colour.r, colour.g, colour.b }.Min(), 3);
	}

	[Fact]
	public void EnemyRocketsDestroyPickups()
	{
		Play play = Play.Road();
		GameObject barrel = Play.Place("TurboBarrel", 3f);
		// The rocket starts 1.5 above the barrel and removes it before the car reaches it, so
		// turbo never turns on.
		Play.Place("Bullets2", 4.5f);
		play.Wait(0.2f);
		Assert.True(Play.Gone(barrel));
		Assert.False(Play.Car.turboIsOn);
	}

	/// <summary>
	/// One Decoration exists from the start and moves. The spawner adds a second by 2 s, and the
	/// first is gone by 3 s. No EnemyCarMove object exists up to 11.8 s after enabling, and exactly
	/// one by 12.1 s.
	/// </summary>
	[Fact]
	public void ObstaclesEvery12SecondsAndDecorationsEvery2()
	{
		Play play = Play.Road();
		GameObject decoration = Play.Named("Decoration").Single();
		Vector3 was = decoration.transform.position;
		Play.Find<ObstacleSpawner>().gameObject.SetActive(true);
		play.Wait(2f);
		Assert.NotEqual(was.y, decoration.transform.position.y);
		Assert.Equal(2, Play.Named("Decoration").Length);
		Assert.Contains("  Decoration", play.Run("show"));
		play.Wait(1f);
		Assert.True(Play.Gone(decoration));
		play.Wait(8.8f);
		Assert.DoesNotContain(Engine.Objects, o => o.GetComponent<EnemyCarMove>() != null);
		play.Wait(0.3f);
		Assert.Single(Engine.Objects, o => o.GetComponent<EnemyCarMove>() != null);
	}

	/// <summary>
	/// Each step sets a distance and runs 0.1 s so the road updates. Distance 0 gives Road0 with
	/// rain and its music, 150 gives Road2 without rain, and 250 gives light 0.2 and night. 750
	/// gives snow and car speed 4.5, 1250 gives fog, and 4000 gives Road19. The texture offset is
	/// Time.time × 0.8, or × 3 with turbo.
	/// </summary>
	[Fact]
	public void RoadBandsSetTextureLightWeatherAndNight()
	{
		Play play = Play.Road();
		Material road = GameObject.Find("Road").GetComponent<Renderer>().material;
		Assert.Equal("Road0", road.mainTexture.name);
		Assert.True(Play.Shown("Rain") && SoundManager.instance.musicRain.isPlaying);
		Assert.Equal(Time.time * 0.8f, road.mainTextureOffset.y, 3);

		Play.UI.distance = 150;
		play.Wait(0.1f);
		Assert.Contains("  Road: texture Road2, offset ", play.Run("show"));
		Assert.False(Play.Shown("Rain") || SoundManager.instance.musicRain.isPlaying);

		Play.UI.distance = 250;
		play.Wait(0.1f);
		Assert.Contains("  DirectLight <DirectLight>: light 0.20\n", play.Run("show"));
		Assert.True(Play.Car.NightOn);

		Play.UI.distance = 750;
		play.Wait(0.1f);
		Assert.True(Play.Shown("Snow") && Play.Shown("SnowText"));
		Assert.Equal(4.5f, Play.Car.carSpeed);

		Play.UI.distance = 1250;
		play.Wait(0.1f);
		Assert.True(Play.Shown("Fog") && Play.Shown("FogText"));

		Play.UI.distance = 4000;
		Play.Car.turboIsOn = true;
		play.Wait(0.1f);
		Assert.Equal("Road19", road.mainTexture.name);
		Assert.Equal(Time.time * 3f, road.mainTextureOffset.y, 3);
	}

	[Fact]
	public void LightsToggleAndMusicSteps()
	{
		Play play = Play.Road();
		// The lights button alternates the LightsON and LightsOFF triggers and shows or hides the
		// HeadLights object.
		play.Click("LightsButton");
		Assert.Equal("LightsON", Play.Car.animator.lastTrigger);
		Assert.Contains("  HeadLights <LightsCar> at 0.00, -3.00\n", play.Run("show"));
		play.Click("LightsButton");
		Assert.Equal("LightsOFF", Play.Car.animator.lastTrigger);
		Assert.False(Play.Shown("HeadLights"));

		AudioSource[] tracks = { SoundManager.instance.musicSourceMain, SoundManager.instance.musicSourceMain2, SoundManager.instance.musicSourceMain3, SoundManager.instance.musicSourceMain4 };
		// Starts from whichever main track is playing. Each PauseButton press moves to the next of
		// the four, wrapping from the fourth to the first.
		int playing = System.Array.FindIndex(tracks, t => t.isPlaying);
		for (int step = 1; step <= 4; step++)
		{
			play.Click("PauseButton");
			Assert.Equal(new[] { tracks[(playing + step) % 4] }, tracks.Where(t => t.isPlaying));
		}
	}

	[Fact]
	public void DestroyerRemovesWhatHitsItAndExplosionsExpire()
	{
		Play play = Play.Road();
		// 3.5 below and 3 right of the player puts the car where the destroyer removes it within
		// 0.1 s.
		GameObject car = Play.Place("Enemy Car", -3.5f, 3f);
		play.Wait(0.1f);
		Assert.True(Play.Gone(car));

		// With nuclear on, a car touching the player explodes. The explosion is still there 1.4 s
		// later and gone by 1.6 s.
		Play.Car.nuclearIsOn = true;
		Play.Place("Enemy Car");
		play.Wait(0.1f);
		GameObject explosion = Play.Named("Explosion").Single();
		play.Wait(1.3f);
		Assert.False(Play.Gone(explosion));
		play.Wait(0.2f);
		Assert.True(Play.Gone(explosion));
	}

	[Fact]
	public void OneSoundManagerAcrossScenesPlaysEachClipOnItsSource()
	{
		Play play = Play.Road();
		SoundManager sound = SoundManager.instance;
		Assert.Same(Play.Car.engineSound, sound.efxSource.clip);
		Assert.Contains(sound.efxSource11.clip, new[] { Play.Car.LetsDrive1, Play.Car.LetsDrive2, Play.Car.LetsDrive3, Play.Car.LetsDrive4, Play.Car.LetsDrive5 });
		Assert.InRange(sound.efxSource11.pitch, 0.95f, 1.05f);

		Play.Place("ObstacleOil");
		play.Wait(0.1f);
		Assert.True(sound.efxSource3.isPlaying);
		Assert.InRange(sound.efxSource3.pitch, 0.95f, 1.05f);

		Play.Place("CarHitTank");
		play.Wait(0.1f);
		play.Click("MenuButton");
		play.Wait(3.2f);
		play.Click("PlayButton");
		play.Wait(0.1f);
		Assert.Same(sound, SoundManager.instance);
		Assert.Single(Engine.Objects, o => o.GetComponent<SoundManager>() != null);
		Assert.True(sound.musicRain.isPlaying);
	}
}
