/*
 * Runs game scenes through the frame loop and checks, one scenario per test, that player actions,
 * enemies, weapons, levels and small helpers reach the expected state after set amounts of
 * waiting. Each test begins with a harness call (Start, Play, Menu or PlayWithSeed). It then
 * fetches objects and components by name, acts through UI handlers, Program.Touch, Program.Stick
 * or direct calls, and advances time with Wait or a single PlayerLoop.Step. Many assertions come
 * in pairs on either side of a moment, so two waits bracket when a delay or cooldown ends. The
 * tests that hook static events or set a static input axis undo that before they finish.
 */
using System.Linq;
using CnControls;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityStandardAssets.Effects;
using Xunit;
using static Harness;
using Random = UnityEngine.Random;

public class ActionTests
{
    /// <summary>
    /// Used where a name may be absent, such as spawned clones and destroyed objects, so the result
    /// can be asserted null or not null.
    /// </summary>
    static GameObject Find(string name) { return GameObject.Find(name); }

    [Fact]
    public void FlyTogglesFlightEquipPulsesCombatAndPickUpReleasesTheStick()
    {
        Start(4);
        var ui = Get<GpUiManager>("GpUi");
        var hero = Get<HeroCtrl>("Robot");
        var animator = Get<Animator>("Robot");
        var stick = Get<SimpleJoystick>("Joystick");

        // Two presses in a row must set and then clear flight, both in the hero's state and in the
        // shared GameConstants flag, so the button is a toggle.
        ui.flyButtonPressed();
        Assert.True(hero.PlayerState() && GameConstants.isFlying);
        ui.flyButtonPressed();
        Assert.False(hero.PlayerState() || GameConstants.isFlying);

        // Combat is only a pulse: it is on straight after the press and off again within 0.2 s.
        ui.equipWeaponButtonPressed();
        Assert.True(hero.doCombat);
        Wait(0.2f);
        Assert.False(hero.doCombat);

        ui.KickButtonPressed();
        ui.PunchButtonPressed();
        Assert.True(animator.GetBool("kick") && animator.GetBool("punch"));

        // Both sticks are pushed to (1, 1) first, so movement is nonzero and the reset done by
        // ManagePickUp can be seen.
        Program.Stick(Obj("Joystick"), 1, 1);
        Program.Stick(Obj("Robot"), 1, 1);
        ui.ManagePickUp();
        Assert.True(stick.joystick_up);
        // Every value was pushed positive beforehand, so a zero sum shows that the joystick's two
        // movement values and the hero's two fields were all cleared.
        Assert.Equal(0, stick.horizontalJoyStick_Movement + stick.VerticleJoyStick_Movement + hero.h + hero.v);
        Assert.False(Shown("Joystick"));
        Assert.True(Shown("PickUpButton"));
    }

    [Fact]
    public void HeldFireStartsBothMinigunsAndALockedGunWearsDownTheEnemyInItsLine()
    {
        Start(4);
        var gpm = Get<GamePlayManager>("GamePlayManager");
        var guns = new[] { Get<MiniGun_FireScript_Handler>("MiniGun1"), Get<MiniGun_FireScript_Handler>("MiniGun2") };
        var enemy = Get<CharacterDamage>("Enemy1");
        var barrel = Obj("MiniGun1Barrel").transform;

        // Holding fire does not start the guns at once. They are still idle at 0.5 s and both
        // firing by 0.8 s, so the spin-up ends inside that window.
        gpm.OnFireDown();
        Wait(0.5f);
        Assert.DoesNotContain(guns, g => g.gunStartFiring);
        Wait(0.3f);
        Assert.All(guns, g => Assert.True(g.gunStartFiring));
        // Release stops both guns with no frame run in between.
        gpm.OnFireUp();
        Assert.DoesNotContain(guns, g => g.gunStartFiring);

        // 1000 hit points keep the enemy alive through the damage checks below.
        enemy.hitPoints = 1000;
        // Placed 9 units along z from MiniGun1Start, the enemy is in the first gun's line only, so
        // the second scanner must stay off.
        enemy.transform.position = Obj("MiniGun1Start").transform.position + new Vector3(0, 0, 9);
        Wait(0.4f);
        Assert.True(Shown("MiniGun1Scanner"));
        Assert.False(Shown("MiniGun2Scanner"));
        // At 0.4 s the gun is only scanning and has done no damage.
        Assert.Equal(1000, enemy.hitPoints);
        // Between 0.4 s and 0.6 s the scan turns into a lock.
        Wait(0.2f);
        Assert.True(Shown("MiniGun1TargetLocked"));
        Assert.False(Shown("MiniGun1Scanner"));
        float hp = enemy.hitPoints, angle = barrel.eulerAngles.z;
        // One frame of locked fire must cost between 3 and 7 hit points and turn the barrel 24
        // degrees.
        PlayerLoop.Step();
        Assert.InRange(hp - enemy.hitPoints, 3, 7);
        // Adding 360 before taking the remainder handles a wrap past 0. For example, going from
        // 350 to 14 degrees gives (14 - 350 + 360) % 360 = 24.
        Assert.Equal(24, (barrel.eulerAngles.z - angle + 360) % 360, 1);
        Assert.True(Get<ShakeCamera>("RobotCam").isShakeRunning);
    }

