using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The jobs of the game, each typed into the example's start scene as a player would.
public class JobTests
{
    readonly StringWriter output = new StringWriter();

    public JobTests() // a first run: no saved progress
    {
        Console.SetOut(output);
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1;
        Engine.quitting = false;
        UIManager.gameoverads = 0;
        BikeController.score = 0;
        Host.Start();
    }

    static UIManager UI => UIManager.instance;
    static string[] Open => UI.Levels.Where(l => !l.GetComponent<LevelEditor>().levelLock.activeSelf).Select(l => l.name).ToArray();
    static bool Shown(UIPanel panel) => panel.gameObject.activeSelf && panel.alpha > 0;

    // Runs the commands and returns what they printed.
    string Run(params string[] commands)
    {
        output.GetStringBuilder().Clear();
        foreach (var command in commands) Host.Run(command);
        return output.ToString();
    }

    void InLevel(int level) => Run("OnLevelSelect Level" + level, "wait 6");

    void Restart(int levelCompleted)
    {
        PlayerPrefs.SetInt("LevelCompleted", levelCompleted);
        Run("OnReset");
    }

    [Fact]
    public void StartOpensLevel1OnAFirstRunAndTheSavedProgressLater()
    {
        Assert.Equal(new[] { "Level1" }, Open);
        Assert.Equal("{\"levelNo\":1,\"isLevelLocked\":false,\"isLevelCompleted\":false,\"star\":0}", PlayerPrefs.GetString("Lvl1"));
        Assert.Equal("{\"levelNo\":30,\"isLevelLocked\":true,\"isLevelCompleted\":false,\"star\":0}", PlayerPrefs.GetString("Lvl30"));
        Assert.Equal("ON", PlayerPrefs.GetString("SOUND"));
        Restart(3);
        Assert.Equal(new[] { "Level1", "Level2", "Level3", "Level4" }, Open);
    }

    [Fact]
    public void Level30OpensOnceLevel29IsDoneAndHasNoNextButton()
    {
        Restart(29);
        Assert.Equal(30, Open.Length);
        InLevel(30);
        Run("OnGameComplete");
        Assert.False(UI.NextlevelButton.activeSelf);
    }

    [Fact]
    public void PlayShowsTheLevelPanelAndBackOrEscapeGoesHome()
    {
        Run("OnPlay", "wait 2.5");
        Assert.True(Shown(UI.levelPanel));
        Assert.Equal(UI.homePanel.GetComponent<TweenPosition>().to, UI.homePanel.transform.localPosition);
        Assert.Equal(UI.play.GetComponent<TweenPosition>().from, UI.play.localPosition);
        Run("OnBack", "wait 2.5");
        Assert.Equal(UI.homePanel.GetComponent<TweenPosition>().from, UI.homePanel.transform.localPosition);
        Assert.Equal(UI.upgrades.GetComponent<TweenPosition>().to, UI.upgrades.localPosition);
        Run("OnPlay", "wait 2.5", "Escape");
        Assert.True(Engine.quitting);
        Engine.quitting = false;
        Run("wait 2.5");
        Assert.Equal(UI.levelPanel.GetComponent<TweenPosition>().from, UI.levelPanel.transform.localPosition);
    }

    [Fact]
    public void LevelArrowsMoveTheLevelListAPage()
    {
        Run("OnRightArrow", "wait 1");
        Assert.Equal(-1000, UI.levelScrollView.transform.localPosition.x);
        Run("OnLeftArrow", "wait 1");
        Assert.Equal(0, UI.levelScrollView.transform.localPosition.x);
    }

    [Fact]
    public void LevelArrowsHideOnTheFirstAndLastPage()
    {
        Run("OnRightArrow", "OnRightArrow");
        Assert.Equal(-2000, SpringPanel.instance.target.x);
        Assert.False(UI.rightArrow.gameObject.activeSelf);
        Assert.True(UI.leftArrow.gameObject.activeSelf);
        Run("OnLeftArrow", "OnLeftArrow");
        Assert.False(UI.leftArrow.gameObject.activeSelf);
        Assert.True(UI.rightArrow.gameObject.activeSelf);
    }

