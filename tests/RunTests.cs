/*
 * Tests a run from its start: what the scene hides and sets up for the saved car and options, the
 * intro, scoring and distance, touch and tilt steering, and damage from traffic, obstacles and
 * power-ups. It also covers fuel, and what a crash saves and shows. Play.Drive gives the run in
 * its first frames with the intro on; Play.Road waits 3.1 s more so the intro has ended. Placed
 * prefabs touch the car by default, so a 0.1 s wait settles each collision before the checks.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RunTests
{
	static SoundManager Sound => SoundManager.instance;

	[Fact]
	public void RunStartHidesTheExtrasAppliesCarAndOptionsThenEndsTheIntro()
	{
		// Car 5 gets 300 health and the CarFormula1 animator state. difficultySave 1 and
		// controlSave 1 become difficultyhard and loadOpt1Contr 1.
		Play play = Play.Drive(("SelectedCars", 5), ("difficultySave", 1), ("controlSave", 1));
		foreach (string name in new[] { "TurboText", "ShieldText", "NuclearText", "DoubleScoreText", "SnowText", "FogText", "RefillText",
			"RefuelButton", "FireRocketsButton", "FirePlasmaButton", "FireRailgunButton", "FireSonarButton", "PauseButton", "LightsButton",
			"TurboSprite", "ShieldSprite", "NuclearSprite", "DoubleScoreSprite", "Fog", "Snow" })
			Assert.False(Play.Shown(name), name);
		Assert.True(Play.Shown("FireLaserButton"));
		Assert.Equal("Fuel: 100%", Play.Text("FuelText"));
		Assert.Equal(300, Play.Car.playerHealth);
		Assert.Equal("CarFormula1", Play.Car.animator.state);
		Assert.True(Play.Car.difficultyhard);
		Assert.Equal(1, Play.Car.loadOpt1Contr);
		Assert.True(Play.Car.introIsOn);

		// The intro ends within 3.1 s, starting one of the four main tracks and showing the pause
		// and lights buttons.
		play.Wait(3.1f);
		Assert.False(Play.Car.introIsOn);
		Assert.Single(new[] { Sound.musicSourceMain, Sound.musicSourceMain2, Sound.musicSourceMain3, Sound.musicSourceMain4 }, s => s.isPlaying);
		Assert.True(Play.Shown("PauseButton") && Play.Shown("LightsButton"));
		// The instruction text is opaque right after the intro and faded to 0 by 2.5 s later, when
		// fuel has dropped to 99.
		Assert.Equal(1f, GameObject.Find("InstructionText").GetComponent<UnityEngine.UI.Text>().canvasRenderer.GetAlpha());
		play.Wait(2.5f);
		Assert.Equal(0f, GameObject.Find("InstructionText").GetComponent<UnityEngine.UI.Text>().canvasRenderer.GetAlpha());
		Assert.Equal(99, Play.Car.playerFuel);
	}

	/// <summary>
	/// Car 2 sets speed 7 and car 3 health 150; each row checks both values as the test expects
	/// them.
	/// </summary>
	[Theory]
	[InlineData(2, 7f, 100)]
	[InlineData(3, 5f, 150)]
	public void EachCarSetsItsOwnSpeedOrHealth(int car, float speed, int health)
	{
		Play.Drive(("SelectedCars", car));
		Assert.Equal(speed, Play.Car.carSpeed);
		Assert.Equal(health, Play.Car.playerHealth);
	}

	/// <summary>
	/// Nothing is scored in the first 2.5 s. After the intro, one second adds 2 score and 6
	/// distance, or 40 and 20 with turbo. Once a tank ends the run the score stops changing. The
	/// show text quotes score, distance and HP.
	/// </summary>
	[Fact]
	public void ScoreAndDistanceTickAfterTheIntroFasterWithTurboAndFreezeOnGameOver()
	{
		Play play = Play.Drive();
		play.Wait(2.5f);
		Assert.Equal(0, Play.UI.score);

		play.Wait(1.6f);
		int score = Play.UI.score, distance = Play.UI.distance;
		play.Wait(1f);
		Assert.Equal(score + 2, Play.UI.score);
		Assert.Equal(distance + 6, Play.UI.distance);
		Assert.Contains("\"Score: " + Play.UI.score + "\"", play.Run("show"));
		Assert.Contains("\"Distance: " + Play.UI.distance + "\"", play.Run("show"));
		Assert.Contains("\"HP: 100%\"", play.Run("show"));

		Play.Car.turboIsOn = true;
		score = Play.UI.score;
		distance = Play.UI.distance;
		play.Wait(1f);
		Assert.Equal(score + 40, Play.UI.score);
		Assert.Equal(distance + 20, Play.UI.distance);

		Play.Car.turboIsOn = false;
		Play.Place("CarHitTank");
		play.Wait(0.1f);
		score = Play.UI.score;
		play.Wait(1f);
		Assert.Equal(score, Play.UI.score);
	}

	[Fact]
	public void TouchSteersWithinTheLaneAndOnlyAfterTheIntro()
	{
		Play play = Play.Drive();
		play.Run("touch left");
		// A touch held during the intro leaves the car at x = 0.
		play.Wait(1f);
		Assert.Equal(0f, Play.Car.transform.position.x);

		play.Run("release");
		// 1 + 2.2 s puts the run past its 3.1 s intro before the next touch.
		play.Wait(2.2f);
		play.Run("touch left");
		play.Wait(0.2f);
		// After 0.2 s the car is between -1 and -0.5, then moves 0.5 more per 0.1 s, that is 5
		// units per second. Release stops it.
		float x = Play.Car.transform.position.x;
		Assert.InRange(x, -1f, -0.5f);
		play.Wait(0.1f);
		Assert.Equal(x - 0.5f, Play.Car.transform.position.x, 2);
		play.Run("release");
		play.Wait(0.1f);
		x = Play.Car.transform.position.x;
		play.Wait(0.3f);
		Assert.Equal(x, Play.Car.transform.position.x);

		play.Run("touch right");
		play.Wait(2f);
		// Two seconds of a right touch stop at the lane edge of 2.2.
		Assert.Equal(2.2f, Play.Car.transform.position.x);
		Assert.Contains("Car x: 2.20", play.Run("show"));
	}

	/// <summary>
	/// With controlSave 1 tilt steers. -0.5 passes x = -1 within 0.3 s, 0.05 is inside the dead
	/// zone and leaves the car still, and 0.5 reaches the 2.2 edge.
	/// </summary>
	[Fact]
	public void TiltSteersBeyondTheDeadZone()
	{
		Play play = Play.Road(("controlSave", 1));
		play.Run("tilt -0.5");
		play.Wait(0.3f);
		Assert.True(Play.Car.transform.position.x < -1f);
		play.Run("tilt 0.05");
		play.Wait(0.1f);
		float x = Play.Car.transform.position.x;
		play.Wait(0.3f);
		Assert.Equal(x, Play.Car.transform.position.x);
		play.Run("tilt 0.5");
		play.Wait(3f);
		Assert.Equal(2.2f, Play.Car.transform.position.x);
	}

	/// <summary>
	/// From 100 health, one traffic hit leaves 66 on easy (34 lost) and 10 on hard (90 lost). A
	/// shield barrel picked up first leaves 100. One of the five damage clips is set on efxSource
	/// either way.
	/// </summary>
	[Theory]
	[InlineData(0, false, 66)]
	[InlineData(1, false, 10)]
	[InlineData(1, true, 100)]
	public void TrafficHitCostsByDifficultyUnlessShielded(int hard, bool shield, int health)
	{
		Play play = Play.Road(("difficultySave", hard));
		if (shield)
			Play.Place("ShieldBarrel");
		play.Wait(0.1f);
		Play.Place("Enemy Car");
		play.Wait(0.1f);
		Assert.Equal(health, Play.Car.playerHealth);
		Assert.Contains(Sound.efxSource.clip, new[] { Play.Car.damageSound1, Play.Car.damageSound2, Play.Car.damageSound3, Play.Car.damageSound4, Play.Car.damageSound5 });
	}

	/// <summary>
	/// Driving into bonus cars scores 50, 150 and 75 with their own texts. Double score makes 50
	/// into 100. Health stays 100.
	/// </summary>
	[Theory]
	[InlineData("CarHitBonus", false, 50, "BonusText", "BONUS +50 POINTS!")]
	[InlineData("CarHitSpecial", false, 150, "BonusText2", "AMAZING! \nGOT +150 POINTS!")]
	[InlineData("CarHitSupercar", false, 75, "BonusText3", "EXCELLENT! \n+75 SCORE!")]
	[InlineData("CarHitBonus", true, 100, "BonusText", "BONUS +100 POINTS!")]
	public void BonusCarsScoreWithTheirText(string tag, bool doubled, int points, string text, string says)
	{
		Play play = Play.Road();
		Play.Car.doubleScoreIsOn = doubled;
		int score = Play.UI.score;
		Play.Place(tag);
		play.Wait(0.1f);
		Assert.Equal(score + points, Play.UI.score);
		Assert.Equal(says, Play.Text(text));
		Assert.Equal(100, Play.Car.playerHealth);
	}

	[Fact]
	public void ATankEndsTheRun()
	{
		Play play = Play.Road();
		// A tank ends the run outright, taking health to 0.
		Play.Place("CarHitTank");
		play.Wait(0.1f);
		Assert.True(Play.Car.gameOver);
		Assert.Equal(0, Play.Car.playerHealth);
	}

	/// <summary>
	/// With nuclear on, both ordinary traffic and a tank explode for +100, with no damage and no
	/// game over.
	/// </summary>
	[Theory]
	[InlineData("Enemy Car")]
	[InlineData("CarHitTank")]
	public void TurboOrNuclearSmashesTraffic(string tag)
	{
		Play play = Play.Road();
		Play.Car.nuclearIsOn = true;
		int score = Play.UI.score;
		GameObject hit = Play.Place(tag);
		play.Wait(0.1f);
		Assert.True(Play.Gone(hit));
		Assert.Equal(score + 100, Play.UI.score);
		Assert.Equal(100, Play.Car.playerHealth);
		Assert.False(Play.Car.gameOver);
		Assert.NotEmpty(Play.Named("Explosion"));
	}

	[Fact]
	public void OilCostsScoreOnlyAbove200AndTenHealth()
	{
		Play play = Play.Road();
		Play.UI.score = 250;
		GameObject oil = Play.Place("ObstacleOil");
		play.Wait(0.1f);
		// 250 - 200 = 50 and 10 health lost. At exactly 200 the score is kept, but health still
		// drops to 80.
		Assert.Equal(50, Play.UI.score);
		Assert.Equal(90, Play.Car.playerHealth);
		Assert.Equal("Ouch! \nMinus -200 Points!", Play.Text("BonusText4"));
		Assert.True(Play.Gone(oil));

		Play.UI.score = 200;
		Play.Place("ObstacleOil");
		play.Wait(0.1f);
		Assert.Equal(200, Play.UI.score);
		Assert.Equal(80, Play.Car.playerHealth);
	}

	/// <summary>
	/// 3200 - 5000 is held at 0, and 7000 leaves 2000. The animal costs 35 health either way.
	/// </summary>
	[Theory]
	[InlineData(3200, 0)]
	[InlineData(7000, 2000)]
	public void AnimalTakesUpTo5000ScoreNeverBelowZero(int score, int left)
	{
		Play play = Play.Road();
		Play.UI.score = score;
		Play.Place("ObstacleAnimal");
		play.Wait(0.1f);
		Assert.Equal(left, Play.UI.score);
		Assert.Equal(65, Play.Car.playerHealth);
		Assert.Equal("Don't kill animals! \n-5000 Score!", Play.Text("BonusText4"));
	}

	[Fact]
	public void AnimalOnLowHealthEndsTheRun()
	{
		Play play = Play.Road();
		// 35 health against the animal's 35 damage ends the run at 0.
		Play.Car.playerHealth = 35;
		Play.Place("ObstacleAnimal");
		play.Wait(0.1f);
		Assert.True(Play.Car.gameOver);
		Assert.Equal(0, Play.Car.playerHealth);
	}

	/// <summary>
	/// Turbo lasts 4 s on car 0 and 9 s on car 1; shield 7, double score 9, and nuclear 25 on car
	/// 5. The text and the sprite (the same name with Sprite for Text) show from 0.2 s until past
	/// lasts - 0.1 s, and are gone by lasts + 0.2 s.
	/// </summary>
	[Theory]
	[InlineData(0, "TurboBarrel", "TurboText", 4f)]
	[InlineData(1, "TurboBarrel", "TurboText", 9f)]
	[InlineData(0, "ShieldBarrel", "ShieldText", 7f)]
	[InlineData(0, "DoubleExpBarr", "DoubleScoreText", 9f)]
	[InlineData(5, "NuclearBarrel", "NuclearText", 25f)]
	public void PowerUpsShowUntilTheyRunOut(int car, string tag, string text, float lasts)
	{
		Play play = Play.Road(("SelectedCars", car));
		Play.Place(tag);
		play.Wait(0.2f);
		Assert.True(Play.Shown(text));
		Assert.True(Play.Shown(text.Replace("Text", "Sprite")));
		play.Wait(lasts - 0.3f);
		Assert.True(Play.Shown(text));
		play.Wait(0.3f);
		Assert.False(Play.Shown(text) || Play.Shown(text.Replace("Text", "Sprite")));
	}

	/// <summary>
	/// 50 + 35 = 85. At the default car's 100 nothing is added.
	/// </summary>
	[Theory]
	[InlineData(50, 85)]
	[InlineData(100, 100)]
	public void RepairAdds35OnlyBelow100(int health, int after)
	{
		Play play = Play.Road();
		Play.Car.playerHealth = health;
		Play.Place("Repair");
		play.Wait(0.1f);
		Assert.Equal(after, Play.Car.playerHealth);
	}

	[Fact]
	public void RandomWeaponShowsOnlyItsFireButton()
	{
		string[] buttons = { "FireLaserButton", "FireRocketsButton", "FirePlasmaButton", "FireSonarButton", "FireRailgunButton" };
		Play play = Play.Road();
		// Play seeds Random, so the six picks repeat from run to run. Each pick shows only the
		// button at weaponSelected - 1.
		for (int i = 0; i < 6; i++)
		{
			Play.Place("RandomWeapon");
			play.Wait(0.1f);
			Assert.Equal(new[] { buttons[Play.Car.weaponSelected - 1] }, buttons.Where(Play.Shown));
		}
	}

	/// <summary>
	/// Fuel reads 98 after 4 s on the road. The refuel prompt shows at 20 but not at 21. Refuelling
	/// restores 100, with the text then expected as "Fuel: 100 %". At 0 fuel, health drops to 0 and
	/// the refuel button stays hidden.
	/// </summary>
	[Fact]
	public void FuelDrainsPromptsFrom20AndRefuels()
	{
		Play play = Play.Road();
		play.Wait(4f);
		Assert.Equal(98, Play.Car.playerFuel);
		Assert.Equal("Fuel: 98%", Play.Text("FuelText"));

		Play.Car.playerFuel = 21;
		play.Wait(0.1f);
		Assert.False(Play.Shown("RefuelButton") || Play.Shown("RefillText"));
		Play.Car.playerFuel = 20;
		play.Wait(0.1f);
		Assert.True(Play.Shown("RefuelButton") && Play.Shown("RefillText"));

		play.Click("RefuelButton");
		Assert.Equal(100, Play.Car.playerFuel);
		Assert.Equal("Fuel: 100 %", Play.Text("FuelText"));
		Assert.False(Play.Shown("RefuelButton") || Play.Shown("RefillText"));

		Play.Car.playerFuel = 0;
		play.Wait(0.1f);
		Assert.Equal(0, Play.Car.playerHealth);
		Assert.False(Play.Shown("RefuelButton"));
	}

	[Fact]
	public void Car4NeverLosesFuel()
	{
		Play play = Play.Road(("SelectedCars", 4));
		// Car 4 stays at 100 fuel after 5 s on the road.
		play.Wait(5f);
		Assert.Equal(100, Play.Car.playerFuel);
	}

	[Fact]
	public void CrashSavesTheRecordsAndShowsTheGameOverButtons()
	{
		// Deaths go from 2 to 3. Cash grows from 100 to 1100, and the best score becomes 1000,
		// from a score set to 500 before the tank hit on car 7. Distance 900 equals the saved best
		// and stays 900.
		Play play = Play.Road(("SelectedCars", 7), ("overallScore", 100), ("saveDeaths", 2), ("saveScore", 999), ("saveDistance", 900));
		Play.UI.score = 500;
		Play.UI.distance = 900;
		Play.Place("CarHitTank");
		play.Wait(0.1f);
		Assert.False(Play.Car.gameObject.activeSelf);
		Assert.True(Play.Shown("PlayerExplosion"));
		Assert.Equal(3, PlayerPrefs.GetInt("saveDeaths"));
		Assert.Equal(1100, PlayerPrefs.GetInt("overallScore"));
		Assert.Equal(1000, PlayerPrefs.GetInt("saveScore"));
		Assert.Equal(900, PlayerPrefs.GetInt("saveDistance"));
		Assert.True(Play.Shown("ReplayButton") && Play.Shown("MenuButton"));
		Assert.Contains("(crashed)", play.Run("show"));
	}

	[Fact]
	public void CrashKeepsABestThatWasNotBeaten()
	{
		Play play = Play.Road(("saveScore", 999), ("saveDistance", 10));
		Play.UI.score = 500;
		Play.UI.distance = 900;
		Play.Car.playerHealth = 5;
		// Oil takes 200 (500 → 300), and its 10 damage ends the run at 5 health. 300 is added to
		// the empty cash, 999 stays the best score, and distance 900 beats 10.
		Play.Place("ObstacleOil");
		play.Wait(0.1f);
		Assert.True(Play.Car.gameOver);
		Assert.Equal(300, PlayerPrefs.GetInt("overallScore"));
		Assert.Equal(999, PlayerPrefs.GetInt("saveScore"));
		Assert.Equal(900, PlayerPrefs.GetInt("saveDistance"));
	}

	/// <summary>
	/// PauseGameButton sets timeScale to 0 and back to 1, and the score stands still meanwhile.
	/// ReplayButton stops the main tracks and loads a new Game scene with a new car at 100 health.
	/// MenuButton stops the rain music at once, and the menu shows within 3.2 s.
	/// </summary>
	[Fact]
	public void ReplayMenuAndPauseButtons()
	{
		Play play = Play.Road();
		play.Click("PauseGameButton");
		Assert.Equal(0f, Time.timeScale);
		int score = Play.UI.score;
		play.Wait(2f);
		Assert.Equal(score, Play.UI.score);
		play.Click("PauseGameButton");
		Assert.Equal(1f, Time.timeScale);

		Play.Place("CarHitTank");
		play.Wait(0.1f);
		CarController crashed = Play.Car;
		play.Click("ReplayButton");
		Assert.DoesNotContain(new[] { Sound.musicSourceMain, Sound.musicSourceMain2, Sound.musicSourceMain3, Sound.musicSourceMain4 }, s => s.isPlaying);
		play.Wait(0.1f);
		Assert.Equal(Scenes.Game, Engine.sceneName);
		Assert.NotSame(crashed, Play.Car);
		Assert.Equal(100, Play.Car.playerHealth);

		Play.Place("CarHitTank");
		play.Wait(0.1f);
		play.Click("MenuButton");
		Assert.False(Sound.musicRain.isPlaying);
		play.Wait(3.2f);
		Assert.Equal(Scenes.Menu, Engine.sceneName);
		Assert.True(Play.Shown("PlayButton"));
	}
}
