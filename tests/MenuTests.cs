/*
 * Exercises the splash start-up, the GamePlay scene's routing and its menus through Harness: each
 * test loads a scene, calls the handlers' click methods directly, advances time with Wait, and
 * asserts on shown objects, saved PlayerPrefs, sound state and the text gathered in Printed. Most
 * tests begin with Reset or Menu and set PlayerPrefs before Load, so the scene starts on those
 * values. Count checks how often an ad, URL or failure line was printed, not only whether it was.
 */
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static Harness;

public class MenuTests
{
    /// <summary>
    /// Counts non-overlapping occurrences of line in everything printed so far; Regex.Escape makes
    /// characters such as '.' or '?' in the text match literally.
    /// </summary>
    static int Count(string line) { return Regex.Matches(Printed, Regex.Escape(line)).Count; }

    /// <summary>
    /// Looked up on every access rather than cached, so after a Load it returns what Get finds in
    /// the scene loaded then.
    /// </summary>
    static SoundManager Sound { get { return Get<SoundManager>("SoundManager"); } }

    static MainMenuHandler MainMenu { get { return Get<MainMenuHandler>("MainMenu"); } }

    static LevelSelectionScript Selection { get { return Get<LevelSelectionScript>("LevelSelection"); } }

    /// <summary>A fresh GamePlay scene on saved settings, with the level selection opened from the menu.</summary>
    static LevelSelectionScript OpenSelection(int levelsUnlocked)
    {
        Reset();
        // The unlock count is saved after Reset and before Load so the scene opens on it.
        PlayerPrefs.SetInt(MyPlayerPrefs.LevelsUnlocked, levelsUnlocked);
        Load("GamePlay");
        MainMenu.PlayButtonClicked();
        // The short wait lets the selection screen finish opening before its cards are checked.
        Wait(0.1f);
        return Selection;
    }

    [Fact]
    public void StartUpPlaysTheVideoShowsLoadingFadesItAndLoadsGamePlay()
    {
        Reset();
        Load("Splash");
        // The movie is requested as soon as Splash loads, before any time passes.
        Assert.Contains("PlayFullScreenMovie Vital.mp4", Printed);
        Assert.False(Shown("LoadingScreen"));

        // Waits add up: loading is still hidden at 0.05 s, shown by 0.15 s, faded to zero alpha by
        // 0.75 s while Splash is still active, and GamePlay with its main menu is active by 1.25
        // s.
        Wait(0.05f);
        Assert.False(Shown("LoadingScreen"));
        Wait(0.1f);
        Assert.True(Shown("LoadingScreen"));
        Wait(0.6f);
        Assert.True(Get<Image>("LoadingLayer").color.a <= 0);
        Assert.Equal("Splash", SceneManager.activeSceneName);

        Wait(0.5f);
        Assert.Equal("GamePlay", SceneManager.activeSceneName);
        Assert.True(Shown("MainMenu"));
    }

    [Fact]
    public void GameManagerRoutesToMenuLevelSelectionOrLevelWithTheSavedSkin()
    {
        Menu();
        Assert.True(Shown("MainMenu"));
        Assert.False(Shown("LevelSelection"));

        // TakeToSs is one-shot: loading GamePlay with it set opens level selection and clears the
        // flag.
        GameConstants.TakeToSs = true;
        Load("GamePlay");
        Assert.True(Shown("LevelSelection") && Shown("LevelSelectionCam"));
        Assert.False(Shown("MainMenu"));
        Assert.False(GameConstants.TakeToSs);

        // Skin 1 is saved before PlayLevel so the robot mesh gets the panther2 materials when the
        // level opens; PlayLevel is cleared like TakeToSs.
        PlayerPrefs.SetInt("panthertexture", 1);
        GameConstants.PlayLevel = true;
        Load("GamePlay");
        Assert.True(Shown("Robot") && Shown("GpUi") && Shown("LevelHandler"));
        Assert.False(Shown("MainMenu"));
        Assert.Same(Get<GameManager>("GameManager").panther2, Get<SkinnedMeshRenderer>("RobotMesh").materials);
        Assert.False(GameConstants.PlayLevel);
    }