    [Fact]
    public void RocketAndBombSpawnAfterTheDelayHomeOnTheTargetAndHitHard()
    {
        Start(4);
        var ui = Get<GpUiManager>("GpUi");
        var enemy = Obj("Enemy1");
        var damage = enemy.GetComponent<CharacterDamage>();
        damage.hitPoints = 1000;

        // The 0.5 s spawn delay is bracketed below: there is no rocket at 0.4 s and one at 0.6 s.
        ui.rocketdelaySpawn(0.5f);
        // true launches the rocket and false the bomb. The button is disabled at once, for the
        // cooldown checked at the end.
        ui.rocketFireButtonPressed(true);
        Assert.False(Get<Button>("RocketButton").interactable);
        Wait(0.4f);
        Assert.Null(Find("Rocket(Clone)"));
        Wait(0.2f);
        var rocket = Find("Rocket(Clone)");
        // Read before the Target is moved. Vector3 is a struct, so this keeps the launch position.
        var target = Obj("RocketTarget").transform.position;
        float distance = Vector3.Distance(rocket.transform.position, target);
        // It flies to a copy of the Target taken at launch, so moving the Target does not steer it.
        Obj("RocketTarget").transform.position += new Vector3(0, 0, 50);
        Wait(0.1f);
        // After 0.1 s the rocket is 3 units nearer the launch position, checked to one decimal
        // place.
        Assert.Equal(distance - 3, Vector3.Distance(rocket.transform.position, target), 1);
        Program.Touch(rocket, enemy);
        // The rocket takes 200 of the 1000 hit points and leaves an explosion clone.
        Assert.Equal(800, damage.hitPoints);
        Assert.NotNull(Find("Explosion(Clone)"));

        ui.rocketFireButtonPressed(false);
        Wait(0.6f);
        var bomb = Find("PlasticBomb(Clone)");
        Program.Touch(bomb, enemy);
        // The bomb takes 500 more, from 800 down to 300, and raises the shield.
        Assert.Equal(300, damage.hitPoints);
        Assert.NotNull(Find("PlasticExplosion(Clone)"));
        Assert.True(Shown("Shield"));
        // The plastic explosion clone is gone within 1.1 s.
        Wait(1.1f);
        Assert.Null(Find("PlasticExplosion(Clone)"));
        // Enemy2's hit box touching the bomb kills Enemy2 within 0.4 s and destroys the bomb,
        // which is why UnityEngine.Object's bool conversion gives false.
        Program.Touch(Obj("Enemy2HitBox"), bomb);
        Wait(0.4f);
        Assert.Equal(EnemyAI.State.death, Get<EnemyAI>("Enemy2").currentState);
        Assert.False(bomb);

        Wait(6.9f); // 9.7 s after the rocket press
        // The button is still disabled at 9.7 s and enabled by 10.1 s, so the rocket cooldown ends
        // between the two.
        Assert.False(Get<Button>("RocketButton").interactable);
        Wait(0.4f);
        Assert.True(Get<Button>("RocketButton").interactable);
    }