    [Fact]
    public void SelectingALevelLoadsItAfterTheLoadingBar()
    {
        var shown = Run("OnLevelSelect Level1", "wait 3");
        Assert.True(Shown(UI.loadingpanel));
        Assert.Equal("Level 1", UI.levelDisplay.text);
        Assert.Contains("Ad shown: AdMob interstitial YOUR_ADMOB_INTERSTITIAL_ID", shown);
        Run("wait 3");
        Assert.False(UI.loadingpanel.gameObject.activeSelf);
        Assert.True(Shown(UI.inGamePlayPanel));
        Assert.Equal("0/10", UI.collectedCoins.text);
        Assert.True(SoundManger.instance.engineAudio.isPlaying);
        Assert.True(UI.instructionPanel.gameObject.activeSelf);
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void ALockedLevelDoesNothing()
    {
        Run("OnLevelSelect Level2", "wait 6");
        Assert.False(UI.loadingpanel.gameObject.activeSelf);
        Assert.Equal(0, Application.loadedLevel);
    }

    [Fact]
    public void TheScoreShowsInGame()
    {
        Run("score 900");
        Assert.Equal("900", UI.scoreDisplay.text);
    }

    [Fact]
    public void PauseAndContinue()
    {
        InLevel(1);
        Run("OnPause");
        Assert.Equal(0.000001f, Time.timeScale);
        Assert.True(Shown(UI.pausePanel));
        Assert.False(UI.inGamePlayPanel.gameObject.activeSelf);
        Run("OnContinue");
        Assert.Equal(1, Time.timeScale);
        Assert.True(Shown(UI.inGamePlayPanel));
    }

    [Fact]
    public void ThePausingEscapeDoesNotContinueALaterOneDoes()
    {
        InLevel(1);
        Run("Escape", "Escape");
        Assert.True(Shown(UI.pausePanel));
        Run("wait 1.1", "Escape");
        Assert.Equal(1, Time.timeScale);
        Assert.True(Shown(UI.inGamePlayPanel));
    }

    [Fact]
    public void LevelCompleteCountsTheScoreUpThenAwardsStarsAndSaves()
    {
        InLevel(1);
        Run("score 1250", "OnGameComplete");
        Assert.Equal(1, UI.levelCompletePanel.alpha);
        Assert.NotEqual("1250", LevelComplete.instance.score.text);
        Assert.False(PlayerPrefs.HasKey("LevelCompleted"));
        var shown = Run("wait 2");
        Assert.Equal("1250", LevelComplete.instance.score.text);
        Assert.Contains("stars: 2", Host.View());
        Assert.Equal(2, shown.Split("Sound: starAudio plays").Length - 1);
        Assert.Contains("currentLvlName :{\"levelNo\":1,", shown);
        Assert.Equal(1, PlayerPrefs.GetInt("LevelCompleted"));
    }

    [Fact]
    public void TheInterstitialShowsOnTheFirstCompletionAfterALevelStartOnly()
    {
        InLevel(1);
        var first = Run("score 100", "OnGameComplete", "wait 1");
        var second = Run("OnGameComplete", "wait 1");
        Assert.Contains("AdMob interstitial", first);
        Assert.DoesNotContain("AdMob interstitial", second);
    }

    [Fact]
    public void CompletingAnEarlierLevelNeverLowersTheProgress()
    {
        Restart(5);
        InLevel(1);
        Run("score 100", "OnGameComplete", "wait 1");
        Assert.Equal(5, PlayerPrefs.GetInt("LevelCompleted"));
    }

    [Fact]
    public void NextLevelClearsTheStarsAndLoadsTheNextLevel()
    {
        InLevel(1);
        Run("score 1500", "OnGameComplete", "wait 3", "OnNextLevel");
        Assert.Contains("stars: 0", Host.View());
        Assert.True(Shown(UI.loadingpanel));
        Assert.Equal("Level 2", UI.levelDisplay.text);
        Run("wait 6");
        Assert.True(Shown(UI.inGamePlayPanel));
        Assert.Equal("0/15", UI.collectedCoins.text);
        Assert.Equal(2, Application.loadedLevel);
    }

    [Fact]
    public void ReplayFadesAndLoadsTheSameLevelAgain()
    {
        InLevel(1);
        Run("score 300", "OnPause", "OnReplay", "wait 0.5");
        Assert.Equal(1, Time.timeScale);
        Assert.True(Shown(UI.fadepanel));
        Run("wait 3");
        Assert.Equal(0, UI.fadepanel.alpha);
        Assert.True(Shown(UI.inGamePlayPanel));
        Assert.Equal("0", UI.scoreDisplay.text);
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void EveryThirdGameOverShowsAnInterstitial()
    {
        InLevel(1);
        var firstTwo = Run("OnGameOver", "OnRepos", "OnGameOver", "OnRepos");
        var third = Run("OnGameOver");
        Assert.True(Shown(UI.gameOverPanel));
        Assert.False(UI.inGamePlayPanel.gameObject.activeSelf);
        Assert.DoesNotContain("AdMob interstitial", firstTwo);
        Assert.Contains("AdMob interstitial", third);
    }

    [Fact]
    public void ANewBikeStartsAtTheNewBikePositionAndPlayResumes()
    {
        InLevel(1);
        Run("OnGameOver", "OnRepos");
        Assert.False(BikeController.instance.characterRagdoll.activeSelf);
        Assert.False(UI.gameOverPanel.gameObject.activeSelf);
        Assert.True(Shown(UI.inGamePlayPanel));
        Assert.Equal(UI.newBikePos, BikeController.instance.transform.localPosition);
        Assert.False(UIManager.isGameStart);
        Run("wait 0.8");
        Assert.True(UIManager.isGameStart);
    }

    [Fact]
    public void MenuAndResetBringBackTheStartSceneWithTheSavedProgress()
    {
        InLevel(1);
        Run("score 900", "OnGameComplete", "wait 2", "OnPause", "OnMenu");
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(0, Application.loadedLevel);
        Assert.True(Shown(UI.mainPanel) && Shown(UI.homePanel));
        Assert.Equal(new[] { "Level1", "Level2" }, Open);
        InLevel(2);
        Run("OnReset");
        Assert.Equal(0, Application.loadedLevel);
        Assert.True(Shown(UI.homePanel));
        Assert.False(UI.inGamePlayPanel.gameObject.activeSelf);
    }

    [Fact]
    public void EscapeOnTheStartSceneQuits()
    {
        Run("Escape");
        Assert.True(Engine.quitting);
    }

    [Fact]
    public void SettingsSwitchWithHome()
    {
        Run("OnSetting");
        Assert.True(UI.setting.activeSelf);
        Assert.False(UI.home.activeSelf);
        Run("OnSettingBack");
        Assert.True(UI.home.activeSelf);
        Run("OnSetting", "Escape");
        Assert.False(UI.setting.activeSelf);
        Assert.True(UI.home.activeSelf);
    }

    [Fact]
    public void OnlyTheOnAndOffButtonsSetSoundAndTheSoundsFollowIt()
    {
        UIButton.current = new GameObject("MUTE").AddComponent<UIButton>();
        UI.OnSoundOnOff();
        Assert.Equal("ON", PlayerPrefs.GetString("SOUND"));
        Run("OnSoundOnOff OFF", "OnRepos");
        Assert.Equal("OFF", PlayerPrefs.GetString("SOUND"));
        Assert.False(SoundManger.instance.engineAudio.isPlaying);
        Run("OnSoundOnOff ON", "OnRepos");
        Assert.Equal("ON", PlayerPrefs.GetString("SOUND"));
        Assert.True(SoundManger.instance.engineAudio.isPlaying);
    }

    [Fact]
    public void HelpShowsTheInstructionsAndGoesBackHome()
    {
        Run("OnHelp");
        Assert.True(Shown(UI.instructionPanel));
        Assert.True(UI.instructionPanel.transform.GetChild(1).gameObject.activeSelf);
        Assert.False(UI.homePanel.gameObject.activeSelf);
        Run("OnHelpback");
        Assert.False(UI.instructionPanel.gameObject.activeSelf);
        Assert.True(Shown(UI.homePanel));
    }

    [Fact]
    public void BikeArrowsSlideTheBikesAndHideAtTheEnds()
    {
        Run("OnupGrade");
        Assert.True(Shown(UI.bikeSelectionPanel));
        Assert.False(UI.homePanel.gameObject.activeSelf);
        Assert.False(UI.bikeLeftArrow.gameObject.activeSelf);
        Run("OnRightArrowBike", "wait 1.2", "OnRightArrowBike", "wait 1.2");
        Assert.Equal(new float[] { 2000, 1000, 0 }, UI.Bikes.Select(bike => bike.localPosition.x));
        Assert.False(UI.bikeRightArrow.gameObject.activeSelf);
        Assert.True(UI.bikeLeftArrow.gameObject.activeSelf);
        Run("OnSelectBike");
        Assert.True(Shown(UI.homePanel));
        Assert.False(UI.bikeSelectionPanel.gameObject.activeSelf);
    }

    [Fact]
    public void ABikeArrowPressedWhileTheBikesSlideDoesNothing()
    {
        Run("OnRightArrowBike", "OnRightArrowBike", "wait 1.2");
        Assert.Equal(1, UI.bikeCounter);
        Assert.Equal(1000, UI.Bikes[0].localPosition.x);
    }

    [Fact]
    public void ReviewAndMoreGamesOpenTheStorePages()
    {
        var shown = Run("OnReview", "OnMoreGames");
        Assert.Contains("OpenURL market://details?id=com.Company.ProductName", shown);
        Assert.Contains("OpenURL market://search?q=pub:DefaultCompany", shown);
    }

    [Fact]
    public void AdButtonsReachTheAdNetworks()
    {
        var shown = Run("AdmobInterstital", "HideAdmobInterstitial", "Admobbanner", "HideAdmobbanner", "ChartboostInterstital",
            "LeadboltInterstital", "HeyzapInterstital", "unityAd", "MediationAD", "InterstitialAD", "Mediationbanner", "HideMediationbanner");
        Assert.Equal(new[] {
            "Ad shown: AdMob interstitial YOUR_ADMOB_INTERSTITIAL_ID", "Ad hidden: AdMob interstitial YOUR_ADMOB_INTERSTITIAL_ID",
            "Ad shown: AdMob banner YOUR_ADMOB_BANNER_ID at the top", "Ad hidden: AdMob banner YOUR_ADMOB_BANNER_ID",
            "Ad shown: Chartboost interstitial", "Ad shown: Leadbolt interstitial", "Ad shown: Heyzap interstitial", "Ad shown: Unity Ads video",
            "Heyzap: mediation test suite shown", "Heyzap: interstitial shown", "Heyzap: banner shown at the top", "Heyzap: banner hidden" },
            shown.Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries));
    }
}
