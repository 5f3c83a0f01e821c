/*
 * Keeps the run's score and distance and shows them with the player's HP. It reveals the replay
 * and menu buttons once CarController reports game over. Score and distance grow on a timed tick
 * rather than per frame, and TrackMove reads distance to pick its band. Saved settings are loaded
 * from PlayerPrefs, and the public handlers change scenes, pause, and flip the two settings.
 */
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine;


public class UIManager : MonoBehaviour
{

	/// <summary>
	/// Assigned in Update rather than Start, so scripts reading instance get null until this
	/// object's first Update has run.
	/// </summary>
	public static UIManager instance;
	public Text scoreText;
	public Text distanceText;
	public Text HPPlayer;
	public bool gameOverUI;
	public int score;
	public Button ReplayButton;
	public Button MainMenuButton;
	public bool androidControlAccelero;
	public bool difficultyGame;

	public int distance;
	public int health;

	public int saveScore;
	public int saveDistance;
	public int saveDeaths;
	public int controlSave;
	public int difficultySave;

	// Use this for initialization
	void Start()
	{		
		gameOverUI = false;

		score = 0;
		distance = 0;
		// Ticks every 0.5 s after a 1 s delay. At 3 distance per tick, a normal run reaches 100,
		// TrackMove's second band, on tick 34, about 17.5 s in.
		InvokeRepeating("ScoreUpdate", 1.0f, 0.5f);

		distanceText = GameObject.Find("DistanceText").GetComponent<Text>();
		scoreText = GameObject.Find("ScoreText").GetComponent<Text>();
		HPPlayer = GameObject.Find("HPText").GetComponent<Text>();
		ReplayButton = GameObject.Find("ReplayButton").GetComponent<Button>();
		MainMenuButton = GameObject.Find("MenuButton").GetComponent<Button>();
		ReplayButton.gameObject.SetActive(false);
		MainMenuButton.gameObject.SetActive(false);

		// GetInt returns 0 for a missing key, so a first launch starts with tilt control and
		// difficulty both off.
		saveScore = PlayerPrefs.GetInt("saveScore");
		saveDistance = PlayerPrefs.GetInt("saveDistance");
		saveDeaths = PlayerPrefs.GetInt("saveDeaths");
		controlSave = PlayerPrefs.GetInt("controlSave");
		difficultySave = PlayerPrefs.GetInt("difficultySave");
		androidControlAccelero = controlSave > 0;
		difficultyGame = difficultySave > 0;

	}

	// Update is called once per frame
	void Update()
	{
		//Scoreanzeige
		instance = this;
		distanceText.text = "Distance: " + distance;
		scoreText.text = "Score: " + score;
		// HP is copied from CarController each frame and only displayed here.
		health = CarController.instance.playerHealth;
		HPPlayer.text = "HP: " + health + "%";

		if (CarController.instance.gameOver == true)
		{
			gameOverUI = true;
			ReplayButton.gameObject.SetActive(true);
			MainMenuButton.gameObject.SetActive(true);
		}

	}

	void ScoreUpdate()
	{
		// No points accrue once game over is shown or during the intro.
		if (gameOverUI == false && CarController.instance.introIsOn == false)
		{
			//Wenn Boost aktiv ist

			if (CarController.instance.turboIsOn == true)
			{

				// Turbo gives 20 score and 10 distance per tick, that is 40 and 20 per second,
				// against 2 and 6 without it.
				score += 20;
				distance += 10;

			}
			//Wenn Boost nicht aktiv ist
			else
			{

				score += 1;
				distance += 3;

			}
		}
	}

	//GameOver Display aktivieren
	public void GameOverActivated()
	{
		gameOverUI = true;
		ReplayButton.gameObject.SetActive(true);
		MainMenuButton.gameObject.SetActive(true);
	}




	//Ui-Buttons

	//Play Button - Startet Spiel
	public void Play()
	{

		SceneManager.LoadScene("MainGameVelvalor");
	}

	//Replay Button - Lädt Spiel neu
	public void Restart()
	{
		SoundManager.instance.musicSourceMain.Stop();
		SoundManager.instance.musicSourceMain2.Stop();
		SoundManager.instance.musicSourceMain3.Stop();
		SoundManager.instance.musicSourceMain4.Stop();

		SceneManager.LoadScene("MainGameVelvalor");
	}

	//Pause Spiel
	public void Pause()
	{
		// Flips only between exactly 1 and 0. Any other time scale is left unchanged.
		if (Time.timeScale == 1f)
			Time.timeScale = 0f;
		else if (Time.timeScale == 0f)
			Time.timeScale = 1;
	}

	//Main Menu Button - Kehrt zum Main Menu zurück
	public void Menu()
	{
		// Unlike Restart, this also stops the rain music before loading the menu.
		SoundManager.instance.musicSourceMain.Stop();
		SoundManager.instance.musicSourceMain2.Stop();
		SoundManager.instance.musicSourceMain3.Stop();
		SoundManager.instance.musicSourceMain4.Stop();
        SoundManager.instance.musicRain.Stop();

        SceneManager.LoadScene("MenuVelvalor");
	}

	//Quit Button - Beendet Spiel
	public void Exit()
	{
		Application.Quit();
	}

	//Button für die Steuerungsart (Beschleunigungssensor)
	public void OptionChange()
	{

		// The flag and the saved key are written together, so the next Start reads controlSave
		// back into the same setting.
		if (androidControlAccelero == false)
		{
			androidControlAccelero = true;
			PlayerPrefs.SetInt("controlSave", 1);
			PlayerPrefs.Save();
		}
		else
		{
			androidControlAccelero = false;
			PlayerPrefs.SetInt("controlSave", 0);
			PlayerPrefs.Save();
		}
	}

	//Button für Schwierigkeitsgrad
	public void DifficultyChange()
	{

		if (difficultyGame == false)
		{
			difficultyGame = true;
			PlayerPrefs.SetInt("difficultySave", 1);
			PlayerPrefs.Save();
		}
		else
		{
			difficultyGame = false;
			PlayerPrefs.SetInt("difficultySave", 0);
			PlayerPrefs.Save();
		}
	}
}