    [Fact]
    public void EnemiesChaseAttackRunAndDieFromTwoSpacedBlows()
    {
        Start(4);
        var enemy1 = Get<EnemyAI>("Enemy1");
        var enemy2 = Get<EnemyAI>("Enemy2");
        float z2 = enemy2.transform.position.z;

        // Entering the attack zone switches the enemy to attack at once, with the run animation
        // playing while it closes in.
        Program.Touch(Obj("Enemy1AttackZone"), Obj("Robot"));
        Assert.Equal(EnemyAI.State.attack, enemy1.currentState);
        Assert.True(enemy1.animation_.IsPlaying("run"));
        // After 2 s it is within 3 units of the robot and plays the attack animation.
        Wait(2);
        Assert.True(enemy1.animation_.IsPlaying("attack"));
        Assert.True(Vector3.Distance(enemy1.transform.position, Obj("Robot").transform.position) < 3);
        // One blow from the enemy takes a tenth of the robot's health bar, from 1 down to 0.9.
        enemy1.ApplyDamage();
        Assert.Equal(0.9f, Get<Image>("HealthBar").fillAmount, 3);

        Program.Touch(Obj("Enemy2AlertZone"), Obj("Robot"));
        Wait(1);
        Assert.Equal(EnemyAI.State.alert, enemy2.currentState);
        Assert.True(enemy2.animation_.IsPlaying("run"));
        // After 1 s of alert, Enemy2 has run 4 units along z, about 4 units a second.
        Assert.Equal(z2 + 4, enemy2.transform.position.z, 1);

        // Two touches back to back count as one blow: the enemy is still alive 1.1 s later, and
        // only the third touch, spaced from the first, kills it.
        Program.Touch(Obj("Enemy1HitBox"), Obj("Fist"));
        Program.Touch(Obj("Enemy1HitBox"), Obj("Fist"));
        Wait(1.1f);
        Assert.Equal(EnemyAI.State.attack, enemy1.currentState);
        Program.Touch(Obj("Enemy1HitBox"), Obj("Fist"));
        Assert.Equal(EnemyAI.State.death, enemy1.currentState);
        // The criminal counter updates within 0.1 s of the death.
        Wait(0.1f);
        Assert.Equal("1/2", Get<Text>("CriminalCount").text);
        // The dead enemy's group is still present 2.9 s after the death and gone by 3.1 s.
        Wait(2.8f);
        Assert.NotNull(Find("Enemy1Group"));
        Wait(0.2f);
        Assert.Null(Find("Enemy1Group"));

        // A fist touching Enemy2 itself, not its hit box, wounds it to 85 and plays the hit
        // animation. The fireball on its hit box then kills it with one touch.
        Program.Touch(Obj("Fist"), Obj("Enemy2"));
        Assert.Equal(85, Get<CharacterDamage>("Enemy2").hitPoints);
        Assert.True(enemy2.animation_.IsPlaying("hit"));
        Program.Touch(Obj("Enemy2HitBox"), Obj("FireBall"));
        Assert.Equal(EnemyAI.State.death, enemy2.currentState);
        Wait(0.1f);
        Assert.Equal("2/2", Get<Text>("CriminalCount").text);
    }

    /// <summary>
    /// All objects tagged Enemy, used to read each wave.
    /// </summary>
    static GameObject[] Enemies() { return GameObject.FindGameObjectsWithTag("Enemy"); }

    /// <summary>
    /// Turns an enemy's x position into a whole-number spot, so waves can be compared by place. For
    /// example, x = -5 gives (-5 + 25) / 10 = 2, and x = 14 rounds 3.9 to 4.
    /// </summary>
    internal static int Spot(GameObject enemy) { return (int)System.Math.Round((enemy.transform.position.x + 25) / 10); }

    [Fact]
    public void RobotBattlePlaysItsCutSceneThenEachClearedWaveBringsANewOneElsewhere()
    {
        Play(11, 10.5f);
        Assert.True(Shown("Level11CutScene") && Shown("Level11Group2"));
        Assert.False(Shown("Level11LiveEnvironment"));
        Assert.Empty(Enemies());
        // Within 2 s the cut scene gives way to the objective dialogue, the live environment and a
        // first wave of two or three enemies.
        Wait(2);
        Assert.False(Shown("Level11CutScene"));
        Assert.True(Shown("ObjectiveDialogue") && Shown("Level11LiveEnvironment"));
        var wave = Enemies();
        Assert.InRange(wave.Length, 2, 3);
        Ok();
        var hero = Get<HeroControllerExtension>("Robot");
        // Health is set to 50 so the refill per kill can be measured.
        hero.healthLeft = 50;

        // 1000 damage each kills the whole wave at once, and the next wave is there within 0.1 s.
        foreach (var enemy in wave)
            enemy.GetComponent<CharacterDamage>().ApplyDamage(1000, Vector3.zero, Vector3.zero, hero.transform);
        Wait(0.1f);

        var next = Enemies();
        Assert.NotEmpty(next);
        // No enemy of the new wave may stand on a spot used by the old wave.
        Assert.DoesNotContain(next.Select(Spot), wave.Select(Spot).Contains);
        // Each killed enemy restores 10 health; for example, a wave of 3 takes it from 50 to 80.
        Assert.Equal(50 + 10 * wave.Length, hero.healthLeft);
        // The counter restarts at zero against the size of the new wave.
        Assert.Equal("0/" + next.Length, Get<Text>("CriminalCount").text);

        // A challenge level has no timer and no pause button.
        Assert.False(Shown("PauseButton"));
        Wait(10);
        Assert.Equal(1f, Get<Image>("TimerBar").fillAmount);
    }