    [Fact]
    public void RoutingPutsLevelSelectionFirstLetsTakeToMmVetoALevelAndFallsBackToTheFirstSkin()
    {
        Reset();
        // With both flags set, level selection wins and the level UI does not open.
        GameConstants.TakeToSs = GameConstants.PlayLevel = true;
        Load("GamePlay");
        Assert.True(Shown("LevelSelection"));
        Assert.False(Shown("GpUi"));

        // takeToMm alongside PlayLevel sends the scene to the main menu instead of the level.
        GameConstants.PlayLevel = GameConstants.takeToMm = true;
        Load("GamePlay");
        Assert.True(Shown("MainMenu"));
        Assert.False(Shown("GpUi"));

        // A skin number such as 7 falls back to the panther1 materials.
        PlayerPrefs.SetInt("panthertexture", 7);
        GameConstants.PlayLevel = true;
        Load("GamePlay");
        Assert.Same(Get<GameManager>("GameManager").panther1, Get<SkinnedMeshRenderer>("RobotMesh").materials);
    }

    [Fact]
    public void MainMenuOpensItsDialoguesAndLevelSelectionAndCountsStarts()
    {
        Menu();
        // RateIt is 2 after Menu and rises by one with the Load of GamePlay below, reaching 3.
        Assert.Equal(2, PlayerPrefs.GetInt("RateIt"));
        Assert.True(Sound.mainMenuMusic.isPlaying);

        MainMenu.AboutUsClicked();
        MainMenu.SettingsClicked();
        MainMenu.StoreClicked();
        Assert.True(Shown("AboutUs") && Shown("Settings") && Shown("Store"));

        // Play swaps the menu music for the selection-screen music as it opens level selection.
        MainMenu.PlayButtonClicked();
        Assert.True(Shown("LevelSelection") && Shown("LevelSelectionCam"));
        Assert.False(Shown("MainMenu"));
        Assert.False(Sound.mainMenuMusic.isPlaying);
        Assert.True(Sound.selectionScreenMusic.isPlaying);

        Load("GamePlay");
        Assert.Equal(3, PlayerPrefs.GetInt("RateIt"));
    }

    [Fact]
    public void HeldEscapeAsksForTheExitAdAtMostOnceASecond()
    {
        Menu();
        // try/finally releases Escape even when the assertion fails, so later tests don't start
        // with it held.
        try
        {
            Input.SetKey(KeyCode.Escape, true);
            // Holding for 1.5 s yields exactly two exit-ad requests, at most one a second rather
            // than one per frame.
            Wait(1.5f);
            Assert.Equal(2, Count("Ads: show exit ad"));
        }
        finally { Input.SetKey(KeyCode.Escape, false); }
        // Two more seconds after release add no request, so the count only grows while the key is
        // down.
        Wait(2);
        Assert.Equal(2, Count("Ads: show exit ad"));
    }

    [Fact]
    public void RemoveAdsFailsUnpaidAndAPaidAnswerHidesTheButtonAndRemovesAds()
    {
        Menu();
        // Without a paid answer the purchase prints a failure and the button stays visible.
        MainMenu.remove_adsClicked();
        Assert.Contains("fail of : remove_ads", Printed);
        Assert.True(Shown("RemoveAdsButton"));

        // Fetched by reflection before the purchase so the finally block can set it back to false.
        var adsRemoved = typeof(ConsoliGSSUtills).GetField("adsRemoved", BindingFlags.NonPublic | BindingFlags.Static);
        try
        {
            MainMenu.PurchaseSuccessful("remove_ads");
            Assert.False(Shown("RemoveAdsButton"));
            Assert.Contains("Ads: removed", Printed);
            Assert.Contains("Analytics: ads Removed", Printed);
        }
        finally { adsRemoved.SetValue(null, false); } // the ad stand-in keeps this for the whole run
    }

    [Fact]
    public void AboutUsLinksOpenTheirAddressesAndBackReloadsGamePlay()
    {
        Menu();
        MainMenu.AboutUsClicked();
        var about = Get<AboutUsHandler>("AboutUs");
        // Each of the six link handlers prints one OpenURL line, which the count of six checks.
        about.Fb(); about.Yt(); about.Gplus(); about.Tw(); about.MoreAppsButton(); about.PrivacyPolicy();
        Assert.Equal(6, Count("OpenURL http"));
        Assert.Contains("OpenURL http://examplestudio.example/privacy/", Printed);
        Assert.Contains("Analytics: More Games Button Clicked", Printed);
        Assert.Contains("Analytics: Privacy Policy Button Clicked", Printed);

        // Back keeps AboutUs visible at 0.5 s and has returned to the main menu by 1.1 s.
        about.BackButtonClicked();
        Wait(0.5f);
        Assert.True(Shown("AboutUs"));
        Wait(0.6f);
        Assert.False(Shown("AboutUs"));
        Assert.True(Shown("MainMenu"));
    }

