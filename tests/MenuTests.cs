/*
 * Drives the main menu through Play. Each test starts a fresh game with chosen saved preferences,
 * clicks objects by name through the host shell, and checks three things: what is shown (an object
 * found by name), its texts, and the ints written to PlayerPrefs. Play.Launch gives the menu at
 * its first frame. Play.Menu also waits 3.1 s, past the please-wait screen that the first test
 * times. Play's constructor resets the engine and the preferences, so the tests rely on the
 * parallelization switch-off that Play sets for the assembly.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void StartUpShowsPleaseWaitThenTheMainButtons()
	{
		// difficultySave 1 and controlSave 1 read as Hard and Accelero on the options page at the
		// end. overallScore is checked after a buy click to show it was left alone.
		Play play = Play.Launch(("difficultySave", 1), ("controlSave", 1), ("overallScore", 1300000));
		// At launch the shell lists only the please-wait button and the clickable AnimFrodo
		// decoration.
		Assert.Contains("Buttons: [PleaseWaitButton] [AnimFrodo]\n", play.Run("show"));
		Assert.False(Play.Shown("OptionDifficultyText"));
		// The shell refuses a click on an object that is not shown and says so, so no purchase
		// happens.
		Assert.Equal("No button BuyFormula1 is shown.\n", play.Click("BuyFormula1"));
		Assert.Equal(1300000, PlayerPrefs.GetInt("overallScore"));

		// 3.1 s gets past the please-wait screen, the same wait Play.Menu uses.
		play.Wait(3.1f);
		foreach (string name in new[] { "PlayButton", "MyGarageButton", "OptionsButton", "HighScoreButton", "ExitButton" })
			Assert.True(Play.Shown(name), name);
		Assert.False(Play.Shown("PleaseWaitButton"));

		play.Click("OptionsButton");
		Assert.Equal("Difficulty: Hard", Play.Text("OptionDifficultyText"));
		Assert.Equal("Controls: Accelero", Play.Text("OptionControlsText"));
	}

	/// <summary>
	/// With no saved options, both values read 0 and show as Easy and Touch. Each flip toggles its
	/// value and saves it to PlayerPrefs at once. The second Play starts with both at 1 and flips
	/// them back to 0.
	/// </summary>
	[Fact]
	public void OptionFlipsShowAndSaveBothWaysAndTheNextRunReadsThem()
	{
		Play play = Play.Menu();
		play.Click("OptionsButton");
		Assert.True(Play.Shown("ChangeDiffButton") && Play.Shown("ChangeControlsButton") && !Play.Shown("PlayButton"));

		play.Click("ChangeDiffButton");
		play.Click("ChangeControlsButton");
		Assert.Equal("Difficulty: Hard", Play.Text("OptionDifficultyText"));
		Assert.Equal("Controls: Accelero", Play.Text("OptionControlsText"));
		Assert.Equal(1, PlayerPrefs.GetInt("difficultySave"));
		Assert.Equal(1, PlayerPrefs.GetInt("controlSave"));

		// Back hides the options page. Starting a run then shows CarController reading the saved
		// values as difficultyhard and loadOpt1Contr.
		play.Click("BackMenuButton");
		Assert.True(Play.Shown("PlayButton") && !Play.Shown("ChangeDiffButton") && !Play.Shown("OptionDifficultyText"));
		play.Click("PlayButton");
		play.Wait(0.1f);
		Assert.True(Play.Car.difficultyhard);
		Assert.Equal(1, Play.Car.loadOpt1Contr);

		play = Play.Menu(("difficultySave", 1), ("controlSave", 1));
		play.Click("OptionsButton");
		play.Click("ChangeDiffButton");
		play.Click("ChangeControlsButton");
		Assert.Equal("Difficulty: Easy", Play.Text("OptionDifficultyText"));
		Assert.Equal("Controls: Touch", Play.Text("OptionControlsText"));
		Assert.Equal(0, PlayerPrefs.GetInt("difficultySave"));
		Assert.Equal(0, PlayerPrefs.GetInt("controlSave"));
	}

	[Fact]
	public void GarageSellsOnlyAboveThePriceAndRemembersOwnership()
	{
		// 75000 is exactly the Cabrio's price. HasCar7 owns the London taxi, so its Select button
		// replaces Buy. The Lambo needs no saved key to be selectable.
		Play play = Play.Menu(("overallScore", 75000), ("HasCar7", 1));
		play.Click("MyGarageButton");
		Assert.Equal("Cash: 75000", Play.Text("OverAllScoreText"));
		Assert.True(Play.Shown("SelectLamboButton") && Play.Shown("SelectLondonTaxi") && Play.Shown("BuyCabrio"));
		Assert.False(Play.Shown("BuyLondonTaxi") || Play.Shown("SelectCabrio"));

		// Cash equal to the price is refused: a purchase needs more than 75000, and the cash stays
		// unchanged.
		play.Click("BuyCabrio");
		Assert.Equal("This car costs 75 K $, get more.", Play.Text("ShopText"));
		Assert.Equal(75000, PlayerPrefs.GetInt("overallScore"));
		Assert.True(Play.Shown("BuyCabrio"));

		// One unit above the price: buying leaves 75001 - 75000 = 1 and saves HasCar6 as 1.
		PlayerPrefs.SetInt("overallScore", 75001);
		play.Click("BuyCabrio");
		Assert.Equal("Bought car for 75 K cash.", Play.Text("ShopText"));
		Assert.Equal(1, PlayerPrefs.GetInt("overallScore"));
		Assert.Equal(1, PlayerPrefs.GetInt("HasCar6"));
		Assert.True(Play.Shown("SelectCabrio") && !Play.Shown("BuyCabrio"));

		// Selecting saves a number of its own: 7 for the Cabrio, whose ownership key is HasCar6,
		// and 6 for the London taxi, owned through HasCar7.
		play.Click("SelectCabrio");
		Assert.Equal("Selected car: Porsch Cabrio.", Play.Text("ShopText"));
		Assert.Equal(7, PlayerPrefs.GetInt("SelectedCars"));
		play.Click("SelectLondonTaxi");
		Assert.Equal(6, PlayerPrefs.GetInt("SelectedCars"));

		// Reopening the garage rebuilds its buttons from PlayerPrefs, so the purchase and the
		// remaining cash of 1 persist.
		play.Click("BackMenuButton");
		Assert.False(Play.Shown("SelectCabrio"));
		play.Click("MyGarageButton");
		Assert.Equal("Cash: 1", Play.Text("OverAllScoreText"));
		Assert.True(Play.Shown("SelectCabrio") && !Play.Shown("BuyCabrio") && Play.Shown("BuyDeloreon"));
	}

	/// <summary>
	/// Each record has its own key: cash from overallScore, crashes from saveDeaths, and the bests
	/// from saveScore and saveDistance.
	/// </summary>
	[Fact]
	public void HighscoresShowTheSavedRecords()
	{
		Play play = Play.Menu(("overallScore", 1234), ("saveDeaths", 5), ("saveScore", 321), ("saveDistance", 963));
		play.Click("HighScoreButton");
		Assert.Equal("Cash: 1234", Play.Text("OverAllScoreText"));
		Assert.Equal("Cars Crashed: 5", Play.Text("BestCarCrashText"));
		Assert.Equal("Best Score: 321", Play.Text("BestScoreText"));
		Assert.Equal("Best Distance: 963", Play.Text("BestDistanceText"));
	}

	[Fact]
	public void PlayShowsLoadingPlaysTheDoorAndLoadsTheRun()
	{
		Play play = Play.Menu();
		UIMenuManager menu = Play.Find<UIMenuManager>();
		// The click shows the loading text, plays the CarDoor clip on playbuttonSource and stops
		// the menu music, all before the scene changes.
		play.Click("PlayButton");
		Assert.True(Play.Shown("GameLoadText"));
		Assert.True(menu.playbuttonSource.isPlaying);
		Assert.Same(menu.CarDoor, menu.playbuttonSource.clip);
		Assert.False(menu.Music1Menu.isPlaying);

		// LoadScene takes effect at the end of the frame, so after 0.1 s the Game scene runs with
		// a Player-tagged object.
		play.Wait(0.1f);
		Assert.Equal(Scenes.Game, Engine.sceneName);
		Assert.NotNull(GameObject.FindGameObjectWithTag("Player"));
	}

	[Fact]
	public void ExitQuitsTheGame()
	{
		Play play = Play.Menu();
		// The shell reports the quit in its reply; the flag checked next is what Application.Quit
		// sets.
		Assert.Equal("The game has quit.\n", play.Click("ExitButton"));
		Assert.True(Application.quitRequested);
	}

	[Fact]
	public void DecorationsPushMoveVanishAndPulse()
	{
		Play play = Play.Launch();
		// The click sets the VelvalorPushMenu trigger on AnimFrodo's animator, which the show line
		// prints.
		play.Click("AnimFrodo");
		Assert.Contains("  AnimFrodo <AnimFrodo> at 0.00, 0.00, trigger VelvalorPushMenu\n", play.Run("show"));

		// After 1 s Furcat is at x = -2 and Velvalor at x = 2. Both fade objects show an alpha of
		// sin(Time.time) to two places, formatted invariantly to match the shell's text.
		play.Wait(1f);
		string screen = play.Run("show");
		Assert.Contains("  Furcat at -2.00, 0.00\n", screen);
		Assert.Contains("  Velvalor at 2.00, ", screen);
		string pulse = System.FormattableString.Invariant($"0.00, 0.00, alpha {Mathf.Sin(Time.time):0.00}\n");
		Assert.Contains("  FadeImage at " + pulse, screen);
		Assert.Contains("  FadeSprite at " + pulse, screen);

		// Furcat is gone by 6.5 s after launch while Velvalor remains; Velvalor is gone by 8.5 s.
		play.Wait(5.5f);
		Assert.DoesNotContain("  Furcat at", screen = play.Run("show"));
		Assert.Contains("  Velvalor at", screen);
		play.Wait(2f);
		Assert.DoesNotContain("  Velvalor at", play.Run("show"));
	}

	[Fact]
	public void AClickWhoseHandlerThrowsIsPrintedOnceAndTheMenuGoesOn()
	{
		Play play = Play.Menu();
		// A second listener that throws is added to the button; the menu's own handler still has
		// to open the options page.
		GameObject.Find("OptionsButton").GetComponent<UnityEngine.UI.Button>().onClick.AddListener(() => throw new System.InvalidOperationException("broken"));
		System.IO.TextWriter console = System.Console.Error;
		System.IO.StringWriter errors = new System.IO.StringWriter();
		// Standard error is captured to read the shell's report, and restored before the checks.
		System.Console.SetError(errors);
		// The click's reply is empty: the exception goes to standard error, neither to the reply
		// nor out to the test.
		Assert.Equal("", play.Click("OptionsButton"));
		play.Click("BackMenuButton");
		play.Click("OptionsButton");
		System.Console.SetError(console);
		// Two clicks run the throwing listener, yet the report appears once, and the options page
		// still opens.
		Assert.Equal("click OptionsButton: InvalidOperationException: broken\n", errors.ToString().Replace("\r", ""));
		Assert.True(Play.Shown("ChangeDiffButton"));
	}
}