    [Fact]
    public void JetClimbsDivesToItsFloorAndTradesHitsWithEnemyJets()
    {
        Start(2);
        // The jet level offers neither the rocket nor the bomb.
        Assert.False(Shown("RocketButton") || Shown("BombButton"));
        var gpm = Get<GamePlayManager>("GamePlayManager");
        var jet = Get<DamageManager>("Jet");
        var bar = Get<Image>("JetHealthBar");

        // Climbing for 0.5 s and then coasting for 0.5 s leaves the jet near y = 15, within 1.5.
        gpm.upClicked(true);
        Wait(0.5f);
        gpm.upClicked(false);
        Wait(0.5f);
        Assert.Equal(15, jet.transform.position.y, 1.5);
        // Starting from y = -85, a 1 s dive ends between -90.8 and -90.
        jet.transform.position = new Vector3(0, -85, 0);
        gpm.downClicked(true);
        Wait(1);
        gpm.downClicked(false);
        Assert.InRange(jet.transform.position.y, -90.8f, -90f);

        // 25 damage leaves 0.75 of the bar, and JethealthBar then lowers it by a further 0.2, to
        // 0.55.
        jet.ApplyDamage(25, null);
        Assert.Equal(0.75f, bar.fillAmount, 3);
        gpm.JethealthBar();
        Assert.Equal(0.55f, bar.fillAmount, 3);

        // 50 damage from the player's jet destroys the first enemy jet: an explosion appears, the
        // jet is gone within 0.1 s and the counter reads 1/2.
        Get<DamageManager>("Level2EnemyJet1").ApplyDamage(50, jet.gameObject);
        Assert.NotNull(Find("Explosion(Clone)"));
        Wait(0.1f);
        Assert.Null(Find("Level2EnemyJet1"));
        Assert.Equal("1/2", Get<Text>("CriminalCount").text);

        // 100 damage kills the player's jet. It prints the killer's name, empties the bar and
        // removes the jet within 0.1 s, while the enemy count stays at 1/2.
        jet.ApplyDamage(100, Obj("Level2EnemyJet2"));
        Assert.Contains("Jet was killed by Level2EnemyJet2", Printed);
        Assert.Equal(0, bar.fillAmount);
        Wait(0.1f);
        Assert.Null(Find("Jet"));
        Assert.Equal("1/2", Get<Text>("CriminalCount").text);
    }

    [Fact]
    public void SwitchPointHandsOverToTheFpsPlayerWhoseButtonsAndStatsReachTheUi()
    {
        Play(10, 17);
        Ok();
        var ui = Get<GpUiManager>("GpUi");
        var input = Get<InputControl>("FPSPlayer");

        // Touching the switch point starts a fade. At 0.3 s the fade and the robot both show. By
        // 1.3 s the robot is replaced by the FPS player and its fire button, and by 3.3 s the fade
        // is gone.
        Program.Touch(Obj("Level10SwitchPoint"), Obj("Robot"));
        Wait(0.3f);
        Assert.True(Shown("FadeImage") && Shown("Robot"));
        Wait(1);
        Assert.False(Shown("Robot"));
        Assert.True(Shown("FPSPlayer") && Shown("FpsFireButton") && GameConstants.isFps);
        Wait(2);
        Assert.False(Shown("FadeImage"));

        // Holding fire for a single frame spends one of the 30 bullets.
        ui.FireButtonPressed(true);
        PlayerLoop.Step();
        ui.FireButtonPressed(false);
        Assert.Equal("29/30", Get<Text>("BulletsCount").text);
        // Sprinting also holds forward.
        ui.SprintButtonPressed(true);
        Assert.True(input.sprintHold && input.forwardHold);
        // One press selects gun 1 with the Shotgun sprite, and two more bring it back to 0 with
        // the Rifle sprite, so the choice wraps after three presses.
        ui.SwitchGunsPressed();
        Assert.Equal(1, input.selectedGun);
        Assert.Equal("Shotgun", Get<Image>("SwitchGunButton").sprite.name);
        ui.SwitchGunsPressed();
        ui.SwitchGunsPressed();
        Assert.Equal(0, input.selectedGun);
        Assert.Equal("Rifle", Get<Image>("SwitchGunButton").sprite.name);

        // 30 damage lowers a full bar to 0.7 and enables the health pack button.
        Get<FPSPlayer>("FPSPlayer").ApplyDamage(30);
        Assert.Equal(0.7f, Get<Image>("HealthBar").fillAmount, 3);
        Assert.True(Get<Button>("HealthPackButton").interactable);
        // Using the pack refills the bar and spends the pack. A default of -1 makes a missing key
        // fail the check rather than read as 0.
        ui.HealthPackUsed();
        Assert.Equal(1f, Get<Image>("HealthBar").fillAmount);
        Assert.Equal(0, PlayerPrefs.GetInt(MyPlayerPrefs.healthPacks, -1));
        Assert.Equal("0", Get<Text>("HealthPacks").text);
    }