    [Fact]
    public void SettingsOpenOnSavedVolumesChangeAndSaveThemRateAndGoBack()
    {
        Reset();
        // Volumes saved before Load are what the sliders open on.
        PlayerPrefs.SetFloat(MyPlayerPrefs.musicValue, 0.3f);
        PlayerPrefs.SetFloat(MyPlayerPrefs.fxValue, 0.6f);
        Load("GamePlay");
        MainMenu.SettingsClicked();
        Wait(0.1f);
        var settings = Get<SettingsHandler>("Settings");
        Assert.Equal(0.3f, settings.musicSlider.value);
        Assert.Equal(0.6f, settings.soundSlider.value);

        // Setting a slider's value and then calling its handler stands in for the change event;
        // the handler applies the volume to the sounds and saves it.
        settings.musicSlider.value = 0.2f;
        settings.MusicSliderValueChanged();
        settings.soundSlider.value = 0.9f;
        settings.SoundSliderValueChanged();
        Assert.Equal(0.2f, Sound.mainMenuMusic.volume);
        Assert.Equal(0.9f, Sound.buttonClickSound.volume);
        Assert.Equal(0.2f, PlayerPrefs.GetFloat(MyPlayerPrefs.musicValue));
        Assert.Equal(0.9f, PlayerPrefs.GetFloat(MyPlayerPrefs.fxValue));

        settings.RateUsClicked();
        Assert.Equal(1, PlayerPrefs.GetInt("RateUs"));
        Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=", Printed);

        settings.BackButtonClicked();
        Wait(0.1f);
        Assert.False(Shown("Settings"));
        // The music volume chosen in settings also reaches the selection-screen music, not only
        // the menu music.
        Assert.Equal(0.2f, Sound.selectionScreenMusic.volume);
    }

    [Fact]
    public void RateUsShowsOnEverySecondOpenAndItsButtonsAnswerIt()
    {
        Reset();
        // With showConsent set, RateUs shows on every second Load: hidden on the first, shown on
        // the second.
        PlayerPrefs.SetInt("showConsent", 1);
        Load("GamePlay");
        Assert.False(Shown("RateUs"));
        Load("GamePlay");
        Assert.True(Shown("RateUs"));
        Get<RateUsHandler>("RateUs").NotNowClicked();
        Assert.False(Shown("RateUs"));
        // Not now closes the dialogue without saving a RateUs answer.
        Assert.False(PlayerPrefs.HasKey("RateUs"));

        Load("GamePlay");
        Load("GamePlay");
        Get<RateUsHandler>("RateUs").NeverClicked();
        Assert.False(Shown("RateUs"));
        // Never saves RateUs as 1.
        Assert.Equal(1, PlayerPrefs.GetInt("RateUs"));

        Load("GamePlay");
        Load("GamePlay");
        Get<RateUsHandler>("RateUs").RateUsClicked();
        Assert.False(Shown("RateUs"));
        Assert.Contains("Analytics: Rate Us Button Clicked", Printed);
        // After Rate Us was clicked, two further loads no longer bring the dialogue back.
        Load("GamePlay");
        Load("GamePlay");
        Assert.False(Shown("RateUs"));
    }

    [Fact]
    public void RateUsHidesWithoutConsentAndDislikeStopsTheCounting()
    {
        Menu();
        Load("GamePlay");
        Assert.False(Shown("RateUs"));
        // Without showConsent the dialogue stays hidden, yet CurrentStatus still counts loads: 3
        // after Menu and one more Load.
        Assert.Equal(3, PlayerPrefs.GetInt("CurrentStatus"));

        PlayerPrefs.SetInt("showConsent", 1);
        Load("GamePlay");
        Load("GamePlay");
        Assert.True(Shown("RateUs"));
        // Dislike hides the dialogue and it stays hidden through the next two loads.
        Get<RateUsDialogHandler>("RateUsCounter").Dislike();
        Assert.False(Shown("RateUs"));
        Load("GamePlay");
        Load("GamePlay");
        Assert.False(Shown("RateUs"));
        // CurrentStatus rose from 3 to 5 with the two loads before Dislike and stays at 5 through
        // the two after it.
        Assert.Equal(5, PlayerPrefs.GetInt("CurrentStatus"));
    }

    [Fact]
    public void DailyAwardClaimAddsFiftyCoinsClosesAndPlaysItsSounds()
    {
        Reset();
        PlayerPrefs.SetInt(MyPlayerPrefs.coins, 120);
        Load("GamePlay");
        var award = Get<DailyAwardHandler>("DailyAward");
        award.playStampSound();
        award.playScrollSound();
        award.ClaimAwardClicked();
        // 120 saved coins plus the 50-coin award gives 170.
        Assert.Equal(170, PlayerPrefs.GetInt(MyPlayerPrefs.coins));
        Assert.False(Shown("DailyAward"));
        Assert.Contains("Analytics: Daily Rewad Claim", Printed);
        // Each sound plays once: stamp and scroll from their direct calls, the claim sound from
        // ClaimAwardClicked.
        Assert.Equal(1, Sound.stampSound.plays);
        Assert.Equal(1, Sound.scrollSound.plays);
        Assert.Equal(1, Sound.claimRewardSound.plays);
    }

