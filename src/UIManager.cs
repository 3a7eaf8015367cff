using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIManager : MonoBehaviour
{
    public static UIManager instance = null;
    public static bool isGameStart; //Boolean value used for starting the game by bike controller
    public UIScrollView levelScrollView; //Level Panel scrollview reference
    public UIPanel homePanel; //home panel reference
    public UIPanel levelPanel; //levelPanel panel reference
    public UIPanel mainPanel; //mainPanel panel reference
    public UIPanel loadingpanel; //loadingpanel panel reference
    public UIPanel inGamePlayPanel; //inGamePlayPanel panel reference
    public UIPanel pausePanel; //pausePanel panel reference
    public UIPanel levelCompletePanel; //levelCompletePanel panel reference
    public UIPanel gameOverPanel; //gameOverPanel panel reference
    public UIPanel fadepanel; //panel faded in and out when replaying a level
    public UIPanel bikeSelectionPanel;
    public UIPanel instructionPanel; //instruction panel reference
    public GameObject setting;
    public GameObject home;
    public UISprite checkmarkON;
    public UISprite checkmarkOFF;
    public GameObject[] Levels; //level gameobjects
    public int[] minScore; //minimum score required per level to obtain 1 star

    public int[] coinsPerLevel; //coins per level

    public List<Transform> Bikes;//bike transform objects for bike changing option
    public UILabel flipLabel; //Label in pause panel to display the number of flips

    public UILabel levelDisplay; //label defining current level number in loading panel

    public UILabel collectedCoins; //label in ingameplay to display collected number of coins in current level

    public UILabel scoreDisplay; //label in ingameplay to display the score in current level
    public Transform coinImage; // image of coin used in ingameplay to show the collected number of coins 



    public GameObject levelScreen1; //first level screen
    public GameObject levelScreen2; //second level screen
    public GameObject levelScreen3; //third level screen
    public UISlider loadingSlider; //seekbar used in loadin level for loading progress display 
    public Transform leftArrow; //left arrow sprite shown in levelpanel to view next or previous level sets
    public Transform rightArrow; //right arrow sprite shown in levelpanel to view next or previous level sets

    public Transform bikeLeftArrow; //left arrow sprite shown for bike selection to view previous bikes
    public Transform bikeRightArrow; //right arrow sprite shown for bike selection to view next bikes

    public Transform play; //Play title 
    public Transform settings; //Settings title 
    public Transform upgrades; //upGrades title 
    public GameObject NextlevelButton; //Next level button in levelcomplete panel
    private TweenPosition homePanelPosition; //Tween position positioning home panel in new position using tween component
    private TweenPosition levelPanelPosition; //Tween position positioning levelpanel in new position using tween component
    private TweenPosition playPosition; //Tween position positioning play title in new position using tween component
    private TweenPosition settingsPosition; //Tween position positioning settings title in new position using tween component
    private TweenPosition upgradesPosition; //Tween position positioning upGrades title in new position using tween component    
    private int reachedLevelNumber; //reached level number

    public static string currentLevelName; //string containg name of current level
    public static int currentLevel; //current level number

    private DataStore ds; //custom script to store all the data
    private string data;

    private bool canContinueOnEscape; // boolean value used in back button

    public static bool isLeftOrRight; //boolean value for bike selection panel

    public int bikeCounter;

    public bool isRepositionedBike;

    public Vector3 newBikePos;
    public UISlider Temp;

    public static int adscounter;
    static int launchCount = 0;

    int count;
    bool LevelCompleteCheck;
    public static int gameoverads;
    void OnApplicationPause(bool pauseStatus)
    {
    }
    void Awake()
    {
        Application.targetFrameRate = 60;  //framerate of game
        // The last UIManager to wake becomes the shared instance.
        instance = this;
        if (PlayerPrefs.HasKey("LevelCompleted"))
        {
            // "LevelCompleted" holds the last completed level, so the next one is reachable. With
            // no saved key, only level 1 is open.
            reachedLevelNumber = PlayerPrefs.GetInt("LevelCompleted") + 1;
        }
        else
        {
            reachedLevelNumber = 1;
        }


        //getting reached level number from playerprefs
        Debug.Log("Reached level number : " + PlayerPrefs.GetInt("LevelCompleted"));
        Debug.Log("Reached level number : " + reachedLevelNumber);
        DataManager.OnStart(reachedLevelNumber);

        isGameStart = false;

    }
    // Use this for initialization
    void Start()
    {
        adscounter = 0;
        if (Application.internetReachability != NetworkReachability.NotReachable
           && Application.platform != RuntimePlatform.OSXEditor)
        {
            // launchCount is static and alternates between 1 and 0 on each online start.
            launchCount++;
            if (launchCount == 2)
            {
                launchCount = 0;
            }
        }

        homePanelPosition = this.homePanel.GetComponent<TweenPosition>();
        levelPanelPosition = this.levelPanel.GetComponent<TweenPosition>();
        playPosition = this.play.GetComponent<TweenPosition>();
        settingsPosition = this.settings.GetComponent<TweenPosition>();
        upgradesPosition = this.upgrades.GetComponent<TweenPosition>();

        this.leftArrow.gameObject.SetActive(false);

        if (!PlayerPrefs.HasKey("SOUND"))
        {
            // Sound is on by default the first time the game runs.
            PlayerPrefs.SetString("SOUND", "ON");
        }

        isLeftOrRight = true;
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (inGamePlayPanel.gameObject.activeSelf)
            {
                OnPause();
                // With the paused time scale, this 0.000001 s wait takes about 60 frames, about a
                // second at 60 fps. Until then canContinueOnEscape stays false, so the same Escape
                // press cannot resume the game further down.
                StartCoroutine("AllowContinueOnEscape");
            }
            // An alpha of exactly 1 is what marks the level panel as showing here.
            if (levelPanel.alpha == 1)
            {
                OnBack();

            }
            if (pausePanel.gameObject.activeSelf && canContinueOnEscape)
            {
                OnContinue();
            }
            if (setting.gameObject.activeSelf)
            {
                OnSettingBack();
            }

            // Scene index 0 is the start scene, and Escape quits the application there. This runs
            // after the checks above in the same frame.
            if (Application.loadedLevel < 1)
            {
                Application.Quit();
            }
        }

        scoreDisplay.text = BikeController.score.ToString();
        // The level list moves in pages of 1000 units, from 0 to -1000 to -2000. The limits of -1
        // and -1900 leave slack around the first and last page.
        if (SpringPanel.instance.target.x > -1) //left and right arrow of levelpanel are deactivated and activateda according to level scrollview
        {
            this.leftArrow.gameObject.SetActive(false);
            this.rightArrow.gameObject.SetActive(true);
        }
        else if (SpringPanel.instance.target.x < -1900)
        {

            this.leftArrow.gameObject.SetActive(true);
            this.rightArrow.gameObject.SetActive(false);
        }
        else
        {
            this.leftArrow.gameObject.SetActive(true);
            this.rightArrow.gameObject.SetActive(true);
        }


        // Hiding the arrows at each end keeps bikeCounter between 0 and Bikes.Count - 1.
        if (bikeCounter == Bikes.Count - 1)
        {
            this.bikeRightArrow.gameObject.SetActive(false);
        }
        else
        {
            this.bikeRightArrow.gameObject.SetActive(true);
        }
        if (bikeCounter == 0)
        {
            this.bikeLeftArrow.gameObject.SetActive(false);
        }
        else
        {
            this.bikeLeftArrow.gameObject.SetActive(true);
        }
    }


    /*
    * OnUpgrade() method - when click on upgrades, home panel get disable and bike selection panel get select
    * */
    public void OnupGrade()
    {
        this.homePanel.gameObject.SetActive(false);
        this.bikeSelectionPanel.gameObject.SetActive(true);
    }

    IEnumerator AllowContinueOnEscape() //boolean value used in back buttonfunction
    {
        yield return new WaitForSeconds(0.000001f);
        canContinueOnEscape = true;
    }


    /*
    * OnLevelSelect method - Used for selecting the level in levelpanel click on it
    * */
    public void OnLevelSelect()
    {
        // A level starts only when the second child of the pressed button is inactive. While that
        // child is active, the press does nothing.
        if (!UIButton.current.transform.GetChild(1).gameObject.activeSelf)
        {
            currentLevelName = UIButton.current.name;
            // Level buttons and scenes must be named "Level" followed by the number, because the
            // number is read from the sixth character on. For example, "Level12" gives 12.
            currentLevel = int.Parse(currentLevelName.Substring(5));
            Debug.Log("Level " + currentLevel);
            this.loadingpanel.gameObject.SetActive(true);
            StartCoroutine("LoadLevel");
            // The panels are hidden by alpha while loading and set back to 1 once the level
            // starts.
            levelPanel.alpha = 0;
            homePanel.alpha = 0;
            AdsManager.SharedObject().ShowAdmobInterstitial();
        }
    }

    IEnumerator LoadLevel() //used in loadin levelpanel when level si selected loading the level gameobjects based on level number selected
    {
        this.levelDisplay.text = "Level " + currentLevel;
        Application.LoadLevelAsync(currentLevelName);
        // The bar fills on a random timer and does not read the async load's progress. It rises on
        // average 0.25 per second, so it takes about 4 seconds. The loop ends only once the slider
        // holds exactly 1, so it relies on the slider clamping its value.
        while (loadingSlider.value != 1)
        {
            loadingSlider.value = loadingSlider.value + Time.deltaTime * Random.Range(0, 0.5f);
            yield return 0;
        }

        yield return new WaitForSeconds(0.5f);

        this.levelPanel.gameObject.SetActive(false);
        this.homePanel.gameObject.SetActive(false);
        this.loadingpanel.gameObject.SetActive(false);
        this.mainPanel.gameObject.SetActive(false);
        BikeController.coinsCollected = 0;
        BikeController.score = 0;
        levelPanel.alpha = 1;
        homePanel.alpha = 1;

        //Activating the ingameplaypanel and starting game
        this.inGamePlayPanel.gameObject.SetActive(true);
        isGameStart = true;
        SoundManger.instance.EngineSound();
        BikeController.score = 0;
        BikeController.coinsCollected = 0;
        // Level numbers start at 1 and the arrays start at 0, so level n uses entry n - 1.
        this.collectedCoins.text = "" + 0 + "/" + coinsPerLevel[currentLevel - 1];



        // The instruction panel is shown only the first time a level is loaded.
        if (!PlayerPrefs.HasKey("isForFirstTime"))
        {
            this.instructionPanel.gameObject.SetActive(true);
            PlayerPrefs.SetInt("isForFirstTime", 1);
        }
        if (Application.internetReachability != NetworkReachability.NotReachable
          && Application.platform != RuntimePlatform.OSXEditor)
        {
            LevelCompleteCheck = false;
        }

    }
    /*
     * OnHelp() method  -used for displaying instruction panel by clikcing help button or clicking first time play
     * */
    public void OnHelp()
    {
        this.homePanel.gameObject.SetActive(false);
        this.instructionPanel.gameObject.SetActive(true);
        this.instructionPanel.transform.GetChild(1).gameObject.SetActive(true);
    }

    /*
     * OnHelpback() method  -used for  back btn
     * */
    public void OnHelpback()
    {
        this.instructionPanel.transform.GetChild(1).gameObject.SetActive(false);
        this.homePanel.gameObject.SetActive(true);
        this.instructionPanel.gameObject.SetActive(false);
    }


    public void OnMoreGames()
    {
        Application.OpenURL("market://search?q=pub:" + Application.companyName);
    }

    public void OnReview()
    {
        Application.OpenURL("market://details?id=" + Application.bundleIdentifier);
    }

    /*
    *OnNextLevel()- method for getting next level when clicked on Next button on Levelcomplete panel
    * */
    public void OnNextLevel()
    {
        BikeController.score = 0;
        BikeController.coinsCollected = 0;
        ResetStars();  //setting the positon of stars to zero on leve complete panel
        // The slider must go back to 0 here. If it stayed at 1, the loading loop would end at
        // once.
        loadingSlider.value = 0;
        this.mainPanel.gameObject.SetActive(true);
        this.loadingpanel.gameObject.SetActive(true);
        levelCompletePanel.alpha = 0;
        // The next scene name is built from the current one. For example, "Level7" becomes
        // "Level8", so that scene must exist.
        currentLevel = int.Parse(currentLevelName.Substring(5)); //value of the next level is incremented
        currentLevel = currentLevel + 1;
        currentLevelName = "Level" + currentLevel; //next level's name fetching
        Debug.Log("OnNext");
        StartCoroutine("LoadLevel");
        adscounter = 0;
    }


    /*
    *OnBack()-method for back btn on level panel
    * */
    public void OnBack()
    {
        homePanelPosition.PlayReverse();
        levelPanelPosition.PlayReverse();
        // The staggered delays of 0.8, 1.0 and 1.2 s bring the titles back one after another. This
        // reverses the slide done in OnPlay.
        playPosition.delay = 0.8f;
        settingsPosition.delay = 1.0f;
        upgradesPosition.delay = 1.2f;

        playPosition.Play();
        settingsPosition.Play();
        upgradesPosition.Play();

        print("Back");


    }

    /*
    *OnRepos()-method for regenerating the new bike if it crashed
    * */
    public void OnRepos()
    {
        isGameStart = false;
        BikeController.instance.characterRagdoll.SetActive(false);
        this.gameOverPanel.gameObject.SetActive(false);
        this.inGamePlayPanel.gameObject.SetActive(true);
        GameManager.instance.GenrateNewBike();
        SoundManger.instance.EngineSound();
        StartCoroutine(WaitToRegenerateBike());
    }

    IEnumerator WaitToRegenerateBike()
    {
        float i = 0;

        // isGameStart stays false for 0.7 s of scaled time after the new bike is generated.
        while (i < 0.7f)
        {
            i = i + Time.deltaTime;
            yield return 0;
        }

        isGameStart = true;
        print("ggggggggggggggggBack");
    }


    /*
    *OnReset()- used when sometimes the bike struck in terrain and it does not move even after input
    * */
    public void OnReset()
    {
        print("eeeeeeeeeeeeeeeee");
        Application.LoadLevel(0);
    }

    public void OnSettingBack()
    {
        home.gameObject.SetActive(true);
        setting.gameObject.SetActive(false);
    }
    public void OnSetting()
    {
        home.gameObject.SetActive(false);
        setting.gameObject.SetActive(true);
    }




    /*
    *OnPlay()-method used OnPlay in homepanel
    * */
    public void OnPlay()
    {
        this.levelPanel.gameObject.SetActive(true);
        playPosition.delay = 0.8f;
        settingsPosition.delay = 0.8f;
        upgradesPosition.delay = 0.8f;

        playPosition.PlayReverse();
        settingsPosition.PlayReverse();
        upgradesPosition.PlayReverse();

        homePanelPosition.Play();
        levelPanelPosition.Play();

    }

    IEnumerator ScreenChange()
    {
        while (homePanel.alpha > 0)
        {
            homePanel.alpha = homePanel.alpha - Time.deltaTime * 0.5f;
            levelPanel.alpha = levelPanel.alpha + Time.deltaTime * 0.5f;
            yield return 0;
        }
    }

    public void OnLeftArrow()
    {
        this.rightArrow.gameObject.SetActive(true);
        levelScrollView.GetComponent<SpringPanel>().enabled = true;
        // One press moves the level list by one page of 1000 units.
        SpringPanel.instance.target.x = SpringPanel.instance.target.x + 1000;

        if (SpringPanel.instance.target.x > -1)
        {
            this.leftArrow.gameObject.SetActive(false);
        }
    }

    public void OnRightArrow()
    {
        this.leftArrow.gameObject.SetActive(true);
        levelScrollView.GetComponent<SpringPanel>().enabled = true;
        SpringPanel.instance.target.x = SpringPanel.instance.target.x - 1000;

        if (SpringPanel.instance.target.x < -1900)
        {
            this.rightArrow.gameObject.SetActive(false);
        }
    }


    /*
    *OnPause()-method for pause btn in inplay panel
    * */
    public void OnPause()
    {
        // The time scale is set very low instead of 0, so scaled timers still advance slowly.
        Time.timeScale = 0.000001f;
        this.pausePanel.gameObject.SetActive(true);
        this.inGamePlayPanel.gameObject.SetActive(false);
    }

    /*
    *OnContinue()-method for continue btn in continue panel
    * */
    public void OnContinue()
    {
        Time.timeScale = 1;
        canContinueOnEscape = false;
        this.pausePanel.gameObject.SetActive(false);
        this.inGamePlayPanel.gameObject.SetActive(true);
    }

    /*
     * OnReplay() method - for replay btn in continue panel and gameover panel
     * */
    public void OnReplay()
    {
        print("OnReplay");
        adscounter = 0;
        BikeController.score = 0;
        BikeController.coinsCollected = 0;
        ResetStars();
        this.gameOverPanel.gameObject.SetActive(false);
        this.pausePanel.gameObject.SetActive(false);
        loadingSlider.value = 0;
        Time.timeScale = 1;
        fadepanel.gameObject.SetActive(true);
        StartCoroutine(FadeInOut());
    }

    IEnumerator FadeInOut()
    {
        // The fade loops wait for alpha to be exactly 1 or 0, so they rely on the panel clamping
        // alpha to that range.
        while (fadepanel.alpha != 1)
        {
            fadepanel.alpha = fadepanel.alpha + Time.deltaTime;
            yield return 0;
        }
        var async = Application.LoadLevelAsync(currentLevelName);
        // The fade back in starts only after the scene has finished loading.
        yield return async;
        while (fadepanel.alpha != 0)
        {
            fadepanel.alpha = fadepanel.alpha - Time.deltaTime;
            yield return 0;
        }
        yield return new WaitForSeconds(0.5f);
        this.levelPanel.gameObject.SetActive(false);
        this.homePanel.gameObject.SetActive(false);
        this.loadingpanel.gameObject.SetActive(false);
        this.mainPanel.gameObject.SetActive(false);
        levelPanel.alpha = 1;
        homePanel.alpha = 1;

        //Activating the ingameplaypanel and starting game
        this.inGamePlayPanel.gameObject.SetActive(true);
        isGameStart = true;
        SoundManger.instance.EngineSound();

        if (Application.internetReachability != NetworkReachability.NotReachable
          && Application.platform != RuntimePlatform.OSXEditor)
        {
            LevelCompleteCheck = false;
        }
    }


    /*
    * OnMenu()- method for menu button on pause and level complete panel
    * */
    public void OnMenu()
    {
        Time.timeScale = 1;
        ResetStars();
        Application.LoadLevel("StartScene");

    }



    /*
    *OnGameComplete()-method for oni gamecomplete panel it displays the level complete
   * */
    public void OnGameComplete()
    {
        count++;
        if (Application.internetReachability != NetworkReachability.NotReachable
        && Application.platform != RuntimePlatform.OSXEditor && !LevelCompleteCheck)
        {
            // LevelCompleteCheck is cleared on each level load while online. So this branch runs
            // at most once per loaded level.
            LevelCompleteCheck = true;
            if (count == 5)
            {
                count = 0;
            }
        }
        isGameStart = false;
        this.inGamePlayPanel.gameObject.SetActive(false);
        // Level 30 is treated as the last level, so the Next button is hidden there.
        if (currentLevel == 30)
        {
            NextlevelButton.SetActive(false);
        }
        levelCompletePanel.alpha = 1;
        StartCoroutine("ScoreCounting"); //starting the coroutine  which does the score couting to total score
    }





    void ResetStars()
    {

        // The stars are cleared only while the level complete panel is active. When it is
        // inactive, nothing changes.
        if (levelCompletePanel.gameObject.activeSelf) //to setting the scale of stars to zero on leve complete panel
        {
            for (int i = 0; i < 3; i++)
            {
                LevelComplete.instance.stars[i].transform.GetChild(0).localScale = Vector3.zero;
            }
            levelCompletePanel.alpha = 0;

        }
    }
    /*
     * ScoreCounting()- counts the score up on the level complete panel and awards the stars
    * */
    IEnumerator ScoreCounting()
    {
        // The shown score counts up by 20 per frame and stops at the final score. For example,
        // with a score of 1250 and minScore 400, star 1 comes above 400 and star 2 above 900. Star
        // 3 would need more than 1400, so the result is 2 stars.
        int stars = 0;
        int counter = 0;
        // With a score of 0 the loop never runs, and 0 stars are passed on.
        while (counter != BikeController.score)
        {

            counter = counter + 20;
            if (counter > BikeController.score)
            {
                counter = BikeController.score;
            }

            // The checks use strict greater-than, so a score exactly equal to minScore earns no
            // star.
            if (stars == 0 && counter > minScore[currentLevel - 1]) //based on score and level first star is placed
            {
                LevelComplete.instance.stars[0].transform.GetChild(0).gameObject.SetActive(true);
                LevelComplete.instance.stars[0].transform.GetChild(0).GetComponent<TweenScale>().Play();
                SoundManger.instance.StarSound();
                stars = 1;
            }

            if (stars == 1 && counter > minScore[currentLevel - 1] + 500)
            {
                LevelComplete.instance.stars[1].transform.GetChild(0).gameObject.SetActive(true);
                LevelComplete.instance.stars[1].transform.GetChild(0).GetComponent<TweenScale>().Play();
                SoundManger.instance.StarSound();
                stars = 2;
            }
            if (stars == 2 && counter > minScore[currentLevel - 1] + 1000)
            {
                LevelComplete.instance.stars[2].transform.GetChild(0).gameObject.SetActive(true);
                LevelComplete.instance.stars[2].transform.GetChild(0).GetComponent<TweenScale>().Play();
                SoundManger.instance.StarSound();
                stars = 3;
            }
            LevelComplete.instance.score.text = counter.ToString();
            yield return 0;
        }

        // Progress is saved only after counting reaches the final score.
        reachedLevelNumber = DataManager.OnLevelComplete(currentLevel, currentLevelName, stars);//the reached level number is also calculated
    }


    /*
     * OnGameOver()- method for gameover panel to display its panel
     */
    public void OnGameOver()
    {
        // gameoverads is static, so the count carries across scene loads. An interstitial shows on
        // every third game over.
        gameoverads++;

        if (gameoverads == 3)
        {
            gameoverads = 0;
            AdsManager.SharedObject().ShowAdmobInterstitial();
            print("gameoverads");
        }
        this.inGamePlayPanel.gameObject.SetActive(false);
        this.gameOverPanel.gameObject.SetActive(true);
    }
    public void OnSoundOnOff()
    {
        // The sound buttons must be named exactly "ON" or "OFF". Any other name leaves the setting
        // as it was.
        if (UIButton.current.name.Equals("ON"))
        {
            PlayerPrefs.SetString("SOUND", "ON");
        }
        if (UIButton.current.name.Equals("OFF"))
        {
            PlayerPrefs.SetString("SOUND", "OFF");
        }
    }

    public void OnLeftArrowBike()
    {
        // isLeftOrRight blocks a new slide until moveBike finishes. This stops the offsets from
        // piling up while bikes are still moving.
        if (isLeftOrRight)
        {

            bikeCounter--;
            isLeftOrRight = false;
            foreach (Transform bike in Bikes)
            {
                StartCoroutine(moveBike(bike, (bike.localPosition - new Vector3(1000, 0, 0))));

            }
        }
    }
    public void OnRightArrowBike()
    {
        if (isLeftOrRight)
        {
            bikeCounter++;
            isLeftOrRight = false;
            foreach (Transform bike in Bikes)
            {
                StartCoroutine(moveBike(bike, (bike.localPosition + new Vector3(1000, 0, 0))));
            }
        }
    }
    public void OnSelectBike()
    {
        this.homePanel.gameObject.SetActive(true);
        this.mainPanel.gameObject.SetActive(true);
        this.bikeSelectionPanel.gameObject.SetActive(false);

    }

    IEnumerator moveBike(Transform bike, Vector3 newPos)
    {
        float i = 0;

        while (i < 1)
        {
            i = i + Time.deltaTime;
            // The lerp runs from the current position with a growing t. Lerp clamps t at 1, so the
            // last frame puts the bike exactly on newPos.
            bike.localPosition = Vector3.Lerp(bike.localPosition, newPos, i);
            yield return 0;
        }

        // Every bike's coroutine sets this, so the first one to finish unlocks the arrows.
        isLeftOrRight = true;
    }

}