    [Fact]
    public void TutorialRunsFromFadeInThroughWalkingAndFlyingToItsReward()
    {
        Play(9, 9.5f);
        // The black fade covers the first 2.5 s, after which the joystick step and the first text
        // show.
        Assert.True(Shown("TutorialBlack"));
        Wait(2.5f);
        var tutorial = Get<TutorialHandler>("Level9Tutorial");
        var text = Get<Text>("TutorialText");
        Assert.False(Shown("TutorialBlack"));
        Assert.True(Shown("TutorialJoystick"));
        Assert.Equal(tutorial.tutorialTexts[0], text.text);
        // Unlocked levels are set to 8 so that the reward's raise to 9 can be seen at the end.
        PlayerPrefs.SetInt(MyPlayerPrefs.LevelsUnlocked, 8);

        // Reaching the walk point hides the joystick. Touch hints show within 3 s, and 9 s in they
        // give way to the fly button and text 2.
        Program.Touch(Obj("TutorialWalkPoint"), Obj("Robot"));
        Assert.False(Shown("TutorialJoystick"));
        Wait(3);
        Assert.True(Shown("TouchHint1") && Shown("TouchHint2"));
        Wait(6);
        Assert.False(Shown("TouchHint1"));
        Assert.True(Shown("TutorialFlyButton"));
        Assert.Equal(tutorial.tutorialTexts[2], text.text);

        // Pressing fly shows text 4 at once, then text 3 with the pointer by 6.1 s, then text 5
        // with the map and the final point 9 s after that.
        tutorial.FlyButtonClicked();
        Assert.Equal(tutorial.tutorialTexts[4], text.text);
        Wait(6.1f);
        Assert.True(Shown("PointerToFly"));
        Assert.Equal(tutorial.tutorialTexts[3], text.text);
        Wait(9);
        Assert.True(Shown("TutorialMap") && Shown("TutorialFinalPoint"));
        Assert.Equal(tutorial.tutorialTexts[5], text.text);

        // Reaching the final point shows text 6. After the next fly press the end dialogue appears
        // between 3.9 s and 4.1 s, with level 9 unlocked and coins reading 50.
        Program.Touch(Obj("TutorialFinalPoint"), Obj("Robot"));
        Assert.Equal(tutorial.tutorialTexts[6], text.text);
        tutorial.FlyButtonClicked();
        Wait(3.9f);
        Assert.False(Shown("TutorialEndDialogue"));
        Wait(0.2f);
        Assert.True(Shown("TutorialEndDialogue"));
        Assert.Equal(9, PlayerPrefs.GetInt(MyPlayerPrefs.LevelsUnlocked));
        Assert.Equal(50, PlayerPrefs.GetInt(MyPlayerPrefs.coins));
    }

    [Fact]
    public void TutorialTriggerFreezesThePlayersCarAndHidesOnceTheTutorialIsDone()
    {
        Menu();
        // The trigger reacts only to the player's car: the robot leaves the transform button's
        // animator off, while the car turns it on and is made kinematic.
        Program.Touch(Obj("TutorialTrigger"), Obj("Robot"));
        Assert.False(Get<Animator>("TransformButton").enabled);
        Program.Touch(Obj("TutorialTrigger"), Obj("PlayerCar"));
        Assert.True(Get<Animator>("TransformButton").enabled);
        Assert.True(Get<Rigidbody>("PlayerCar").isKinematic);

        // The flag is set after Reset and before GamePlay loads, so the new scene starts with the
        // tutorial marked done and hides the trigger.
        Reset();
        PlayerPrefs.SetInt("Tutorial_Done", 1);
        Load("GamePlay");
        Assert.False(Shown("TutorialTrigger"));
    }