    [Fact]
    public void LevelSelectionLocksCardsRefusesUnpaidUnlockAllAndAVideoUnlocksAndStartsOneLevel()
    {
        Menu();
        MainMenu.PlayButtonClicked();
        Wait(0.1f);
        // With LevelsUnlocked at 0 only card 1 is open and Lock2 covers card 2.
        Assert.False(Shown("Lock1"));
        Assert.True(Shown("Lock2"));

        // Unlock all without payment prints one " not paid" line and changes neither the count nor
        // the locks.
        Selection.unloackAllButtonClicked();
        Assert.Equal(1, Count(" not paid"));
        Assert.Equal(0, PlayerPrefs.GetInt(MyPlayerPrefs.LevelsUnlocked));
        Assert.True(Shown("UnlockAllButton") && Shown("Lock2"));

        // watchVideoToPlay only asks for the video; startWatchVideoLevel, called here directly as
        // its reward, raises LevelsUnlocked from 0 to 1, opens card 2 and starts the level.
        Selection.watchVideoToPlay(2);
        Assert.Contains("Ads: show rewarded video", Printed);
        Selection.startWatchVideoLevel();
        Assert.Equal(1, PlayerPrefs.GetInt(MyPlayerPrefs.LevelsUnlocked));
        Assert.False(Shown("Lock2"));
        Assert.True(Shown("Lock3"));
        Assert.True(GameConstants.isWatchVideoLevel);
        Assert.False(Shown("LevelSelectionCam"));

        // After 1.1 s the level UI and loading screen are up and currentLevel is 2, the card the
        // video was asked for.
        Wait(1.1f);
        Assert.True(Shown("GpUi") && Shown("RealLoading"));
        Assert.False(Shown("MainMenu") || Shown("LevelSelection"));
        Assert.Equal(2, GameConstants.currentLevel);
    }

    [Fact]
    public void LevelSelectionHidesUnlockAllWhenEveryLevelIsUnlocked()
    {
        OpenSelection(9);
        Assert.True(Shown("UnlockAllButton"));

        // Unlock all stays offered at 9 and is hidden at 10.
        OpenSelection(10);
        Assert.False(Shown("UnlockAllButton"));
    }

    [Fact]
    public void VideoUnlockHidesUnlockAllAndVideoButtonsOnceTheLastLevelIsReached()
    {
        // From 8 a video unlock raises the count to 9 and both buttons remain.
        OpenSelection(8).startWatchVideoLevel();
        Assert.Equal(9, PlayerPrefs.GetInt(MyPlayerPrefs.LevelsUnlocked));
        Assert.True(Shown("UnlockAllButton") && Shown("WatchVideoButton"));

        // From 9 it reaches 10, after which neither button nor Lock10 is shown.
        OpenSelection(9).startWatchVideoLevel();
        Assert.False(Shown("UnlockAllButton") || Shown("WatchVideoButton") || Shown("Lock10"));
    }

    [Fact]
    public void PaidAnswersActOnlyOnTheirOwnProduct()
    {
        var selection = OpenSelection(3);
        // Each screen's PurchaseSuccessful acts only on its own product: the selection ignores
        // remove_ads and the main menu ignores unlock_all_levels.
        selection.PurchaseSuccessful("remove_ads");
        MainMenu.PurchaseSuccessful("unlock_all_levels");
        Assert.Equal(3, PlayerPrefs.GetInt(MyPlayerPrefs.LevelsUnlocked));
        Assert.True(Shown("UnlockAllButton") && Obj("RemoveAdsButton").activeSelf);
        Assert.DoesNotContain("Ads: removed", Printed);

        selection.PurchaseSuccessful("unlock_all_levels");
        // unlock_all_levels on the selection sets LevelsUnlocked straight to 10.
        Assert.Equal(10, PlayerPrefs.GetInt(MyPlayerPrefs.LevelsUnlocked));
        Assert.False(Shown("UnlockAllButton") || Shown("Lock10"));
    }

