/*
 * Tests of the GamePlay scene's level flow, driven through Harness. Each test resets static state
 * and saved prefs, starts a level by setting GameConstants and loading the scene, and advances
 * simulated time with Wait. It then checks which named objects are active, UI texts, bar fill
 * amounts, PlayerPrefs values and printed ad or billing lines. A level runs in a set order: Begin,
 * then about 9 s of loading plus the intro until the objective shows, then Ok, which starts the
 * timer and the controls.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Harness;

public class LevelTests
{
    /// <summary>
    /// Each of these properties looks its object up by name on every access instead of caching it,
    /// so the same code works again after a restart.
    /// </summary>
    static GpUiManager Ui => Get<GpUiManager>("GpUi");
    static GamePlayManager Gpm => Get<GamePlayManager>("GamePlayManager");
    static HeroControllerExtension Hero => Get<HeroControllerExtension>("Robot");
    /// <summary>
    /// Reads 0 right after Reset, because Reset deletes all prefs and GetInt falls back to 0.
    /// </summary>
    static int Coins => PlayerPrefs.GetInt(MyPlayerPrefs.coins);

    static float Fill(string name) { return Get<Image>(name).fillAmount; }
    /// <summary>
    /// Counts only the "interstitial 2" lines printed since the last Reset; the "interstitial 3"
    /// line printed on pause is not counted.
    /// </summary>
    static int Ads() { return Regex.Matches(Printed, "Ads: show interstitial 2").Count; }

    /// <summary>Two punches a second apart kill an enemy.</summary>
    static void Punch(string enemy)
    {
        Program.Touch(Obj(enemy + "HitBox"), Obj("Fist"));
        // Waiting just over a second keeps the two touches a second apart; the final short wait
        // lets the kill register.
        Wait(1.1f);
        Program.Touch(Obj(enemy + "HitBox"), Obj("Fist"));
        Wait(0.1f);
    }

    [Fact]
    public void LevelStartSetsUpTheShootingLevelBehindTheLoadingScreen()
    {
        // Three saved health packs already show in the HUD while the loading screen is still up.
        Begin(4, MyPlayerPrefs.healthPacks, 3);
        Assert.True(Shown("RealLoading"));
        Assert.Equal("3", Get<Text>("HealthPacks").text);

        // After 1.1 s the level type is 1 and the count reads 0/2; the robot is then moved away to
        // test the later reset of its position.
        Wait(1.1f);
        Assert.Equal(1, Gpm.getLevelType());
        Assert.Equal("0/2", Get<Text>("CriminalCount").text);
        Obj("Robot").transform.position = new Vector3(5, 5, 5);
        Wait(5.7f);
        // At 6.8 s the loading screen still shows; by 8.8 s it has gone but the level is not
        // active yet.
        Assert.True(Shown("RealLoading"));

        Wait(2);
        Assert.False(Shown("RealLoading"));
        Assert.False(Shown("Level4"));
        Assert.False(Shown("RocketLauncher"));

        Wait(0.4f);
        Assert.True(Shown("Level4"));
        Assert.True(Shown("RocketLauncher"));
        // At 9.2 s the level and launcher show, and the robot is back at Level4Start despite the
        // earlier move.
        Assert.Equal(Obj("Level4Start").transform.position, Obj("Robot").transform.position);
    }

    [Fact]
    public void JetLevelsShowTheJetInsteadOfTheRobot()
    {
        // Each pass calls Begin, which resets state, so the levels do not affect one another;
        // level 4 is the only one that shows the robot.
        foreach (int level in new[] { 2, 3, 7, 4 })
        {
            Begin(level);
            Assert.Equal(level != 4, Shown("Jet"));
            Assert.Equal(level == 4, Shown("Robot"));
        }
    }

    [Fact]
    public void EachIntroPlaysItsCutSceneThenShowsTheLevelsObjective()
    {
        // Level and the time its objective shows: 9 s of level start plus the intro.
        var ends = new (int level, float time)[] { (1, 12.3f), (2, 12.2f), (3, 19.9f), (4, 12.1f), (5, 16.1f), (6, 18.2f), (7, 12.1f), (8, 12.1f), (10, 16.5f) };
        foreach (var (level, time) in ends)
        {
            // The check runs 0.4 s before the objective time. For example, level 1 is checked at
            // 11.9 s with the cut-scene camera on, then at 12.7 s with the dialogue shown instead.
            Play(level, time - 0.4f);
            Assert.True(Shown("Level" + level + "CutSceneCam"), "level " + level);
            Assert.False(Shown("ObjectiveDialogue"), "level " + level);

            Wait(0.8f);
            Assert.False(Shown("Level" + level + "CutSceneCam"), "level " + level);
            Assert.True(Shown("ObjectiveDialogue"), "level " + level);
            // The dialogue text must equal the objectiveText of that level's LevelModel.
            Assert.Equal(Get<LevelModel>("Level" + level).objectiveText, Get<Text>("ObjectiveText").text);
        }
    }

    [Fact]
    public void SkipShowsTheObjectiveEarlyAndTheIntroEndDoesNotShowItAgain()
    {
        // At 10 s level 4's intro is still running, because its objective only shows at 12.1 s.
        Play(4, 10);
        Get<CutSceneSkipHandler>("SkipButton").SkipButtonClicked();
        Assert.True(Shown("ObjectiveDialogue"));
        Assert.False(Shown("SkipButton"));
        Assert.Equal("Stop the robbers.", Get<Text>("ObjectiveText").text);

        Ok();
        // Waiting 3 s passes the intro's normal end, and the dialogue stays hidden.
        Wait(3);
        Assert.False(Shown("ObjectiveDialogue"));
    }

    [Fact]
    public void ObjectiveOkShowsTheShootingControlsAndMapAndStartsTheTimer()
    {
        Play(4);
        // The bar stays full before Ok, so the timer does not drain while the dialogue is open.
        Wait(5);
        Assert.Equal(1f, Fill("TimerBar"));

        Ok();
        Assert.False(Shown("ObjectiveDialogue"));
        Assert.True(Shown("Map"));
        foreach (var name in new[] { "Joystick", "FlyButton", "PauseButton", "RocketButton", "BombButton", "KickButton" })
            Assert.True(Shown(name), name);
        Assert.False(Shown("PickUpButton"));
        Wait(10);
        // 10 s drains 0.1 of the bar, so level 4 gives 100 s in all.
        Assert.Equal(0.9f, Fill("TimerBar"), 2);
    }

    [Fact]
    public void TimeRunningOutFailsTheLevelAndOffersDoubleTime()
    {
        Start(4);
        Wait(99);
        // 99 s after Ok the level still runs; 101 s after Ok it has failed.
        Assert.False(Shown("LevelFailDialogue"));

        Wait(2);
        Assert.True(Shown("LevelFailDialogue"));
        Assert.True(Shown("DoubleTimeButton"));
        Assert.False(Shown("DoubleHealthButton"));
        Assert.False(Shown("Joystick"));
        Wait(2.5f);
        // The reason appears 2.5 s after the dialogue.
        Assert.True(Shown("TimeUpReason"));
        Assert.Equal(1, Ads());

        Gpm.doubleTimeClicked();
        // The unpaid purchase leaves the pref at 0 and the button shown. Only PurchaseSuccessful
        // with the matching id sets the pref and hides the button.
        Assert.Contains("Billing: purchase double_time not paid", Printed);
        Assert.Equal(0, PlayerPrefs.GetInt(MyPlayerPrefs.doubleTime));
        Assert.True(Shown("DoubleTimeButton"));
        Gpm.PurchaseSuccessful("double_time");
        Assert.Equal(1, PlayerPrefs.GetInt(MyPlayerPrefs.doubleTime));
        Assert.False(Shown("DoubleTimeButton"));
    }

    [Fact]
    public void OwnedDoubleTimeHalvesTheDrainAndIsNotOffered()
    {
        Begin(4, MyPlayerPrefs.doubleTime);
        Wait(16);
        Ok();
        Wait(100);
        // With double time, 100 s drains only half the bar, so the level lasts 200 s; the further
        // 104 s pass that limit.
        Assert.Equal(0.5f, Fill("TimerBar"), 2);
        Assert.False(Shown("LevelFailDialogue"));

        Wait(104);
        Assert.True(Shown("TimeUpReason"));
        Assert.False(Shown("DoubleTimeButton"));
    }

    [Fact]
    public void AFailedLevelFailsOnceAndCannotThenCompleteOrDie()
    {
        Start(4);
        // The second fail call, the complete call and the damage are all ignored once the level
        // has failed, so health stays full.
        Ui.ShowLevelFailDialogue();
        Ui.ShowLevelFailDialogue();
        Ui.ShowLevelCompleteDialogue();
        Hero.ApplyDamage(100);
        Assert.Equal(1f, Fill("HealthBar"));

        Assert.False(Shown("RobotDeathScene"));
        Assert.False(Shown("LevelCompleteDialogue"));
        Wait(4.5f);
        // The time-up reason shows, no coins are paid and only one ad is counted.
        Assert.True(Shown("TimeUpReason"));
        Assert.False(Shown("HealthLostReason"));
        Assert.Equal(0, Coins);
        Assert.Equal(1, Ads());
    }

    [Fact]
    public void RobotHealthWarnsAtFortyPercentAndDiesAtZero()
    {
        Start(4);
        var beep = SoundManager.instance.warningBeepSound;
        Hero.ApplyDamage(30);
        // Damage of 30 leaves 0.7 with no warning; a further 30 brings it to 0.4, which shows the
        // glow and starts the beep.
        Assert.Equal(0.7f, Fill("HealthBar"), 3);
        Assert.False(Shown("WarningGlow"));

        Hero.ApplyDamage(30);
        Assert.True(Shown("WarningGlow"));
        Assert.True(beep.isPlaying);

        Hero.AddHealth(10);
        // Healing 10 brings it to 0.5, which clears the glow and stops the beep.
        Assert.Equal(0.5f, Fill("HealthBar"), 3);
        Assert.False(Shown("WarningGlow"));
        Assert.False(beep.isPlaying);

        Hero.AddHealth(100);
        Hero.ApplyDamage(50);
        // Adding 100 caps health at full, since 50 damage afterwards leaves exactly half.
        Assert.Equal(0.5f, Fill("HealthBar"), 3);

        // 1% left counts as dead.
        Hero.ApplyDamage(49);
        Assert.Equal(0f, Fill("HealthBar"));
        // The death scene replaces the robot at once. The fail dialogue follows 2.1 s later, and
        // the health reason 2.5 s after that.
        Assert.True(Shown("RobotDeathScene"));
        Assert.False(Shown("Robot"));
        Wait(2.1f);
        Assert.True(Shown("LevelFailDialogue"));
        Wait(2.5f);
        Assert.True(Shown("HealthLostReason"));
        Assert.True(Shown("DoubleHealthButton"));
        Assert.False(Shown("DoubleTimeButton"));

        Gpm.doubleHealthClicked();
        Assert.Contains("Billing: purchase double_health not paid", Printed);
        Assert.Equal(0, PlayerPrefs.GetInt(MyPlayerPrefs.doubleHealth));
        Gpm.PurchaseSuccessful("double_health");
        Assert.False(Shown("DoubleHealthButton"));
        Get<LevelEndHandler>("LevelFailDialogue").RestartClicked();
        Wait(2.3f);
        // After double health is bought and the level restarted, the robot has 200 health.
        Assert.Equal(200, Hero.totalHealth);
    }

    [Fact]
    public void OwnedDoubleHealthDoublesTheRobotsHealthAndIsNotOffered()
    {
        Begin(4, MyPlayerPrefs.doubleHealth);
        Wait(16);
        Ok();
        Hero.ApplyDamage(100);
        // With 200 health, 100 damage is half the bar; the second 100 kills the robot.
        Assert.Equal(0.5f, Fill("HealthBar"), 3);

        Hero.ApplyDamage(100);
        // 4.6 s covers the 2.1 s before the fail dialogue plus the 2.5 s before the reason.
        Wait(4.6f);
        Assert.True(Shown("HealthLostReason"));
        Assert.False(Shown("DoubleHealthButton"));
    }

    [Fact]
    public void ShootingLevelCountsKillsAndTheLastCompletesTheLevel()
    {
        Begin(4, MyPlayerPrefs.LevelsUnlocked, 3);
        Wait(16);
        Ok();
        Punch("Enemy1");
        Assert.Equal("1/2", Get<Text>("CriminalCount").text);
        Assert.Equal(1f, Time.timeScale);

        Punch("Enemy2");
        Assert.Equal("2/2", Get<Text>("CriminalCount").text);
        // The last kill slows time to 0.3 and holds back the complete dialogue.
        Assert.Equal(0.3f, Time.timeScale);
        Assert.False(Shown("LevelCompleteDialogue"));

        // After 4.3 s time is normal again, the level-4 dialogue shows, 50 coins are paid and
        // LevelsUnlocked goes from 3 to 4.
        Wait(4.3f);
        Assert.Equal(1f, Time.timeScale);
        Assert.True(Shown("LevelCompleteDia"));
        Assert.False(Shown("LevelComplete10Dia"));
        Assert.Equal(50, Coins);
        Assert.Equal(4, PlayerPrefs.GetInt(MyPlayerPrefs.LevelsUnlocked));
        Assert.False(Shown("CoinField"));
        Wait(2.1f);
        // The coin field appears 2.1 s after the dialogue.
        Assert.True(Shown("CoinField"));
        Assert.Equal("50", Get<Text>("CoinText").text);
        Assert.Equal(1, Ads());
    }

    [Fact]
    public void LevelTenCompletesWithItsOwnDialogueAndPaysOnce()
    {
        // Level 10's objective shows at 16.5 s, so 17 s is enough; one kill completes it.
        Play(10, 17);
        Ok();
        Gpm.EnemyKilled();
        Wait(4.5f);
        Assert.True(Shown("LevelComplete10Dia"));
        Assert.False(Shown("LevelCompleteDia"));

        // A kill past the count neither slows time nor completes again.
        Gpm.EnemyKilled();
        Wait(0.1f);
        // The count still rises past its goal, here to 2/1.
        Assert.Equal("2/1", Get<Text>("CriminalCount").text);
        Assert.Equal(1f, Time.timeScale);
        Ui.ShowLevelCompleteDialogue();
        Ui.ShowLevelFailDialogue();
        Wait(3);
        // Later complete or fail calls change nothing: coins stay at 50, the fail dialogue stays
        // hidden and one ad is counted.
        Assert.Equal(50, Coins);
        Assert.False(Shown("LevelFailDialogue"));
        Assert.Equal(1, Ads());
    }

    [Fact]
    public void RescueLevelPinsTheRobotForThePickUpThenCompletesAtTheFinalSpot()
    {
        Start(1);
        Assert.False(Shown("PickUpButton"));
        Assert.False(Shown("RocketButton"));

        // Touching the pick-up spot shows the pick-up button and hides the joystick.
        Program.Touch(Obj("Level1PickUpSpot"), Obj("Robot"));
        Assert.True(Shown("PickUpButton"));
        Assert.False(Shown("Joystick"));
        Obj("Robot").transform.position = new Vector3(9, 9, 9);
        Wait(0.1f);
        // The robot is put back on Level1PickPoint within 0.1 s of being moved.
        Assert.Equal(Obj("Level1PickPoint").transform.position, Obj("Robot").transform.position);

        Ui.pickUpButtonPressed();
        Wait(1.1f);
        // 1.1 s after pick-up the joystick returns and the lying person goes; the patient shows
        // 0.5 s later and the hint is gone.
        Assert.True(Shown("Joystick"));
        Assert.False(Shown("Level1LyingPerson"));
        Assert.False(Shown("Patient"));
        Wait(0.5f);
        Assert.True(Shown("Patient"));
        Assert.False(Shown("Level1Hint"));

        Program.Touch(Obj("Level1FinalSpot"), Obj("Robot"));
        // Reaching the final spot completes the level 1.1 s later and pays 50 coins.
        Wait(1.1f);
        Assert.True(Shown("LevelCompleteDia"));
        Assert.Equal(50, Coins);
    }

    [Fact]
    public void DualLevelDropPointSwitchesToTypeThreeAndNormalMode()
    {
        Play(5, 17);
        Ok();
        var hero = Get<HeroCtrl>("Robot");
        hero.doCombat = true;
        // Combat and the pick-up animation are turned on so the drop point can be seen to clear
        // both.
        hero.SetPickUpAnimValue(true);

        Program.Touch(Obj("Level5DropPoint"), Obj("Robot"));
        Assert.Equal(3, Gpm.getLevelType());
        Assert.False(hero.doCombat);
        Assert.False(Get<Animator>("Robot").GetBool("pickUp"));
        Assert.True(Shown("RocketButton"));
    }

    [Fact]
    public void PauseStopsTimeAndResumeRestartAndHomeLeaveIt()
    {
        Start(4);
        Ui.ShowPauseDialogue();
        Assert.True(Shown("PauseDialogue"));
        Assert.True(Time.timeScale < 0.001f);
        // Pause stops time almost fully and prints interstitial 3; the timer bar does not move for
        // 10 s.
        Assert.Contains("Ads: show interstitial 3", Printed);
        Wait(10);
        Assert.Equal(1f, Fill("TimerBar"), 3);

        Get<PauseHandler>("PauseDialogue").ResumeClicked();
        Assert.False(Shown("PauseDialogue"));
        Wait(10);
        Assert.Equal(0.9f, Fill("TimerBar"), 2);

        Ui.ShowPauseDialogue();
        Get<PauseHandler>("PauseDialogue").RestartClicked();
        // Restart from pause shows the dummy loading screen, and 2.3 s later the level is back
        // without the real loading screen.
        Assert.True(Shown("DummyLoading"));
        Wait(2.3f);
        Assert.True(Shown("Level4"));
        Assert.False(Shown("RealLoading"));

        Ui.ShowPauseDialogue();
        Get<PauseHandler>("PauseDialogue").HomeClicked();
        Wait(0.1f);
        Assert.True(Shown("MainMenu"));
        Assert.False(Shown("Robot"));
    }

    [Fact]
    public void LevelEndNextOpensLevelSelectionOnTheNextLevel()
    {
        Start(4);
        Ui.ShowLevelCompleteDialogue();
        Get<LevelEndHandler>("LevelCompleteDialogue").NextClicked();
        // Next raises currentLevel from 4 to 5; after 0.1 s level selection shows, not the main
        // menu.
        Assert.Equal(5, GameConstants.currentLevel);
        Assert.True(Shown("DummyLoading"));

        Wait(0.1f);
        Assert.True(Shown("LevelSelection"));
        Assert.False(Shown("MainMenu"));
        Assert.False(Shown("Robot"));
    }

    [Fact]
    public void LevelEndRestartReplaysTheLevelQuicklyAndHomeOpensTheMenu()
    {
        Start(4);
        Ui.ShowLevelFailDialogue();
        Get<LevelEndHandler>("LevelFailDialogue").RestartClicked();
        // Restart from the fail dialogue brings the level back after 2.3 s.
        Wait(2.3f);
        Assert.True(Shown("Level4"));
        Assert.False(Shown("LevelFailDialogue"));

        Wait(3.5f);
        // Ok is called 5.8 s after the restart, compared with 12.1 s on level 4's first start.
        Ok();
        Ui.ShowLevelFailDialogue();
        Get<LevelEndHandler>("LevelFailDialogue").HomeClicked();
        Wait(0.1f);
        Assert.True(Shown("MainMenu"));
    }
}