    [Fact]
    public void HelicopterStickSetsOneKeyCodePerStepMusicKeyAndFireballsFly()
    {
        Start(4);
        var heli = Get<ControlPanel>("Helicopter");
        var codes = new System.Collections.Generic.List<PressedKeyCode[]>();
        // KeyPressed is replaced so that each array of codes the helicopter sends is recorded.
        heli.KeyPressed = c => codes.Add(c);

        // With the stick at (0.5, 0.7), forward and right are set and the lift joystick reports
        // up. Each recorded array holds at most one code, and the last one is ForwardPressed
        // alone.
        Program.Stick(Obj("HeliJoystick"), 0.5f, 0.7f);
        Wait(0.2f);
        Assert.True(heli.IsForward && heli.IsRight && !heli.IsBack && !heli.IsLeft);
        Assert.True(Get<SimpleJoystick>("LiftJoystick").joystick_up);
        Assert.Equal(new[] { PressedKeyCode.ForwardPressed }, codes.Last());
        Assert.All(codes, c => Assert.True(c.Length <= 1));
        // At (-0.3, -0.7) no direction flag is set, and the last array sent is empty.
        Program.Stick(Obj("HeliJoystick"), -0.3f, -0.7f);
        Wait(0.1f);
        Assert.False(heli.IsForward || heli.IsRight || heli.IsBack || heli.IsLeft);
        Assert.Empty(codes.Last());

        // Holding M for 0.2 s plays the music once at full volume.
        Input.SetKey(KeyCode.M, true);
        Wait(0.2f);
        Input.SetKey(KeyCode.M, false);
        Assert.Equal(1, Get<AudioSource>("HeliMusic").volume);
        Assert.Equal(1, Get<AudioSource>("HeliMusic").plays);

        // Two fire calls and 0.5 s of holding give three fireballs, and after release none are
        // added over the next 0.5 s.
        heli.ShootingFireball(true);
        heli.ShootingFireball(true);
        Wait(0.5f);
        Assert.Equal(3, GameObject.FindGameObjectsWithTag("fire").Length);
        heli.ShootingFireball(false);
        Wait(0.5f);
        var balls = GameObject.FindGameObjectsWithTag("fire");
        Assert.Equal(3, balls.Length);
        // The first fireball has reached z = 51, checked to two decimals.
        Assert.Equal(51, balls[0].transform.position.z, 2);
        // A fireball hitting the ground leaves an impact and survives. One hitting Enemy1 is
        // destroyed within 0.1 s, and the rest are gone 2.5 s later.
        Program.Touch(balls[0], Obj("Ground"));
        Assert.NotNull(Find("Impact(Clone)"));
        Program.Touch(balls[1], Obj("Enemy1"));
        Wait(0.1f);
        Assert.True(balls[0] && !balls[1]);
        Wait(2.5f);
        Assert.Empty(GameObject.FindGameObjectsWithTag("fire"));
    }

    [Fact]
    public void OrbitCameraTurnsWithTheTouchAxisAtAClampedRate()
    {
        Play(0, 1);
        var orbit = Get<screenRotation>("OrbitCam");
        // The axis is static input state, so finally resets it to 0 even when an assertion fails,
        // keeping it out of later tests.
        try
        {
            CnInputManager.SetAxis("Horizontal_Touch", 1);
            Wait(1);
            // Axis 1 held for 1 s turns the camera 40 degrees, and its y angle reads 320 because
            // -40 wraps into 0 to 360.
            Assert.Equal(40, orbit.angleH, 1);
            Assert.Equal(320, orbit.transform.eulerAngles.y, 1);
            // The offset is 3 units behind the player, turned by 40 degrees: 3 sin 40 = 1.93 in x
            // and -3 cos 40 = -2.30 in z.
            var offset = orbit.transform.position - orbit.player.position;
            Assert.Equal(1.93f, offset.x, 2);
            Assert.Equal(-2.30f, offset.z, 2);
            // Axis 5 for another second still adds only 40 degrees, so the turn rate is clamped at
            // 40 degrees a second.
            CnInputManager.SetAxis("Horizontal_Touch", 5);
            Wait(1);
            Assert.Equal(80, orbit.angleH, 1);
        }
        finally { CnInputManager.SetAxis("Horizontal_Touch", 0); }
    }

    /// <summary>
    /// Seeds UnityEngine.Random before GamePlay loads, so the random choices made during loading,
    /// such as the weather in the next test, repeat for each seed.
    /// </summary>
    static void PlayWithSeed(int seed)
    {
        Reset();
        Random.InitState(seed);
        GameConstants.PlayLevel = true;
        Load("GamePlay");
    }