    [Fact]
    public void StoreBrowsesRobotsRefusesTooFewCoinsFreesRobotsByProgressSelectsAndPaysForVideos()
    {
        Menu();
        PlayerPrefs.SetInt(MyPlayerPrefs.coins, 100);
        MainMenu.StoreClicked();
        var store = Get<RobotSelectionHandler>("Store");
        Assert.True(Shown("Robot0Sprite") && Shown("SelectButton") && Shown("RightArrow"));
        Assert.False(Shown("LeftArrow"));
        // Robot 0 opens with its stat bars, a cost of 0 and the 100 saved coins.
        Assert.Equal(new[] { 0.4f, 0.5f, 0.3f, 0.4f }, new[] { store.stamina.fillAmount, store.health.fillAmount, store.energy.fillAmount, store.power.fillAmount });
        Assert.Equal("0", store.cost.text);
        Assert.Equal("100", store.totalCoinsText.text);

        // ArrowClicked(false) steps right; two steps reach robot 2, where the right arrow hides
        // and the lock shows.
        store.ArrowClicked(false);
        store.ArrowClicked(false);
        Assert.True(Shown("Robot2Sprite") && Shown("Lock2Robot") && Shown("LeftArrow"));
        Assert.False(Shown("Robot0Sprite") || Shown("SelectButton") || Shown("RightArrow"));
        Assert.Equal("600", store.cost.text);
        // With 100 coins against a cost of 600, Yes opens the not-enough-coins dialogue and leaves
        // the coins at 100.
        store.BuyClicked();
        store.YesClicked();
        Assert.True(Shown("NotEnoughCoinsDialogue"));
        Assert.Equal(100, PlayerPrefs.GetInt(MyPlayerPrefs.coins));
        store.OkButtonClicked(true);
        Assert.False(Shown("NotEnoughCoinsDialogue"));

        // At 7 unlocked, reopening the store frees robots 1 and 2, so robot 1 offers Select and
        // robot 2 has no lock.
        PlayerPrefs.SetInt(MyPlayerPrefs.LevelsUnlocked, 7);
        // Deactivated first so StoreClicked opens it afresh, back on robot 0.
        Obj("Store").SetActive(false);
        MainMenu.StoreClicked();
        Assert.True(Shown("Robot0Sprite"));
        store.ArrowClicked(false);
        Assert.True(Shown("SelectButton"));
        store.ArrowClicked(false);
        Assert.False(Shown("Lock2Robot"));
        store.SelectClicked();
        // Selecting robot 2 saves 2 as panthertexture, the skin number GameManager reads on a
        // level start.
        Assert.Equal(2, PlayerPrefs.GetInt("panthertexture"));

        store.watchVideoToGetCoins();
        Assert.Contains("Ads: show rewarded video", Printed);
        // The video reward adds 100 coins, 100 to 200, and updates the label.
        store.AddCoinsForWatchVideo();
        Assert.Equal(200, PlayerPrefs.GetInt(MyPlayerPrefs.coins));
        Assert.Equal("200", store.totalCoinsText.text);
    }

    [Fact]
    public void ProgressFreesRobotOneAboveTwoLevelsAndRobotTwoAboveSix()
    {
        Menu();
        PlayerPrefs.SetInt(MyPlayerPrefs.LevelsUnlocked, 2);
        MainMenu.StoreClicked();
        // At 2 unlocked neither robot key has been written.
        Assert.False(PlayerPrefs.HasKey(MyPlayerPrefs.robot1) || PlayerPrefs.HasKey(MyPlayerPrefs.robot2));

        // At 6 robot 1 is saved as owned but robot 2 is not; the store test above shows robot 2
        // free at 7.
        PlayerPrefs.SetInt(MyPlayerPrefs.LevelsUnlocked, 6);
        Obj("Store").SetActive(false);
        MainMenu.StoreClicked();
        Assert.Equal(1, PlayerPrefs.GetInt(MyPlayerPrefs.robot1));
        Assert.False(PlayerPrefs.HasKey(MyPlayerPrefs.robot2));
    }

    [Fact]
    public void BuyingWithExactlyTheCostOwnsTheRobotAndLeavesNoCoins()
    {
        Menu();
        PlayerPrefs.SetInt(MyPlayerPrefs.coins, 300);
        MainMenu.StoreClicked();
        var store = Get<RobotSelectionHandler>("Store");
        store.ArrowClicked(false);
        // Yes is called without BuyClicked; 300 coins against robot 1's cost of 300 buys it and
        // leaves exactly 0.
        store.YesClicked();
        Assert.Equal(0, PlayerPrefs.GetInt(MyPlayerPrefs.coins));
        Assert.Equal(1, PlayerPrefs.GetInt(MyPlayerPrefs.robot1));
        Assert.Equal("0", store.totalCoinsText.text);
    }
}
