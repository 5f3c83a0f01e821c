/*
 * Controls the player's car in a 2D driving game. It publishes itself through a static instance,
 * reads saved options from PlayerPrefs, and drives the HUD texts, buttons and power-up sprites.
 * Start finds scene objects, hides most of them, and schedules IntroOFF after three seconds;
 * IntroOFF lifts the movement lock, starts the two-second fuel tick and picks a music track.
 * Update applies the fuel rules, moves the car by touch or tilt, clamps its x position, and
 * mirrors the power-up flags into sprites and texts. OnCollisionEnter2D branches on the other
 * object's tag to change health and score, start timed power-ups, and, on death, save the run's
 * results to PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;

public class CarController : MonoBehaviour
{
	/// <summary>
	/// Assigned in Awake. This class also reaches its own buttons through it
	/// (instance.FireLaserButton), so those calls act on whichever controller awoke last.
	/// </summary>
	public static CarController instance;
	
	/// <summary>
	/// Used both as the rigidbody's horizontal velocity and as the keyboard-axis multiplier. Start
	/// overrides it to 7 only for car 2.
	/// </summary>
	public float carSpeed;	
	/// <summary>
	/// Half-width of the allowed x range. Update clamps x to [-maxPos, maxPos] every frame, which
	/// is [-2.2, 2.2] by default.
	/// </summary>
	public float maxPos = 2.2f;
	/// <summary>
	/// Start replaces the default 100 for car 1 (180), car 3 (150) and car 5 (300). The collision
	/// death paths clamp it to 0.
	/// </summary>
	public int playerHealth = 100;
	/// <summary>
	/// Percent, from 0 to 100. FuelUpdate removes one point every two seconds after the intro, so a
	/// full tank lasts about 200 seconds. Car 4 is held at 100 by Update.
	/// </summary>
	public int playerFuel = 100;
	public bool gameOver;
	/// <summary>
	/// 1 laser, 2 rockets, 3 plasma, 4 sonar, 5 railgun, matching the single fire button that the
	/// RandomWeapon pickup leaves visible. Start shows only the laser button, which matches the
	/// default of 1.
	/// </summary>
	public int weaponSelected = 1;
	/// <summary>
	/// Loaded from "overallScore" at death and increased by that run's saved score, so it sums
	/// every run.
	/// </summary>
	public int overAllScore;

	/// <summary>
	/// Spawned where a hazard is destroyed during turbo or nuclear. The integer Random.Range(0, 1)
	/// always returns 0, so only the first element is used, and the array needs at least one entry.
	/// </summary>
	public GameObject[] explosions;

	/// <summary>
	/// Both are hidden in Start and not touched again in this class.
	/// </summary>
	public GameObject RailGunONOFF;
	public GameObject SonarONOFF;

	private int explosionNo;

	/// <summary>
	/// The five damage clips are always passed together to SoundManager.RandomizeSfx, for hits and
	/// for bonus pickups alike.
	/// </summary>
	public AudioClip damageSound1;
	public AudioClip damageSound2;
	public AudioClip damageSound3;
	public AudioClip damageSound4;
	public AudioClip damageSound5;

	public AudioClip explosionSound;
	public AudioClip explosionSound2;

	public AudioClip PlayerExplodeSound;
	public AudioClip PlayerExplodeSound2;

	public AudioClip carMove1;
	public AudioClip carMove2;
	public AudioClip carMove3;
	public AudioClip engineSound;

	public AudioClip skid1;
	public AudioClip skid2;

	public AudioClip TurboShieldAudio;
	public AudioClip RepairAudio;
	public AudioClip Refuel;
	public AudioClip ButtonClicking;

	/// <summary>
	/// Passed to SoundManager.RandomizeSfx11 at the end of Start.
	/// </summary>
	public AudioClip LetsDrive1;
	public AudioClip LetsDrive2;
	public AudioClip LetsDrive3;
	public AudioClip LetsDrive4;
	public AudioClip LetsDrive5;

	/// <summary>
	/// Snapshot taken at death: save1 is the incremented death count, save2 the distance, and save3
	/// the score (doubled for car 7).
	/// </summary>
	public int save1;
	public int save2;
	public int save3;
	public int selectedCar;
	public int getSaveScore;
	public int getSaveDistance;
	/// <summary>
	/// Read from "controlSave". A value of 0 selects touch control; any other value selects tilt
	/// control.
	/// </summary>
	public int loadOpt1Contr;
	/// <summary>
	/// Read from "difficultySave". Any value above 0 sets difficultyhard, which raises enemy-car
	/// damage from 34 to 90.
	/// </summary>
	public int loadOpt2Diff;
	public int deathcount;
	public int getscore;
	public int getdistance;
	public bool NightOn;

	public int getdifficulty;
	public bool difficultyhard;

	/// <summary>
	/// Working copy of the transform position. Update refreshes it from the transform each frame
	/// before clamping.
	/// </summary>
	Vector3 position;

	public UIManager ui;

	/// <summary>
	/// Forced true in Awake, so Update always takes the touch or tilt branch while it stays set.
	/// </summary>
	bool currentPlatformAndroid;

	/// <summary>
	/// While true, the four Move methods ignore input. IntroOFF clears it three seconds after
	/// Start.
	/// </summary>
	public bool introIsOn = true;	
	/// <summary>
	/// Turbo and nuclear make hazard collisions destroy the other object for a flat +100 instead of
	/// hurting the car. The shield only cancels the health loss from "Enemy Car" hits. Double score
	/// doubles the bonus-pickup awards.
	/// </summary>
	public bool turboIsOn;
	public bool shieldIsOn;
	public bool nuclearIsOn;
	public bool doubleScoreIsOn;
	/// <summary>
	/// Starts true to match the light sprite that Start hides. LightsOn flips it.
	/// </summary>
	public bool lightsOff = true;

	GameObject Player;
	GameObject FillUI;
	/// <summary>
	/// Found by the "PlayerExplode" tag in Start and hidden at once. Every death path shows it, and
	/// ExplosionOff hides it again.
	/// </summary>
	GameObject PlayerExplosion;
	SpriteRenderer TurboSprite;
	SpriteRenderer ShieldSprite;
	SpriteRenderer NuclearSprite;
	SpriteRenderer DoubleScoreSprite;
	public SpriteRenderer FogGame;
	public SpriteRenderer Snow;
	public SpriteRenderer Rain;
	public SpriteRenderer MyLight;
	Rigidbody2D rb;
	/// <summary>
	/// Index 0 to 3 into the four SoundManager music sources. IntroOFF picks it at random;
	/// Mp3PlayerLol steps through it.
	/// </summary>
	int randomMusic;
	public Animator animator;

	public Text BonusText;
	public Text BonusText2;
	public Text BonusText3;
	public Text BonusText4;
	public Text InstructionText;

	public Text FuelText;
	public Text TurboText;
	public Text SnowText;
	public Text FogText;
	public Text RefillText;
	public Text ShieldText;
	public Text DoubleScoreText;
	public Text NuclearText;

	public Button RefuelButt;
	public Button FireLaserButton;
	public Button FireRocketsButton;
	public Button FirePlasmaButton;
	public Button FireRailgunButton;
	public Button FireSonarButton;
	public Button MP3Butt;
	public Button LightButton;




	/// <summary>
	/// Sets the static instance and caches the rigidbody in Awake, so other scripts can use
	/// CarController.instance from their own Start.
	/// </summary>
	void Awake()
	{
		
		instance = this;
		rb = GetComponent<Rigidbody2D>();
		currentPlatformAndroid = true;
	}
	
	void Start()
	{		

		// Start runs its steps in this order: capture the position, find scene objects, hide the
		// HUD, apply per-car stats, and schedule the intro end.
		position = transform.position;

		animator = GetComponent<Animator>();

		// Keeps the screen awake, since with tilt control the player may go a long time without
		// touching the screen.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;

		// GameObject.Find and FindGameObjectWithTag only return active objects. All of these must
		// therefore be active when Start runs; Start then deactivates most of them and keeps the
		// references.
		MyLight = GameObject.FindGameObjectWithTag("LightsCar").GetComponent<SpriteRenderer>();
		TurboSprite = GameObject.Find("TurboSprite").GetComponent<SpriteRenderer>();
		ShieldSprite = GameObject.Find("ShieldSprite").GetComponent<SpriteRenderer>();
		NuclearSprite = GameObject.Find("NuclearSprite").GetComponent<SpriteRenderer>();
		DoubleScoreSprite = GameObject.Find("DoubleScoreSprite").GetComponent<SpriteRenderer>();
		FogGame = GameObject.Find("Fog").GetComponent<SpriteRenderer>();
		Snow = GameObject.FindGameObjectWithTag("Snow").GetComponent<SpriteRenderer>();
		Rain = GameObject.FindGameObjectWithTag("Rain").GetComponent<SpriteRenderer>();

		MyLight.gameObject.SetActive(false);


		//SoundsManager
		SoundManager.instance.PlaySingle(engineSound);
		// PlayerPrefs.GetInt returns 0 for a missing key, so a first run starts with touch
		// control, normal difficulty and zero deaths.
		loadOpt1Contr = PlayerPrefs.GetInt("controlSave");
		loadOpt2Diff = PlayerPrefs.GetInt("difficultySave");
		deathcount = PlayerPrefs.GetInt("saveDeaths");


		BonusText = GameObject.Find("BonusText").GetComponent<Text>();
		BonusText2 = GameObject.Find("BonusText2").GetComponent<Text>();
		BonusText3 = GameObject.Find("BonusText3").GetComponent<Text>();
		BonusText4 = GameObject.Find("BonusText4").GetComponent<Text>();

		TurboText = GameObject.Find("TurboText").GetComponent<Text>();
		ShieldText = GameObject.Find("ShieldText").GetComponent<Text>();
		NuclearText = GameObject.Find("NuclearText").GetComponent<Text>();
		DoubleScoreText = GameObject.Find("DoubleScoreText").GetComponent<Text>();
		SnowText = GameObject.Find("SnowText").GetComponent<Text>();
		FogText = GameObject.Find("FogText").GetComponent<Text>();
		RefillText = GameObject.Find("RefillText").GetComponent<Text>();
		InstructionText = GameObject.Find("InstructionText").GetComponent<Text>();

		FuelText = GameObject.Find("FuelText").GetComponent<Text>();
		FuelText.text = "Fuel: 100%";
		RefuelButt = GameObject.Find("RefuelButton").GetComponent<Button>();
		FireLaserButton = GameObject.Find("FireLaserButton").GetComponent<Button>();
		FireRocketsButton = GameObject.Find("FireRocketsButton").GetComponent<Button>();
		FireRailgunButton = GameObject.Find("FireRailgunButton").GetComponent<Button>();
		FireSonarButton = GameObject.Find("FireSonarButton").GetComponent<Button>();
		FirePlasmaButton = GameObject.Find("FirePlasmaButton").GetComponent<Button>();
		MP3Butt = GameObject.Find("PauseButton").GetComponent<Button>();
		LightButton = GameObject.Find("LightsButton").GetComponent<Button>();

		// A zero-duration fade hides the bonus texts at once while leaving their objects active.
		// Each bonus later sets alpha to 0.01 and fades back up to 1.
		BonusText.CrossFadeAlpha(0, 0.0f, true);
		BonusText2.CrossFadeAlpha(0, 0.0f, true);
		BonusText3.CrossFadeAlpha(0, 0.0f, true);
		BonusText4.CrossFadeAlpha(0, 0.0f, true);
		// The instruction text fades in over one second. SetInstructionTextOff, scheduled five
		// seconds later, fades it out.
		InstructionText.CrossFadeAlpha(1, 1.0f, true);

			// Everything here stays hidden until it is needed. Update re-shows the power-up
			// sprites and texts from their flags, Update shows the refuel UI when fuel is low, and
			// IntroOFF shows the pause and lights buttons.
			TurboText.gameObject.SetActive(false);
			ShieldText.gameObject.SetActive(false);
			NuclearText.gameObject.SetActive(false);
			DoubleScoreText.gameObject.SetActive(false);
			SnowText.gameObject.SetActive(false);
			FogText.gameObject.SetActive(false);
			RefillText.gameObject.SetActive(false);

			RefuelButt.gameObject.SetActive(false);
			FireLaserButton.gameObject.SetActive(false);
			FireRocketsButton.gameObject.SetActive(false);
			FireRailgunButton.gameObject.SetActive(false);
			FireSonarButton.gameObject.SetActive(false);
			FirePlasmaButton.gameObject.SetActive(false);
			MP3Butt.gameObject.SetActive(false);
			LightButton.gameObject.SetActive(false);

			TurboSprite.gameObject.SetActive(false);
			ShieldSprite.gameObject.SetActive(false);
			NuclearSprite.gameObject.SetActive(false);
			DoubleScoreSprite.gameObject.SetActive(false);
			FogGame.gameObject.SetActive(false);
			Snow.gameObject.SetActive(false);
			Rain.gameObject.SetActive(false);
			RailGunONOFF.SetActive(false);
			SonarONOFF.SetActive(false);

		Invoke("SetInstructionTextOff", 5.0f);

		if(loadOpt2Diff > 0)
		{
			difficultyhard = true;
		}

		PlayerExplosion = GameObject.FindGameObjectWithTag("PlayerExplode");
		PlayerExplosion.gameObject.SetActive(false);

		// A missing key gives 0, which matches no branch below, so the car keeps its Animator's
		// default state and the default stats.
		selectedCar = PlayerPrefs.GetInt("SelectedCars");

		// Every car starts with the laser button visible, so the repeats inside the branches
		// change nothing.
		FireLaserButton.gameObject.SetActive(true);

		// Per-car tuning: 1 gets 180 health and a 9-second turbo; 2 gets speed 7; 3 gets 150
		// health; 4 never uses fuel; 5 gets 300 health and a 25-second nuclear power-up; 7 has its
		// saved score doubled.
		if(selectedCar == 1)
		{
			animator.CrossFade("CarDelorean", 0.0f);
			playerHealth = 180;
			FireLaserButton.gameObject.SetActive(true);
		}

		if(selectedCar == 3)
		{
			animator.CrossFade ("PlayerBatIdle", 0.0f);
			playerHealth = 150;
			FireLaserButton.gameObject.SetActive(true);
		}

		if(selectedCar == 2)
		{
			animator.CrossFade ("PlayerKBIdle", 0.0f);
			carSpeed = 7.0f;
			FireLaserButton.gameObject.SetActive(true);
		}		

		if(selectedCar == 4)
		{
			animator.CrossFade ("CarFITT", 0.0f);
			FireLaserButton.gameObject.SetActive(true);
		}

		if(selectedCar == 5)
		{
			animator.CrossFade ("CarFormula1", 0.0f);
			playerHealth = 300;
			FireLaserButton.gameObject.SetActive(true);
		}

		if(selectedCar == 6)
		{
			animator.CrossFade ("CarLondon1", 0.0f);
			FireLaserButton.gameObject.SetActive(true);
		}

		if(selectedCar == 7)
		{
			animator.CrossFade ("CarCabrio1", 0.0f);
			FireLaserButton.gameObject.SetActive(true);
		}


		// Movement, fuel drain and music all wait for this call.
		Invoke("IntroOFF", 3.0f);		


		SoundManager.instance.RandomizeSfx11 (LetsDrive1, LetsDrive2, LetsDrive3, LetsDrive4, LetsDrive5);

		
	}

	void Update()
	{
		// Car 4 is refilled every frame, so its fuel never drops for more than a frame.
		if(selectedCar == 4)
		{
			playerFuel = 100;
		}
		else
		{
			// The refuel button and text appear for fuel 1 to 20. A full tank reaches 20 after 80
			// ticks, about 160 seconds. They stay visible until RefuelCar hides them.
			if(playerFuel > 0 && playerFuel < 21)
			{
				RefuelButt.gameObject.SetActive(true);
				RefillText.gameObject.SetActive(true);
			}

			// An empty tank zeroes health without calling a death path. FuelUpdate then keeps fuel
			// at 0 and hides the fire buttons. The next "Enemy Car" hit without turbo or nuclear
			// goes to the health-is-zero branch and ends the run.
			if(playerFuel < 1)
			{
				playerFuel =0;
				playerHealth = 0;
			}
		}

		if(currentPlatformAndroid)
		{
			if(loadOpt1Contr == 0)
			{
				TouchMove();
			}

			else
			{
				AccelerometerMove();
			}
		}

		else
		{
			// Keyboard path: moves the transform directly instead of setting rigidbody velocity.
			position.x += Input.GetAxis("Horizontal") * carSpeed * Time.deltaTime;

			position.x = Mathf.Clamp(position.x, -maxPos, maxPos);

			transform.position = position;
		}

		// Touch and tilt move the car through rigidbody velocity, so the clamp is reapplied here
		// every frame. Reading transform.position first keeps the y and z values that physics
		// produced.
		position = transform.position;
		position.x = Mathf.Clamp(position.x, -maxPos, maxPos);
		transform.position = position;

		// The flags are mirrored every frame, so when a timed Off method clears a flag, its sprite
		// and text disappear on the next frame.
		if(turboIsOn)
			{
				TurboSprite.gameObject.SetActive(true);
				TurboText.gameObject.SetActive(true);
			}
			else
			{
				TurboSprite.gameObject.SetActive(false);
				TurboText.gameObject.SetActive(false);
			}

			if(shieldIsOn)
			{
				ShieldSprite.gameObject.SetActive(true);
				ShieldText.gameObject.SetActive(true);
			}
			else
			{
				ShieldSprite.gameObject.SetActive(false);
				ShieldText.gameObject.SetActive(false);
			}

			if(doubleScoreIsOn)
			{
				DoubleScoreSprite.gameObject.SetActive(true);
				DoubleScoreText.gameObject.SetActive(true);
			}
			else
			{
				DoubleScoreSprite.gameObject.SetActive(false);
				DoubleScoreText.gameObject.SetActive(false);
			}

			if(nuclearIsOn)
			{
				NuclearSprite.gameObject.SetActive(true);
				NuclearText.gameObject.SetActive(true);
			}
			else
			{
				NuclearSprite.gameObject.SetActive(false);
				NuclearText.gameObject.SetActive(false);
			}
	}

	/// <summary>
	/// Each tag is tested in a separate if. One contact runs only the block whose tag matches the
	/// other object.
	/// </summary>
	void OnCollisionEnter2D(Collision2D col)
	{
		if (col.gameObject.tag == "Enemy Car")
		{
			// With turbo or nuclear on, the else branch destroys the enemy for +100 and takes no
			// health.
			if(nuclearIsOn == false && turboIsOn == false)
			{
				if(playerHealth > 0)
				{
					// The else below belongs to the difficulty if, so an active shield skips both
					// damage amounts. The hit sound and the death check still run. Normal
					// difficulty: 100 → 66 → 32 → -2, so death on the third hit. Hard: 100 → 10 →
					// -80, so death on the second hit. Car 5 on normal survives eight hits (300 -
					// 272 = 28) and dies on the ninth.
					if(shieldIsOn == false)
					if(difficultyhard == true)
					{
						playerHealth = playerHealth - 90;
					}
					else
						playerHealth = playerHealth - 34;

					SoundManager.instance.RandomizeSfx (damageSound1, damageSound2, damageSound3, damageSound4, damageSound5);

					// Death sequence, repeated in each fatal branch below. Deactivating this
					// object stops Update. The method still runs to the end: it increments deaths,
					// snapshots distance and score, adds the score to the overall total, replaces
					// the best distance and best score only when they are strictly exceeded, and
					// flushes PlayerPrefs with Save.
					if(playerHealth <= 0)
					{						
						playerHealth = 0;

						gameOver = true;

						SoundManager.instance.RandomizeSfx (PlayerExplodeSound, PlayerExplodeSound2);

						gameObject.SetActive(false);

						deathcount = deathcount + 1;

						save1 = deathcount;
						save2 = UIManager.instance.distance;
						save3 = UIManager.instance.score;

						// save3 + score doubles the score for car 7. For example, 1200 is saved as
						// 2400, both as the run's score and in the overall total.
						if(selectedCar == 7)
						{
							save3 = save3 + UIManager.instance.score;
						}

						overAllScore = PlayerPrefs.GetInt("overallScore");

						overAllScore = overAllScore + save3;

						PlayerPrefs.SetInt("overallScore", overAllScore);

						getSaveDistance = PlayerPrefs.GetInt("saveDistance");
						getSaveScore = PlayerPrefs.GetInt("saveScore");

						if(save2 > getSaveDistance)
						{
							PlayerPrefs.SetInt("saveDistance", save2);
						}

						if(save3 > getSaveScore)
						{
							PlayerPrefs.SetInt("saveScore", save3);
						}

						PlayerPrefs.SetInt("saveDeaths", save1);

						PlayerPrefs.Save();

						PlayerExplosion.gameObject.SetActive(true);

					}
				}
			
				else
				{
					// Reached when health is already 0, for example after the fuel ran out.
					// Contact with an enemy car then ends the run, even with the shield on.
					playerHealth = 0;
					gameOver = true;
					SoundManager.instance.RandomizeSfx (PlayerExplodeSound, PlayerExplodeSound2);
					gameObject.SetActive(false);
					deathcount = deathcount + 1;
					save1 = deathcount;
					save2 = UIManager.instance.distance;
					save3 = UIManager.instance.score;

					if(selectedCar == 7)
					{
						save3 = save3 + UIManager.instance.score;
					}

					overAllScore = PlayerPrefs.GetInt("overallScore");
					overAllScore = overAllScore + save3;
					PlayerPrefs.SetInt("overallScore", overAllScore);

					getSaveDistance = PlayerPrefs.GetInt("saveDistance");
					getSaveScore = PlayerPrefs.GetInt("saveScore");

					if(save2 > getSaveDistance)
					{
						PlayerPrefs.SetInt("saveDistance", save2);
					}

					if(save3 > getSaveScore)
					{
						PlayerPrefs.SetInt("saveScore", save3);
					}

					PlayerPrefs.SetInt("saveDeaths", save1);
					PlayerPrefs.Save();
					PlayerExplosion.gameObject.SetActive(true);
				}
			}

			else
			{
				// A flat +100 that the double-score flag does not change.
				UIManager.instance.score = UIManager.instance.score + 100;

				explosionNo = Random.Range(0, 1);
				Instantiate(explosions[explosionNo], col.gameObject.transform.position, transform.rotation);

				// The same clip is passed twice, so the explosion always uses explosionSound2.
				SoundManager.instance.RandomizeSfx(explosionSound2, explosionSound2);

				Destroy (col.gameObject);
			}
			
		}

		// A bonus hit only adds score and shows text; it never costs health. Without turbo or
		// nuclear, the other object is not destroyed.
		if (col.gameObject.tag == "CarHitBonus")
		{
			if(nuclearIsOn == false && turboIsOn == false)
			{
				if(doubleScoreIsOn)
				{
					UIManager.instance.score = UIManager.instance.score + 100;

					BonusText.text = "BONUS +100 POINTS!";
					// Each hit schedules its own SetBonusTextOff after two seconds. If hits come
					// closer together than that, an earlier fade-out can hide a newer message.
					BonusText.canvasRenderer.SetAlpha(0.01f);
					BonusText.CrossFadeAlpha(1, 0.3f, false);
					Invoke("SetBonusTextOff", 2.0f);
					SoundManager.instance.RandomizeSfx (damageSound1, damageSound2, damageSound3, damageSound4, damageSound5);
				}

				else
				{
					UIManager.instance.score = UIManager.instance.score + 50;

					BonusText.text = "BONUS +50 POINTS!";
					BonusText.canvasRenderer.SetAlpha(0.01f);
					BonusText.CrossFadeAlpha(1, 0.3f, false);
					Invoke("SetBonusTextOff", 2.0f);
					SoundManager.instance.RandomizeSfx (damageSound1, damageSound2, damageSound3, damageSound4, damageSound5);
				}
			}
			else
			{
				UIManager.instance.score = UIManager.instance.score + 100;

				explosionNo = Random.Range(0, 1);
				Instantiate(explosions[explosionNo], col.gameObject.transform.position, transform.rotation);

				SoundManager.instance.RandomizeSfx(explosionSound2, explosionSound2);

				Destroy (col.gameObject);
			}
			
		}

		// Same pattern as the bonus tag: +150 normally, +300 with double score, using BonusText2.
		if (col.gameObject.tag == "CarHitSpecial")
		{
			if(nuclearIsOn == false && turboIsOn == false)
			{
				if(doubleScoreIsOn)
				{
					UIManager.instance.score = UIManager.instance.score + 300;

					BonusText2.text = "AMAZING! \nGOT +300 POINTS!";
					BonusText2.canvasRenderer.SetAlpha(0.01f);
					BonusText2.CrossFadeAlpha(1, 0.3f, false);
					Invoke("SetBonusTextOff2", 2.0f);
					SoundManager.instance.RandomizeSfx (damageSound1, damageSound2, damageSound3, damageSound4, damageSound5);
				}
				else
				{
					UIManager.instance.score = UIManager.instance.score + 150;

					BonusText2.text = "AMAZING! \nGOT +150 POINTS!";
					BonusText2.canvasRenderer.SetAlpha(0.01f);
					BonusText2.CrossFadeAlpha(1, 0.3f, false);
					Invoke("SetBonusTextOff2", 2.0f);
					SoundManager.instance.RandomizeSfx (damageSound1, damageSound2, damageSound3, damageSound4, damageSound5);
				}
			}

			else
			{
				UIManager.instance.score = UIManager.instance.score + 100;

				explosionNo = Random.Range(0, 1);
				Instantiate(explosions[explosionNo], col.gameObject.transform.position, transform.rotation);

				SoundManager.instance.RandomizeSfx(explosionSound2, explosionSound2);

				Destroy (col.gameObject);
			}


			
		}

		// Same pattern: +75 normally and +140 with double score, using BonusText3.
		if (col.gameObject.tag == "CarHitSupercar")
		{
			if(nuclearIsOn == false && turboIsOn == false)
			{
				if(doubleScoreIsOn)
				{
					UIManager.instance.score = UIManager.instance.score + 140;

					BonusText3.text = "EXCELLENT! \n+140 SCORE!";
					BonusText3.canvasRenderer.SetAlpha(0.01f);
					BonusText3.CrossFadeAlpha(1, 0.3f, false);
					Invoke("SetBonusTextOff3", 2.0f);
					SoundManager.instance.RandomizeSfx (damageSound1, damageSound2, damageSound3, damageSound4, damageSound5);
				}
				else
				{
					UIManager.instance.score = UIManager.instance.score + 75;

					BonusText3.text = "EXCELLENT! \n+75 SCORE!";
					BonusText3.canvasRenderer.SetAlpha(0.01f);
					BonusText3.CrossFadeAlpha(1, 0.3f, false);
					Invoke("SetBonusTextOff3", 2.0f);
					SoundManager.instance.RandomizeSfx (damageSound1, damageSound2, damageSound3, damageSound4, damageSound5);
				}
			}
			else
			{
				UIManager.instance.score = UIManager.instance.score + 100;

				explosionNo = Random.Range(0, 1);
				Instantiate(explosions[explosionNo], col.gameObject.transform.position, transform.rotation);

				SoundManager.instance.RandomizeSfx(explosionSound2, explosionSound2);

				Destroy (col.gameObject);
			}


			
		}

		// A tank is fatal unless turbo or nuclear is on. The shield and remaining health make no
		// difference.
		if (col.gameObject.tag == "CarHitTank")
		{
			if(nuclearIsOn == false && turboIsOn == false)
			{
				playerHealth = 0;
				gameOver = true;
				SoundManager.instance.RandomizeSfx (PlayerExplodeSound, PlayerExplodeSound2);			
				gameObject.SetActive(false);

				deathcount = deathcount + 1;

				save1 = deathcount;
				save2 = UIManager.instance.distance;
				save3 = UIManager.instance.score;

				if(selectedCar == 7)
				{
					save3 = save3 + UIManager.instance.score;
				}

				overAllScore = PlayerPrefs.GetInt("overallScore");
				overAllScore = overAllScore + save3;
				PlayerPrefs.SetInt("overallScore", overAllScore);

				getSaveDistance = PlayerPrefs.GetInt("saveDistance");
				getSaveScore = PlayerPrefs.GetInt("saveScore");

				if(save2 > getSaveDistance)
				{
					PlayerPrefs.SetInt("saveDistance", save2);
				}

				if(save3 > getSaveScore)
				{
					PlayerPrefs.SetInt("saveScore", save3);
				}

				PlayerPrefs.SetInt("saveDeaths", save1);
				PlayerPrefs.Save();
				PlayerExplosion.gameObject.SetActive(true);
			}

			else
			{
				UIManager.instance.score = UIManager.instance.score + 100;

				explosionNo = Random.Range(0, 1);
				Instantiate(explosions[explosionNo], col.gameObject.transform.position, transform.rotation);

				SoundManager.instance.RandomizeSfx(explosionSound2, explosionSound2);

				Destroy (col.gameObject);
			}


			
		}

		// Oil applies whatever power-ups are active. The 200-point deduction needs a score above
		// 200, so a score of exactly 200 is left unchanged. The penalty message is shown either
		// way.
		if (col.gameObject.tag == "ObstacleOil")
		{
			SoundManager.instance.RandomizeSfx3 (skid1, skid2);

			if(UIManager.instance.score > 200)
			{
				UIManager.instance.score = UIManager.instance.score - 200;
			}

			// Health above 10 loses 10 points; health of 10 or less ends the run. For example, 12
			// → 2, and the next oil hit kills.
			if(playerHealth > 10)
			{
				playerHealth = playerHealth - 10;
			}

			else
			{
				playerHealth = 0;
				gameOver = true;
				SoundManager.instance.RandomizeSfx (PlayerExplodeSound, PlayerExplodeSound2);			
				gameObject.SetActive(false);

				deathcount = deathcount + 1;

				save1 = deathcount;
				save2 = UIManager.instance.distance;
				save3 = UIManager.instance.score;

				if(selectedCar == 7)
				{
					save3 = save3 + UIManager.instance.score;
				}

				overAllScore = PlayerPrefs.GetInt("overallScore");
				overAllScore = overAllScore + save3;
				PlayerPrefs.SetInt("overallScore", overAllScore);

				getSaveDistance = PlayerPrefs.GetInt("saveDistance");
				getSaveScore = PlayerPrefs.GetInt("saveScore");

				if(save2 > getSaveDistance)
				{
					PlayerPrefs.SetInt("saveDistance", save2);
				}

				if(save3 > getSaveScore)
				{
					PlayerPrefs.SetInt("saveScore", save3);
				}

				PlayerPrefs.SetInt("saveDeaths", save1);
				PlayerPrefs.Save();
				PlayerExplosion.gameObject.SetActive(true);
			}

			BonusText4.text = "Ouch! \nMinus -200 Points!";
			BonusText4.canvasRenderer.SetAlpha(0.01f);
			BonusText4.CrossFadeAlpha(1, 0.3f, false);
			Invoke("SetBonusTextOff4", 2.0f);
			Destroy (col.gameObject);
		}


		// An animal applies whatever power-ups are active.
		if (col.gameObject.tag == "ObstacleAnimal")
		{
			SoundManager.instance.RandomizeSfx3 (skid1, skid2);

			if(UIManager.instance.score >= 5000)
			{
				UIManager.instance.score = UIManager.instance.score - 5000;
			}

			else
			{
				int penalty = UIManager.instance.score;
				if(penalty > 5000)
				{
					penalty = 5000;
				}
				UIManager.instance.score = UIManager.instance.score - penalty;
			}

			// Health above 35 loses 35 points; health of 35 or less ends the run.
			if(playerHealth > 35)
			{
				playerHealth = playerHealth - 35;
			}

			else
			{
				playerHealth = 0;
				gameOver = true;
				SoundManager.instance.RandomizeSfx (PlayerExplodeSound, PlayerExplodeSound2);			
				gameObject.SetActive(false);

				deathcount = deathcount + 1;

				save1 = deathcount;
				save2 = UIManager.instance.distance;
				save3 = UIManager.instance.score;

				if(selectedCar == 7)
				{
					save3 = save3 + UIManager.instance.score;
				}

				overAllScore = PlayerPrefs.GetInt("overallScore");
				overAllScore = overAllScore + save3;
				PlayerPrefs.SetInt("overallScore", overAllScore);

				getSaveDistance = PlayerPrefs.GetInt("saveDistance");
				getSaveScore = PlayerPrefs.GetInt("saveScore");

				if(save2 > getSaveDistance)
				{
					PlayerPrefs.SetInt("saveDistance", save2);
				}

				if(save3 > getSaveScore)
				{
					PlayerPrefs.SetInt("saveScore", save3);
				}

				PlayerPrefs.SetInt("saveDeaths", save1);
				PlayerPrefs.Save();
				PlayerExplosion.gameObject.SetActive(true);
			}

			BonusText4.text = "Don't kill animals! \n-5000 Score!";
			BonusText4.canvasRenderer.SetAlpha(0.01f);
			BonusText4.CrossFadeAlpha(1, 0.3f, false);
			Invoke("SetBonusTextOff4", 2.0f);
			Destroy (col.gameObject);
		}

		// Each pickup schedules its own TurboOff, so a second barrel does not extend the first. On
		// a 4-second turbo, a barrel taken at t=3 still ends the turbo at t=4.
		if (col.gameObject.tag == "TurboBarrel")
		{
			turboIsOn = true;
			SoundManager.instance.PlaySingle2 (TurboShieldAudio);

			if(selectedCar == 1)
			{
				Invoke("TurboOff", 9.0f);
			}
			else
			Invoke("TurboOff", 4.0f);
			Destroy (col.gameObject);
		}

		if (col.gameObject.tag == "ShieldBarrel")
		{
			shieldIsOn = true;
			SoundManager.instance.PlaySingle2 (TurboShieldAudio);
			Invoke("ShieldOff", 7.0f);
			Destroy (col.gameObject);
		}

		// Heals only when health is below 100, but adds the full 35, so 90 becomes 125. Cars that
		// start above 100 get nothing from repairs until their health drops below 100.
		if (col.gameObject.tag == "Repair")
		{
			if(playerHealth < 100)
			{
				playerHealth = playerHealth + 35;
			}
			SoundManager.instance.PlaySingle2 (RepairAudio);
			Destroy (col.gameObject);
		}

		if (col.gameObject.tag == "RandomWeapon")
		{
			// The integer Random.Range gives 1 to 5. Each value shows exactly one fire button and
			// sets the matching weaponSelected.
			int randomW = Random.Range (1, 6);

			if(randomW == 1)
			{
				instance.FireLaserButton.gameObject.SetActive(true);	
				instance.FireSonarButton.gameObject.SetActive(false);
				instance.FirePlasmaButton.gameObject.SetActive(false);	
				instance.FireRocketsButton.gameObject.SetActive(false);
				instance.FireRailgunButton.gameObject.SetActive(false);
				weaponSelected = 1;
			}

			if(randomW == 2)
			{
				instance.FireLaserButton.gameObject.SetActive(false);	
				instance.FireSonarButton.gameObject.SetActive(false);
				instance.FirePlasmaButton.gameObject.SetActive(false);	
				instance.FireRocketsButton.gameObject.SetActive(true);
				instance.FireRailgunButton.gameObject.SetActive(false);
				weaponSelected = 2;
			}

			if(randomW == 3)
			{
				instance.FireLaserButton.gameObject.SetActive(false);	
				instance.FireSonarButton.gameObject.SetActive(false);
				instance.FirePlasmaButton.gameObject.SetActive(true);	
				instance.FireRocketsButton.gameObject.SetActive(false);
				instance.FireRailgunButton.gameObject.SetActive(false);
				weaponSelected = 3;
			}

			if(randomW == 4)
			{
				instance.FireLaserButton.gameObject.SetActive(false);	
				instance.FireSonarButton.gameObject.SetActive(true);
				instance.FirePlasmaButton.gameObject.SetActive(false);	
				instance.FireRocketsButton.gameObject.SetActive(false);
				instance.FireRailgunButton.gameObject.SetActive(false);
				weaponSelected = 4;
			}

			if(randomW == 5)
			{
				instance.FireLaserButton.gameObject.SetActive(false);	
				instance.FireSonarButton.gameObject.SetActive(false);
				instance.FirePlasmaButton.gameObject.SetActive(false);	
				instance.FireRocketsButton.gameObject.SetActive(false);
				instance.FireRailgunButton.gameObject.SetActive(true);
				weaponSelected = 5;
			}

			SoundManager.instance.PlaySingle2 (TurboShieldAudio);
			Destroy (col.gameObject);

		}

		if (col.gameObject.tag == "DoubleExpBarr")
		{
			doubleScoreIsOn = true;
			SoundManager.instance.PlaySingle2 (TurboShieldAudio);
			Invoke("DoubleExpOff", 9.0f);
			Destroy (col.gameObject);
		}

		// Car 5 keeps nuclear for 25 seconds; other cars keep it for 9. Repeat pickups overlap in
		// the same way as turbo pickups.
		if (col.gameObject.tag == "NuclearBarrel")
		{
			nuclearIsOn = true;
			SoundManager.instance.PlaySingle2 (TurboShieldAudio);
			if(selectedCar == 5)
			{
				Invoke("NuclearOff", 25.0f);
			}

			else
				Invoke("NuclearOff", 9.0f);

			Destroy (col.gameObject);
		}

			
	}

	/// <summary>
	/// Tilt control with a dead zone of ±0.1 on the x acceleration; inside it the car stops. This
	/// path uses the silent Move*2 methods, because it runs every frame.
	/// </summary>
	void AccelerometerMove()
	{
		float tilt = Input.acceleration.x;

		if (tilt < -0.1f)
			MoveLeft2();
		else if(tilt > 0.1f)
			MoveRight2();
		else
			SetVelocityZero();
	}

	/// <summary>
	/// Only the first touch counts, and velocity is set only on its Began phase. The car keeps that
	/// velocity while the finger stays down and stops once no touch remains. A touch exactly at the
	/// middle x is ignored.
	/// </summary>
	void TouchMove()
	{
		if(Input.touchCount>0)
		{
			Touch touch = Input.GetTouch(0);

			// Screen.width / 2 is integer division before the float conversion, so a 1081-pixel
			// screen splits at 540.
			float middle = Screen.width/2; 

			if(touch.position.x< middle && touch.phase == TouchPhase.Began){
				MoveLeft();

			}
			else if (touch.position.x > middle && touch.phase == TouchPhase.Began)
			{
				MoveRight();
			}
		}

		else
		{
			SetVelocityZero();
		}
	}	


	/// <summary>
	/// Sets velocity and plays a move sound. Does nothing during the intro.
	/// </summary>
	public void MoveLeft()
	{	
	if(introIsOn == false)
	{
		rb.velocity = new Vector2(-carSpeed, 0f);
		SoundManager.instance.RandomizeSfx5 (carMove1, carMove2, carMove3);
	}

		
	}

	public void MoveLeft2()
	{	
		if(introIsOn == false)
		{
			rb.velocity = new Vector2(-carSpeed, 0f);
		}
	}

	public void MoveRight()
	{	
		if(introIsOn == false)
		{
			rb.velocity = new Vector2(carSpeed, 0f);
			SoundManager.instance.RandomizeSfx5 (carMove1, carMove2, carMove3);
		}
	}

	public void MoveRight2()
	{	
		if(introIsOn == false)
		{
			rb.velocity = new Vector2(carSpeed, 0f);
		}
	}

	/// <summary>
	/// Not gated by introIsOn, so the car can be stopped even during the intro.
	/// </summary>
	public void SetVelocityZero()
	{
		rb.velocity = Vector2.zero;		
	}

	/// <summary>
	/// Toggles the lights: it fires the matching animator trigger, flips lightsOff, and shows or
	/// hides the light sprite.
	/// </summary>
	public void LightsOn()
	{
		if(lightsOff)
			{
				animator.SetTrigger("LightsON");
				lightsOff = false;
				MyLight.gameObject.SetActive(true);
			}
			else
			{
				animator.SetTrigger("LightsOFF");
				lightsOff = true;
				MyLight.gameObject.SetActive(false);
			}

			SoundManager.instance.PlaySingle4 (ButtonClicking);
	}

	/// <summary>
	/// The four SetBonusTextOff methods and SetInstructionTextOff are called through Invoke by
	/// name, so renaming any of them breaks the string calls that refer to it.
	/// </summary>
	void SetBonusTextOff()
	{
		BonusText.CrossFadeAlpha(0, 0.3f, false);
	}

	void SetBonusTextOff2()
	{
		BonusText2.CrossFadeAlpha(0, 0.3f, false);
	}

	void SetBonusTextOff3()
	{
		BonusText3.CrossFadeAlpha(0, 0.3f, false);
	}

	void SetBonusTextOff4()
	{
		BonusText4.CrossFadeAlpha(0, 0.3f, false);
	}

	void SetInstructionTextOff()
	{
		InstructionText.CrossFadeAlpha(0, 0.3f, true);
	}

	/// <summary>
	/// Runs every two seconds from IntroOFF. While the car has health it removes one fuel point and
	/// updates the text. Once health is 0, it pins fuel at 0 and hides every fire button on each
	/// tick.
	/// </summary>
	public void FuelUpdate()
	{
		if(playerHealth > 0)
		{
			playerFuel--;

			FuelText.text = "Fuel: " + playerFuel + "%";
		}

		else
		{
			playerFuel = 0;
			FuelText.text = "Fuel: " + playerFuel + "%";
			instance.FireLaserButton.gameObject.SetActive(false);	
			instance.FireSonarButton.gameObject.SetActive(false);
			instance.FirePlasmaButton.gameObject.SetActive(false);	
			instance.FireRocketsButton.gameObject.SetActive(false);
			instance.FireRailgunButton.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Restores a full tank and hides the low-fuel UI that Update showed.
	/// </summary>
	public void RefuelCar()
	{
		playerFuel = 100;
		FuelText.text = "Fuel: " + playerFuel + " %";
		RefuelButt.gameObject.SetActive(false);
		RefillText.gameObject.SetActive(false);

		SoundManager.instance.PlaySingle4 (Refuel);
	}

	/// <summary>
	/// TurboOff, ShieldOff, DoubleExpOff and NuclearOff only clear their flag. They are called
	/// through Invoke by name, and Update hides the matching sprite and text on the next frame.
	/// </summary>
	public void TurboOff()
	{
		turboIsOn = false;
	}

	public void ShieldOff()
	{
		shieldIsOn = false;	
	}

	public void DoubleExpOff()
	{
		doubleScoreIsOn = false;	
	}

	public void NuclearOff()
	{
		nuclearIsOn = false;	
	}

	/// <summary>
	/// Hides the explosion object that the death paths show.
	/// </summary>
	public void ExplosionOff()
	{
		PlayerExplosion.gameObject.SetActive(false);
	}

	public void IntroOFF()
	{		
		introIsOn = false;

		// Fuel starts draining two seconds after the intro ends.
		InvokeRepeating("FuelUpdate", 2.0f, 2.0f);

		// The integer Random.Range excludes its upper bound, so values 0 to 3 can come up here.
		randomMusic = Random.Range(0,4);
		// Exactly one of the four music sources plays and the other three stop.
		if(randomMusic == 0)
		{
			SoundManager.instance.musicSourceMain.Play();
			SoundManager.instance.musicSourceMain2.Stop();
			SoundManager.instance.musicSourceMain3.Stop();
			SoundManager.instance.musicSourceMain4.Stop();
		}

		if(randomMusic == 1)
		{
			SoundManager.instance.musicSourceMain.Stop();
			SoundManager.instance.musicSourceMain2.Play();
			SoundManager.instance.musicSourceMain3.Stop();
			SoundManager.instance.musicSourceMain4.Stop();
		}

		if(randomMusic == 2)
		{
			SoundManager.instance.musicSourceMain.Stop();
			SoundManager.instance.musicSourceMain2.Stop();
			SoundManager.instance.musicSourceMain3.Play();
			SoundManager.instance.musicSourceMain4.Stop();
		}

		if(randomMusic == 3)
		{
			SoundManager.instance.musicSourceMain.Stop();
			SoundManager.instance.musicSourceMain2.Stop();
			SoundManager.instance.musicSourceMain3.Stop();
			SoundManager.instance.musicSourceMain4.Play();
		}
		
		// The pause and lights buttons appear only once the intro is over.
		MP3Butt.gameObject.SetActive(true);
		LightButton.gameObject.SetActive(true);
	}

	/// <summary>
	/// Steps to the next track, wrapping 3 to 0. For example, 3 → 4 → 0, which plays
	/// musicSourceMain and stops the rest.
	/// </summary>
	public void Mp3PlayerLol()
	{
		randomMusic++;
		if(randomMusic == 4)
		{
			randomMusic = 0;
		}
		if(randomMusic == 0)
		{
			SoundManager.instance.musicSourceMain.Play();
			SoundManager.instance.musicSourceMain2.Stop();
			SoundManager.instance.musicSourceMain3.Stop();
			SoundManager.instance.musicSourceMain4.Stop();
		}

		if(randomMusic == 1)
		{
			SoundManager.instance.musicSourceMain.Stop();
			SoundManager.instance.musicSourceMain2.Play();
			SoundManager.instance.musicSourceMain3.Stop();
			SoundManager.instance.musicSourceMain4.Stop();
		}

		if(randomMusic == 2)
		{
			SoundManager.instance.musicSourceMain.Stop();
			SoundManager.instance.musicSourceMain2.Stop();
			SoundManager.instance.musicSourceMain3.Play();
			SoundManager.instance.musicSourceMain4.Stop();
		}

		if(randomMusic == 3)
		{
			SoundManager.instance.musicSourceMain.Stop();
			SoundManager.instance.musicSourceMain2.Stop();
			SoundManager.instance.musicSourceMain3.Stop();
			SoundManager.instance.musicSourceMain4.Play();
		}

		SoundManager.instance.PlaySingle4 (ButtonClicking);

	}
}