    [Fact]
    public void WeatherPaintsTheSkyAndRainsOnlyWhenRainy()
    {
        // Seed 0 gives the rainy sky with rain shown. Seed 1 gives weathers[0], whose skybox and
        // three ambient colours are copied into RenderSettings, with no rain.
        PlayWithSeed(0);
        Assert.Equal("RainySky", RenderSettings.skybox.name);
        Assert.True(Shown("Rain"));

        PlayWithSeed(1);
        var sunny = Get<WeatherSystem>("Environment").weathers[0];
        Assert.Equal(sunny.skybox, RenderSettings.skybox);
        Assert.Equal(sunny.skyGradient, RenderSettings.ambientSkyColor);
        Assert.Equal(sunny.equatorGradient, RenderSettings.ambientEquatorColor);
        Assert.Equal(sunny.groundGradient, RenderSettings.ambientGroundColor);
        Assert.False(Shown("Rain"));
    }

    [Fact]
    public void ExplosionShellsAndSmallHelpersDoTheirPart()
    {
        Play(0, 1);
        var gpm = Get<GamePlayManager>("GamePlayManager");
        var robotBody = Get<Rigidbody>("Robot");
        var windmill = Obj("Windmill").transform;
        Assert.True(Shown("LevelStartNotice"));

        // The multiplier is set on the scene's explosion before it is cloned, and the clone's
        // first particle system ends up with a start size of 2.
        Obj("Explosion").GetComponent<ParticleSystemMultiplier>().multiplier = 2;
        // Counting forces before the blast isolates the single push that the blast at (0, 0, 3)
        // gives the robot.
        int pushes = robotBody.forces.Count;
        var blast = Object.Instantiate(Obj("Explosion"), new Vector3(0, 0, 3), Quaternion.identity);
        Wait(0.1f);
        Assert.Equal(pushes + 1, robotBody.forces.Count);
        Assert.Equal(2, blast.GetComponentsInChildren<ParticleSystem>()[0].startSize);

        // Holding fire for 0.9 s launches a shell whose first recorded force has a size between 40
        // and 70.
        gpm.OnFireDown();
        Wait(0.9f);
        var shell = Find("Shell(Clone)");
        Assert.InRange(shell.GetComponent<Rigidbody>().forces[0].magnitude, 40, 70);
        gpm.OnFireUp();
        // In the 0.6 s after release the shell is removed and the windmill turns 30 degrees, about
        // 50 degrees a second.
        float turn = windmill.eulerAngles.y;
        Wait(0.6f);
        Assert.Null(Find("Shell(Clone)"));
        Assert.Equal(30, windmill.eulerAngles.y - turn, 1);
        Assert.True(Shown("LevelStartNotice"));

        // Enabling the dock moves the bike from (5, 5, 5) back to the origin.
        Obj("HeliBike").transform.position = new Vector3(5, 5, 5);
        Obj("HeliBikeDock").SetActive(true);
        Assert.Equal(Vector3.zero, Obj("HeliBike").transform.position);

        // The fade shows at once, sets the animator's fadeToBlack flag by 2.1 s, and hides itself
        // and the start notice by 4.1 s.
        gpm.StartCoroutine(gpm.initFadeToBlack(1));
        Assert.True(Shown("FadeToBlack"));
        Wait(2.1f);
        Assert.True(Get<Animator>("FadeToBlack").GetBool("fadeToBlack"));
        Wait(2);
        Assert.False(Shown("FadeToBlack") || Shown("LevelStartNotice"));
    }

    [Fact]
    public void AnimControllerPulsesMovesCombosCooldownsShieldAndFireball()
    {
        Play(0, 1);
        var anim = Get<animController>("AnimController");
        var animator = Get<Animator>("Robot");

        // Punch and kick set their animator flags and switch on the combo colliders, and the flags
        // clear within 0.6 s.
        anim.PunchAnim("simplepunch");
        anim.PunchAnim("kick");
        Assert.True(animator.GetBool("simplepunch") && animator.GetBool("kick"));
        Assert.True(Get<CapsuleCollider>("KickCombo").enabled && Get<CapsuleCollider>("LeftHandCombo").enabled);
        anim.disableMe(Obj("KickButton"));
        // Shield and fireball make the robot kinematic until some point before 2.6 s, when the
        // shield is active and the body is free again.
        anim.RocketFired("shield");
        anim.RocketFired("fireBall");
        Assert.True(Get<Rigidbody>("Robot").isKinematic);
        Wait(0.6f);
        Assert.False(animator.GetBool("simplepunch") || animator.GetBool("kick"));
        Assert.False(Get<Button>("KickButton").interactable);
        Wait(2);
        Assert.True(Obj("Shield").activeSelf);
        Assert.False(Get<Rigidbody>("Robot").isKinematic);
        Assert.True(Get<CapsuleCollider>("KickCombo").enabled);
        // The combo colliders are switched off between 2.6 s and 3.1 s.
        Wait(0.5f);
        Assert.False(Get<CapsuleCollider>("KickCombo").enabled || Get<CapsuleCollider>("RightHandCombo").enabled);
        // The kick button disabled by disableMe comes back between 5.9 s and 6.1 s.
        Wait(2.8f);
        Assert.False(Get<Button>("KickButton").interactable);
        Wait(0.2f);
        Assert.True(Get<Button>("KickButton").interactable);
    }

