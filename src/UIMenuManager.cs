/*
 * Runs a car game's main menu by switching Unity UI buttons and texts on and off. Start looks up
 * every control by its scene name and hides all of them except a waiting button, and three seconds
 * later DisplayStuffButton shows the main menu. Button handlers open the options, garage or
 * highscore panels, and OptionsOff returns to the main menu by hiding every panel control. Cash,
 * car ownership, the selected car and option settings are kept in PlayerPrefs, and the select and
 * buy handlers read and write it directly.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIMenuManager : MonoBehaviour
{
    /// <summary>
    /// PlaySingle sets this source's clip before playing it, so a new clip cuts off any clip still
    /// playing here.
    /// </summary>
    public AudioSource playbuttonSource;
    /// <summary>
    /// Click sound that most handlers play first.
    /// </summary>
    public AudioSource buttonSource;
    /// <summary>
    /// Menu music, which GameLoadOn stops.
    /// </summary>
    public AudioSource Music1Menu;
    public AudioClip CarDoor;

    public Button PlayButton;
    public Button MyGarageButton;
    public Button OptionsButton;
    public Button HighscoreButton;
    public Button ExitButton;

    public Button BacktoMenuButton;
    public Button ChangeDiffButton;
    public Button ChangeControlsButton;

    public Button SelectLamboButton;
    public Button SelectDeloreonButton;
    public Button SelectBatButton;
    public Button SelectKillbikeButton;
    public Button SelectKITT;
    public Button SelectFormula1;
    public Button SelectCabrio;
    public Button SelectLondonTaxi;

    public Button CarsShopButton;

    public Button PleaseWaitButton;

    public Button BuyDeloreonButton;
    public Button BuyBatButton;
    public Button BuyKillbikeButton;
    public Button BuyKITT;
    public Button BuyFormula1;
    public Button BuyCabrio;
    public Button BuyLondonTaxi;

    public Text CarCrashedText;
    public Text BestScoreText;
    public Text BestDistanceText;
    public Text DifficultyText;
    public Text ControlsText;
    public Text OverAllScoreText;
    public Text GameLoadText;
    public Text ShopText;
    public Text ShopText2;

    /// <summary>
    /// Copies of the saved "HasCar1" to "HasCar7" flags, reloaded each time MyGarage opens. Only
    /// the value 1 counts as owned; any other value, including the default 0 for a key that was
    /// never saved, shows the buy button instead.
    /// </summary>
    public int playerHasCar1;
    public int playerHasCar2;
    public int playerHasCar3;
    public int playerHasCar4;
    public int playerHasCar5;
    public int playerHasCar6;
    public int playerHasCar7;
    /// <summary>
    /// Loaded from "SelectedCars" in Start. The select handlers write PlayerPrefs directly and
    /// leave this field unchanged.
    /// </summary>
    public int selectedCarPlayer;

    /// <summary>
    /// Saved option values read in Start; any positive value stands for Hard or Accelero.
    /// </summary>
    public int controlSave2;
    public int difficultySave2;

    /// <summary>
    /// Working copy of the saved "overallScore". Every method that reads it loads it fresh from
    /// PlayerPrefs first.
    /// </summary>
    public int cash;

    public Animator animator2;

    /// <summary>
    /// Two-state toggles where 100 goes with Touch or Easy and 30 with Accelero or Hard. The change
    /// handlers split the two states at 50: any value above 50 becomes 30, and any other value
    /// becomes 100.
    /// </summary>
    public int androidControlAcce = 100;
    public int androidDifficultyLol = 100;

    void Start()
    {
        // GameObject.Find returns only active objects, so all lookups must run before the hiding
        // calls below. If a scene object is missing or renamed, Find returns null, GetComponent on
        // it throws, and the rest of Start does not run.
        CarCrashedText = GameObject.Find("BestCarCrashText").GetComponent<Text>();
        BestScoreText = GameObject.Find("BestScoreText").GetComponent<Text>();
        BestDistanceText = GameObject.Find("BestDistanceText").GetComponent<Text>();
        OverAllScoreText = GameObject.Find("OverAllScoreText").GetComponent<Text>();
        ShopText = GameObject.Find("ShopText").GetComponent<Text>();
        ShopText2 = GameObject.Find("ShopText2").GetComponent<Text>();
        GameLoadText = GameObject.Find("GameLoadText").GetComponent<Text>();

        DifficultyText = GameObject.Find("OptionDifficultyText").GetComponent<Text>();
        ControlsText = GameObject.Find("OptionControlsText").GetComponent<Text>();

        PlayButton = GameObject.Find("PlayButton").GetComponent<Button>();
        MyGarageButton = GameObject.Find("MyGarageButton").GetComponent<Button>();
        OptionsButton = GameObject.Find("OptionsButton").GetComponent<Button>();
        HighscoreButton = GameObject.Find("HighScoreButton").GetComponent<Button>();
        ExitButton = GameObject.Find("ExitButton").GetComponent<Button>();

        BacktoMenuButton = GameObject.Find("BackMenuButton").GetComponent<Button>();
        ChangeDiffButton = GameObject.Find("ChangeDiffButton").GetComponent<Button>();
        ChangeControlsButton = GameObject.Find("ChangeControlsButton").GetComponent<Button>();
        PleaseWaitButton = GameObject.Find("PleaseWaitButton").GetComponent<Button>();

        SelectLamboButton = GameObject.Find("SelectLamboButton").GetComponent<Button>();
        SelectDeloreonButton = GameObject.Find("SelectDeloreon").GetComponent<Button>();
        SelectBatButton = GameObject.Find("SelectBatmobile").GetComponent<Button>();
        SelectKillbikeButton = GameObject.Find("SelectBlackMamba").GetComponent<Button>();
        SelectKITT = GameObject.Find("SelectKITT").GetComponent<Button>();
        SelectFormula1 = GameObject.Find("SelectFormula1").GetComponent<Button>();
        SelectCabrio = GameObject.Find("SelectCabrio").GetComponent<Button>();
        SelectLondonTaxi = GameObject.Find("SelectLondonTaxi").GetComponent<Button>();

        BuyDeloreonButton = GameObject.Find("BuyDeloreon").GetComponent<Button>();
        BuyBatButton = GameObject.Find("BuyBatmobile").GetComponent<Button>();
        BuyKillbikeButton = GameObject.Find("BuyBlackMamba").GetComponent<Button>();
        BuyKITT = GameObject.Find("BuyKITT").GetComponent<Button>();
        BuyFormula1 = GameObject.Find("BuyFormula1").GetComponent<Button>();
        BuyCabrio = GameObject.Find("BuyCabrio").GetComponent<Button>();
        BuyLondonTaxi = GameObject.Find("BuyLondonTaxi").GetComponent<Button>();

        CarsShopButton = GameObject.Find("CarsNiceButton").GetComponent<Button>();

        // This animator is found by tag, not by name; EasterEgg fires its trigger.
        animator2 = GameObject.FindGameObjectWithTag("AnimFrodo").GetComponent<Animator>();

        // Hides every panel control so that only the please-wait button shows until
        // DisplayStuffButton runs.
        BacktoMenuButton.gameObject.SetActive(false);
        ChangeDiffButton.gameObject.SetActive(false);
        ChangeControlsButton.gameObject.SetActive(false);

        SelectLamboButton.gameObject.SetActive(false);
        SelectDeloreonButton.gameObject.SetActive(false);
        SelectBatButton.gameObject.SetActive(false);
        SelectKillbikeButton.gameObject.SetActive(false);
        SelectKITT.gameObject.SetActive(false);
        SelectFormula1.gameObject.SetActive(false);
        SelectCabrio.gameObject.SetActive(false);
        SelectLondonTaxi.gameObject.SetActive(false);

        BuyDeloreonButton.gameObject.SetActive(false);
        BuyBatButton.gameObject.SetActive(false);
        BuyKillbikeButton.gameObject.SetActive(false);
        BuyKITT.gameObject.SetActive(false);
        BuyFormula1.gameObject.SetActive(false);
        BuyCabrio.gameObject.SetActive(false);
        BuyLondonTaxi.gameObject.SetActive(false);

        CarCrashedText.gameObject.SetActive(false);
        BestScoreText.gameObject.SetActive(false);
        BestDistanceText.gameObject.SetActive(false);
        OverAllScoreText.gameObject.SetActive(false);

        GameLoadText.gameObject.SetActive(false);

        ShopText.gameObject.SetActive(false);
        ShopText2.gameObject.SetActive(false);

        CarsShopButton.gameObject.SetActive(false);

        PleaseWaitButton.gameObject.SetActive(true);

        // PlayerPrefs.GetInt returns 0 for a key that was never saved. On a first run all three
        // values are 0, so both toggles keep their default of 100.
        controlSave2 = PlayerPrefs.GetInt("controlSave");
        difficultySave2 = PlayerPrefs.GetInt("difficultySave");
        selectedCarPlayer = PlayerPrefs.GetInt("SelectedCars");

        // The main menu buttons stay hidden for now; the delayed call below shows them.
        PlayButton.gameObject.SetActive(false);
        MyGarageButton.gameObject.SetActive(false);
        OptionsButton.gameObject.SetActive(false);
        HighscoreButton.gameObject.SetActive(false);
        ExitButton.gameObject.SetActive(false);

        // Invoke finds the method by its string name, so renaming DisplayStuffButton leaves this
        // three-second call with nothing to run.
        Invoke("DisplayStuffButton", 3);

        // Only a positive saved value changes a label and the flip state behind it. At zero,
        // whatever text the scene holds is kept.
        if (difficultySave2 > 0)
        {
            DifficultyText.text = ("Difficulty: Hard");
            androidDifficultyLol = 30;
        }
        if (controlSave2 > 0)
        {
            ControlsText.text = ("Controls: Accelero");
            androidControlAcce = 30;
        }


        // The labels get their text before they are hidden, so the text is already correct when
        // OptionsOn shows them.
        DifficultyText.gameObject.SetActive(false);
        ControlsText.gameObject.SetActive(false);

    }

    void Update()
    {


    }

    /// <summary>
    /// Replaces the main menu with the options panel. The labels keep the text last set by Start or
    /// by the change handlers.
    /// </summary>
    public void OptionsOn()
    {
        buttonSource.Play();

        PlayButton.gameObject.SetActive(false);
        MyGarageButton.gameObject.SetActive(false);
        OptionsButton.gameObject.SetActive(false);
        HighscoreButton.gameObject.SetActive(false);
        ExitButton.gameObject.SetActive(false);

        BacktoMenuButton.gameObject.SetActive(true);
        ChangeDiffButton.gameObject.SetActive(true);
        ChangeControlsButton.gameObject.SetActive(true);

        DifficultyText.gameObject.SetActive(true);
        ControlsText.gameObject.SetActive(true);
    }

    /// <summary>
    /// Opens the garage and shows the current cash. Each of the seven purchasable cars gets either
    /// its select button or its buy button, depending on its saved flag. The first car has no flag,
    /// and its select button is always shown.
    /// </summary>
    public void MyGarage()
    {
        buttonSource.Play();

        PlayButton.gameObject.SetActive(false);
        MyGarageButton.gameObject.SetActive(false);
        OptionsButton.gameObject.SetActive(false);
        HighscoreButton.gameObject.SetActive(false);
        ExitButton.gameObject.SetActive(false);

        ShopText.gameObject.SetActive(true);
        ShopText2.gameObject.SetActive(true);

        BacktoMenuButton.gameObject.SetActive(true);
        OverAllScoreText.gameObject.SetActive(true);
        CarsShopButton.gameObject.SetActive(true);

        cash = PlayerPrefs.GetInt("overallScore");
        OverAllScoreText.text = ("Cash: " + cash);

        SelectLamboButton.gameObject.SetActive(true);

        // Flag numbers do not match the "SelectedCars" indices. HasCar1 is Deloreon, 2 Batmobile,
        // 3 Black Mamba, 4 KITT, 5 Formula1, 6 Cabrio and 7 London Taxi. The select handlers
        // instead store Black Mamba as 2, Batmobile as 3, London Taxi as 6 and Cabrio as 7.
        playerHasCar1 = PlayerPrefs.GetInt("HasCar1");
        playerHasCar2 = PlayerPrefs.GetInt("HasCar2");
        playerHasCar3 = PlayerPrefs.GetInt("HasCar3");
        playerHasCar4 = PlayerPrefs.GetInt("HasCar4");
        playerHasCar5 = PlayerPrefs.GetInt("HasCar5");
        playerHasCar6 = PlayerPrefs.GetInt("HasCar6");
        playerHasCar7 = PlayerPrefs.GetInt("HasCar7");


        if (playerHasCar1 == 1)
        {
            SelectDeloreonButton.gameObject.SetActive(true);
            BuyDeloreonButton.gameObject.SetActive(false);
        }
        else
        {
            SelectDeloreonButton.gameObject.SetActive(false);
            BuyDeloreonButton.gameObject.SetActive(true);
        }
        if (playerHasCar2 == 1)
        {
            SelectBatButton.gameObject.SetActive(true);
            BuyBatButton.gameObject.SetActive(false);
        }
        else
        {
            SelectBatButton.gameObject.SetActive(false);
            BuyBatButton.gameObject.SetActive(true);
        }
        if (playerHasCar3 == 1)
        {
            SelectKillbikeButton.gameObject.SetActive(true);
            BuyKillbikeButton.gameObject.SetActive(false);
        }
        else
        {
            SelectKillbikeButton.gameObject.SetActive(false);
            BuyKillbikeButton.gameObject.SetActive(true);
        }
        if (playerHasCar4 == 1)
        {
            SelectKITT.gameObject.SetActive(true);
            BuyKITT.gameObject.SetActive(false);
        }
        else
        {
            SelectKITT.gameObject.SetActive(false);
            BuyKITT.gameObject.SetActive(true);
        }
        if (playerHasCar5 == 1)
        {
            SelectFormula1.gameObject.SetActive(true);
            BuyFormula1.gameObject.SetActive(false);
        }
        else
        {
            SelectFormula1.gameObject.SetActive(false);
            BuyFormula1.gameObject.SetActive(true);
        }
        if (playerHasCar6 == 1)
        {
            SelectCabrio.gameObject.SetActive(true);
            BuyCabrio.gameObject.SetActive(false);
        }
        else
        {
            SelectCabrio.gameObject.SetActive(false);
            BuyCabrio.gameObject.SetActive(true);
        }
        if (playerHasCar7 == 1)
        {
            SelectLondonTaxi.gameObject.SetActive(true);
            BuyLondonTaxi.gameObject.SetActive(false);
        }
        else
        {
            SelectLondonTaxi.gameObject.SetActive(false);
            BuyLondonTaxi.gameObject.SetActive(true);
        }
    }

        /// <summary>
        /// Returns to the main menu from any panel by hiding every options, garage and highscore
        /// control. Any control added to those panels has to be hidden here as well.
        /// </summary>
        public void OptionsOff()
    {
        buttonSource.Play();

        PlayButton.gameObject.SetActive(true);
        MyGarageButton.gameObject.SetActive(true);
        OptionsButton.gameObject.SetActive(true);
        HighscoreButton.gameObject.SetActive(true);
        ExitButton.gameObject.SetActive(true);

        ShopText.gameObject.SetActive(false);
        ShopText2.gameObject.SetActive(false);

        BacktoMenuButton.gameObject.SetActive(false);
        ChangeDiffButton.gameObject.SetActive(false);
        ChangeControlsButton.gameObject.SetActive(false);

        CarCrashedText.gameObject.SetActive(false);
        BestScoreText.gameObject.SetActive(false);
        BestDistanceText.gameObject.SetActive(false);
        OverAllScoreText.gameObject.SetActive(false);
        DifficultyText.gameObject.SetActive(false);
        ControlsText.gameObject.SetActive(false);

        CarsShopButton.gameObject.SetActive(false);

        SelectLamboButton.gameObject.SetActive(false);
        SelectDeloreonButton.gameObject.SetActive(false);
        SelectBatButton.gameObject.SetActive(false);
        SelectKillbikeButton.gameObject.SetActive(false);
        SelectKITT.gameObject.SetActive(false);
        SelectFormula1.gameObject.SetActive(false);
        SelectCabrio.gameObject.SetActive(false);
        SelectLondonTaxi.gameObject.SetActive(false);

        BuyDeloreonButton.gameObject.SetActive(false);
        BuyBatButton.gameObject.SetActive(false);
        BuyKillbikeButton.gameObject.SetActive(false);
        BuyKITT.gameObject.SetActive(false);
        BuyFormula1.gameObject.SetActive(false);
        BuyCabrio.gameObject.SetActive(false);
        BuyLondonTaxi.gameObject.SetActive(false);
    }

    /// <summary>
    /// Shows the stats panel. Cash comes from PlayerPrefs, while crashes, score and distance come
    /// from UIManager.instance; if that is null, these reads throw.
    /// </summary>
    public void HighscoreOn()
    {
        buttonSource.Play();

        PlayButton.gameObject.SetActive(false);
        MyGarageButton.gameObject.SetActive(false);
        OptionsButton.gameObject.SetActive(false);
        HighscoreButton.gameObject.SetActive(false);
        ExitButton.gameObject.SetActive(false);

        BacktoMenuButton.gameObject.SetActive(true);
        CarCrashedText.gameObject.SetActive(true);
        BestScoreText.gameObject.SetActive(true);
        BestDistanceText.gameObject.SetActive(true);
        OverAllScoreText.gameObject.SetActive(true);

        cash = PlayerPrefs.GetInt("overallScore");

        OverAllScoreText.text = ("Cash: " + cash);

        CarCrashedText.text = ("Cars Crashed: " + UIManager.instance.saveDeaths);
        BestScoreText.text = ("Best Score: " + UIManager.instance.saveScore);
        BestDistanceText.text = ("Best Distance: " + UIManager.instance.saveDistance);
    }

    /// <summary>
    /// Flips between Hard (30) and Easy (100). Starting from 100, one press gives 30 and "Hard",
    /// and a second press gives 100 and "Easy". Only the field and the label change; nothing is
    /// written to PlayerPrefs.
    /// </summary>
    public void ChangeDifficulty()
    {
        buttonSource.Play();

        if (androidDifficultyLol > 50)
        {
            androidDifficultyLol = 30;
            DifficultyText.text = ("Difficulty: Hard");
        }

        else
        {
            androidDifficultyLol = 100;
            DifficultyText.text = ("Difficulty: Easy");
        }

    }

    /// <summary>
    /// Uses the same two-state flip as ChangeDifficulty, between Accelero (30) and Touch (100).
    /// Nothing is saved here either.
    /// </summary>
    public void ChangeControls()
    {
        buttonSource.Play();

        if (androidControlAcce > 50)
        {
            androidControlAcce = 30;
            ControlsText.text = ("Controls: Accelero");
        }
        else
        {
            androidControlAcce = 100;
            ControlsText.text = ("Controls: Touch");
        }
    }

    /// <summary>
    /// Plays only the click and changes no controls.
    /// </summary>
    public void BacktoMenu()
    {
        buttonSource.Play();

    }
    /// <summary>
    /// Fires the "VelvalorPushMenu" trigger on the animator found by tag in Start.
    /// </summary>
    public void EasterEgg()
    {
        buttonSource.Play();
        animator2.SetTrigger("VelvalorPushMenu");

    }

    /// <summary>
    /// Shows the loading text, plays the door clip through playbuttonSource and stops the menu
    /// music. It loads nothing itself.
    /// </summary>
    public void GameLoadOn()
    {
        GameLoadText.gameObject.SetActive(true);
        PlaySingle(CarDoor);
        Music1Menu.Stop();
    }

    /// <summary>
    /// The base car needs no purchase. It stores index 0 and saves straight away so the choice
    /// persists.
    /// </summary>
    public void SelectLambo()
    {
        buttonSource.Play();
        ShopText.text = ("Selected car: Lamborini.");
        ShopText2.text = ("Looks nice!");
        PlayerPrefs.SetInt("SelectedCars", 0);
        PlayerPrefs.Save();
    }
    public void SelectDeloreon()
    {
        buttonSource.Play();
        ShopText.text = ("Selected car: De'Loreon.");
        ShopText2.text = ("Double Turbo and 180 Health.");
        PlayerPrefs.SetInt("SelectedCars", 1);
        PlayerPrefs.Save();
    }
    /// <summary>
    /// Every buy handler follows one pattern. It reloads cash and shows the car's perk text, and
    /// only if cash is strictly above the price does it subtract the price, set the ownership flag,
    /// save, and swap the buy button for the select button. Example: 400000 leaves 50000, and
    /// exactly 350000 is refused.
    /// </summary>
    public void BuyDeloreon()
    {
        buttonSource.Play();
        cash = PlayerPrefs.GetInt("overallScore");
        ShopText2.text = ("Double Turbo and 180 Health.");
        if (cash > 350000)
        {
            cash = cash - 350000;
            ShopText.text = ("Bought De'Loreon for 350 K cash.");
            // Both keys are set before a single Save call.
            PlayerPrefs.SetInt("overallScore", cash);
            PlayerPrefs.SetInt("HasCar1", 1);
            PlayerPrefs.Save();

            // OverAllScoreText is not updated here, so it shows the old cash until MyGarage or
            // HighscoreOn runs again.
            SelectDeloreonButton.gameObject.SetActive(true);
            BuyDeloreonButton.gameObject.SetActive(false);
        }
        else
        {
            // A refused purchase leaves both the cash and the flag unchanged.
            ShopText.text = ("This car costs 350 K $, get more.");
        }
    }
    public void SelectBlackMamba()
    {
        buttonSource.Play();
        ShopText.text = ("Selected bike: Kill Bike.");
        ShopText2.text = ("Faster turning.");
        PlayerPrefs.SetInt("SelectedCars", 2);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Price is 150000. Success sets HasCar3, the Black Mamba's flag, although that car is selected
    /// as index 2.
    /// </summary>
    public void BuyBlackMamba()
    {
        buttonSource.Play();
        ShopText2.text = ("Faster turning.");
        cash = PlayerPrefs.GetInt("overallScore");
        if (cash > 150000)
        {
            cash = cash - 150000;
            ShopText.text = ("Bought bike for 150 K cash.");
            PlayerPrefs.SetInt("overallScore", cash);
            PlayerPrefs.SetInt("HasCar3", 1);
            PlayerPrefs.Save();

            SelectKillbikeButton.gameObject.SetActive(true);
            BuyKillbikeButton.gameObject.SetActive(false);
        }
        else
        {
            ShopText.text = ("This bike costs 150 K $, get more.");
        }
    }
    public void SelectBatmobile()
    {
        buttonSource.Play();
        ShopText.text = ("Selected bike: Batdog Mobile.");
        ShopText2.text = ("Weapons and 150 Health.");
        PlayerPrefs.SetInt("SelectedCars", 3);
        PlayerPrefs.Save();
    }
    /// <summary>
    /// Price is 400000. Success sets HasCar2, while the Batmobile is selected as index 3; for
    /// example, cash of 500000 leaves 100000.
    /// </summary>
    public void BuyBatmobile()
    {
        buttonSource.Play();
        ShopText2.text = ("Weapons and 150 Health.");
        cash = PlayerPrefs.GetInt("overallScore");
        if (cash > 400000)
        {
            cash = cash - 400000;
            ShopText.text = ("Bought car for 400 K cash.");
            PlayerPrefs.SetInt("overallScore", cash);
            PlayerPrefs.SetInt("HasCar2", 1);
            PlayerPrefs.Save();

            SelectBatButton.gameObject.SetActive(true);
            BuyBatButton.gameObject.SetActive(false);
        }
        else
        {
            ShopText.text = ("This car costs 400 K $, get more.");
        }
    }
    //KITT Store
    public void Select1KITT()
    {
        // Stores index 4, which matches the HasCar4 flag used by Buy1KITT.
        buttonSource.Play();
        ShopText.text = ("Selected car: F.I.T.T.");
        ShopText2.text = ("Unlimited Fuel and Weapons.");
        PlayerPrefs.SetInt("SelectedCars", 4);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Price is 700000, and success sets HasCar4.
    /// </summary>
    public void Buy1KITT()
    {
        buttonSource.Play();
        ShopText2.text = ("Unlimited Fuel and Weapons.");
        cash = PlayerPrefs.GetInt("overallScore");
        if (cash > 700000)
        {
            cash = cash - 700000;
            ShopText.text = ("Bought car for 700 K cash.");
            PlayerPrefs.SetInt("overallScore", cash);
            PlayerPrefs.SetInt("HasCar4", 1);
            PlayerPrefs.Save();

            SelectKITT.gameObject.SetActive(true);
            BuyKITT.gameObject.SetActive(false);
        }
        else
        {
            ShopText.text = ("This car costs 700 K $, get more.");
        }
    }

    public void Select1Formula1()
    {
        buttonSource.Play();
        ShopText.text = ("Selected car: Formula 1.");
        ShopText2.text = ("Power Up Bonus, 300 HP, Weapons.");
        PlayerPrefs.SetInt("SelectedCars", 5);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Price is 900000, the highest in the shop, and success sets HasCar5.
    /// </summary>
    public void Buy1Formula1()
    {
        buttonSource.Play();
        ShopText2.text = ("Power Up Bonus, 300 HP, Weapons.");
        cash = PlayerPrefs.GetInt("overallScore");
        if (cash > 900000)
        {
            cash = cash - 900000;
            ShopText.text = ("Bought car for 900 K cash.");
            PlayerPrefs.SetInt("overallScore", cash);
            PlayerPrefs.SetInt("HasCar5", 1);
            PlayerPrefs.Save();

            SelectFormula1.gameObject.SetActive(true);
            BuyFormula1.gameObject.SetActive(false);
        }
        else
        {
            ShopText.text = ("This car costs 900 K $, get more.");
        }
    }

    public void Select1LondonTaxi()
    {
        buttonSource.Play();
        ShopText.text = ("Selected car: London Taxi.");
        ShopText2.text = ("Snow Tires and Fog Light.");
        PlayerPrefs.SetInt("SelectedCars", 6);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Price is 100000. Success sets HasCar7, while the taxi is selected as index 6.
    /// </summary>
    public void Buy1LondonTaxi()
    {
        buttonSource.Play();
        ShopText2.text = ("Snow Tires and Fog Light.");
        cash = PlayerPrefs.GetInt("overallScore");
        if (cash > 100000)
        {
            cash = cash - 100000;
            ShopText.text = ("Bought car for 100 K cash.");
            PlayerPrefs.SetInt("overallScore", cash);
            PlayerPrefs.SetInt("HasCar7", 1);
            PlayerPrefs.Save();

            SelectLondonTaxi.gameObject.SetActive(true);
            BuyLondonTaxi.gameObject.SetActive(false);
        }
        else
        {
            ShopText.text = ("This car costs 100 K $, get more.");
        }
    }
    public void Select1Cabrio()
    {
        buttonSource.Play();
        ShopText.text = ("Selected car: Porsch Cabrio.");
        ShopText2.text = ("Distance Score Bonus.");
        PlayerPrefs.SetInt("SelectedCars", 7);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Price is 75000, the lowest in the shop. Success sets HasCar6, while the Cabrio is selected
    /// as index 7; cash of 80000 leaves 5000, and exactly 75000 is refused.
    /// </summary>
    public void Buy1Cabrio()
    {
        buttonSource.Play();
        ShopText2.text = ("Distance Score Bonus.");
        cash = PlayerPrefs.GetInt("overallScore");
        if (cash > 75000)
        {
            cash = cash - 75000;
            ShopText.text = ("Bought car for 75 K cash.");
            PlayerPrefs.SetInt("overallScore", cash);
            PlayerPrefs.SetInt("HasCar6", 1);
            PlayerPrefs.Save();

            SelectCabrio.gameObject.SetActive(true);
            BuyCabrio.gameObject.SetActive(false);
        }
        else
        {
            ShopText.text = ("This car costs 75 K $, get more.");
        }
    }
    /// <summary>
    /// Sets the source's clip before playing, so any clip still playing on playbuttonSource stops.
    /// </summary>
    public void PlaySingle(AudioClip clip)
    {
        playbuttonSource.clip = clip;
        playbuttonSource.Play();
    }

    /// <summary>
    /// Start schedules this for three seconds in. It ends the waiting state by showing the five
    /// main buttons and hiding the please-wait button.
    /// </summary>
    public void DisplayStuffButton()
    {
        PlayButton.gameObject.SetActive(true);
        MyGarageButton.gameObject.SetActive(true);
        OptionsButton.gameObject.SetActive(true);
        HighscoreButton.gameObject.SetActive(true);
        ExitButton.gameObject.SetActive(true);
        PleaseWaitButton.gameObject.SetActive(false);
    }

}