    [Fact]
    public void PickUpSwapsThePersonHelibikeFinishesInSlowMotionAndDragsAreForwarded()
    {
        Start(1);
        // The pick-up removes the lying person by 1.1 s, and by 1.6 s the patient shows and the
        // hint is hidden.
        Get<GpUiManager>("GpUi").pickUpButtonPressed();
        Wait(1.1f);
        Assert.False(Shown("Level1LyingPerson"));
        Wait(0.5f);
        Assert.True(Shown("Patient"));
        Assert.False(Shown("Level1Hint"));

        int cameraChanges = 0;
        // A local counter is hooked to the static event and unhooked straight after, so it cannot
        // leak into other tests. Two touches must raise the event only once.
        FinalSpotHandler.LevelComplete onCamera = () => cameraChanges++;
        FinalSpotHandler.cameraChangeEvent += onCamera;
        Program.Touch(Obj("HeliBikeFinalSpot"), Obj("HeliBike"));
        Program.Touch(Obj("HeliBikeFinalSpot"), Obj("HeliBike"));
        FinalSpotHandler.cameraChangeEvent -= onCamera;
        Assert.Equal(1, cameraChanges);
        // The finish slows time to 0.3. After 3.4 s the complete dialogue shows, time is back at 1
        // and the final mesh is hidden.
        Assert.Equal(0.3f, Time.timeScale);
        Wait(3.4f);
        Assert.True(Shown("LevelCompleteDialogue"));
        Assert.Equal(1, Time.timeScale);
        Assert.False(Get<SkinnedMeshRenderer>("HeliBikeFinalMesh").enabled);

        var pad = Get<GSFPSTouchesHandler>("FpsTouchPad");
        var seen = new System.Collections.Generic.List<Vector2>();
        // One list method serves all three static touch events, so seen holds the begin, move and
        // end positions in the order the pad forwards them.
        GSFPSTouchesHandler.TouchDelegate record = seen.Add;
        GSFPSTouchesHandler.onTouchBeginEvent += record;
        GSFPSTouchesHandler.onTouchMovEvent += record;
        GSFPSTouchesHandler.onTouchEndEvent += record;
        pad.OnBeginDrag(new PointerEventData { position = new Vector2(1, 2) });
        pad.OnDrag(new PointerEventData { position = new Vector2(3, 4) });
        pad.OnEndDrag(new PointerEventData { position = new Vector2(5, 6) });
        GSFPSTouchesHandler.onTouchBeginEvent -= record;
        GSFPSTouchesHandler.onTouchMovEvent -= record;
        GSFPSTouchesHandler.onTouchEndEvent -= record;
        Assert.Equal(new[] { new Vector2(1, 2), new Vector2(3, 4), new Vector2(5, 6) }, seen);
    }

    [Fact]
    public void TweenSamplesMoveAndRockBackAndForthAndTheInfoLinkOpens()
    {
        Menu();
        var mover = Obj("MoveSample").transform;
        var rocker = Obj("RotateSample").transform;
        // The two samples move back and forth. The mover is at x = 2 by 1.15 s and back at 0 by
        // 2.15 s, while the rocker's forward points down at 1.5 s and along z at 2.5 s.
        Wait(1.15f);
        Assert.Equal(2, mover.position.x, 1);
        Wait(0.35f);
        Assert.Equal(-1, rocker.forward.y, 1);
        Wait(0.65f);
        Assert.Equal(0, mover.position.x, 1);
        Wait(0.35f);
        Assert.Equal(1, rocker.forward.z, 1);

        // GUILayout.drawn is cleared just before OnGUI in every frame, so it holds the three
        // entries the last frame drew, including the link.
        Assert.Contains("http://itween.pixelplacement.com", GUILayout.drawn);
        Assert.Equal(3, GUILayout.drawn.Count);
        GUILayout.Click("http://itween.pixelplacement.com");
        // A frame is run after the click so that an OnGUI pass follows it before the printed
        // output is checked.
        PlayerLoop.Step();
        Assert.Contains("OpenURL http://itween.pixelplacement.com", Printed);
    }
}
