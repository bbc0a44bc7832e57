/*
 * Builds each scene in code when SceneManager asks for it. Register hands over one builder per
 * scene name, and each builder clears named and then creates its objects through Make, which
 * parents, tags and sets the active state of each object and records it by name. BuildGamePlay
 * calls the section builders in a fixed order because later ones read earlier objects back out of
 * named. For instance, MainMenu and Store read "LevelSelectionCam", GamePlay reads "RobotCam", the
 * miniguns and "SkipButton", and RescueSpots reads "FlyButton". Section builders return the
 * components or objects that BuildGamePlay then stores into GameManager's fields.
 */
using System.Collections.Generic;
using CnControls;
using SWS;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.Effects;

/// <summary>
/// The host's two scenes, "Splash" and "GamePlay", made of GameObjects and the game's own
/// components with their fields wired as a Unity scene would hold them. Art, sounds and materials
/// are blank placeholders. No game logic lives here.
/// </summary>
public static class Scenes
{
    /// <summary>Every object the last scene made, by name, inactive ones too.</summary>
    public static readonly Dictionary<string, GameObject> named = new Dictionary<string, GameObject>();

    /// <summary>
    /// Program loads "Splash" by this name and BuildSplash sets sceneToLoad to "GamePlay", so each
    /// of those strings has to stay equal to the one registered here.
    /// </summary>
    public static void Register()
    {
        SceneManager.AddScene("Splash", BuildSplash);
        SceneManager.AddScene("GamePlay", BuildGamePlay);
    }

    /// <summary>
    /// Parents without keeping world position, so later local positions are relative to the parent.
    /// A tag is set only when one is given. A child made active under an inactive parent stays
    /// inactive in the hierarchy until that parent is activated.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, bool active = true, string tag = null)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent.transform, false);
        if (tag != null) go.tag = tag;
        go.SetActive(active);
        // This is an indexer assignment, so a second object with the same name replaces the first
        // in named and Program.Find would reach only the later one.
        named[name] = go;
        return go;
    }

    /// <summary>
    /// Returns the new component rather than the object; callers use .gameObject when they need the
    /// object itself.
    /// </summary>
    static T Make<T>(string name, GameObject parent = null, bool active = true) where T : Component, new()
    {
        return Make(name, parent, active).AddComponent<T>();
    }

    static GameObject At(GameObject go, float x, float y, float z)
    {
        // Sets the local position, relative to the parent Make attached. The object is returned so
        // calls can nest, as in At(Make(...), x, y, z).
        go.transform.localPosition = new Vector3(x, y, z);
        return go;
    }

    /// <summary>
    /// Every collider gets the radius it is given. A trigger also moves its object to layer 2,
    /// which Projectile undoes by setting layer 0 afterwards. A solid collider leaves the layer as
    /// it was, so Enemy keeps its 13.
    /// </summary>
    static T Collide<T>(GameObject go, float radius, bool trigger) where T : Collider, new()
    {
        var c = go.AddComponent<T>();
        c.radius = radius;
        c.isTrigger = trigger;
        if (trigger) go.layer = 2;
        return c;
    }

    /// <summary>
    /// Each button object starts inactive and gets a Button. The array keeps the order of the
    /// names, and GpUi indexes into it: commonControls[0] is the joystick, shootingControls[2] the
    /// rocket button, and fpsControls[5] and [6] the gun switch and the health pack.
    /// </summary>
    static GameObject[] Buttons(GameObject parent, params string[] names)
    {
        var list = new GameObject[names.Length];
        for (int i = 0; i < names.Length; i++)
        {
            list[i] = Make(names[i], parent, false);
            list[i].AddComponent<Button>();
        }
        return list;
    }

    /// <summary>
    /// Names count from 1. For example, Points("Level6WalkingPersonWaypoint", parent, (0,0,5),
    /// (0,0,10)) makes ...Waypoint1 at local z 5 and ...Waypoint2 at local z 10, both under parent.
    /// </summary>
    static Transform[] Points(string name, GameObject parent, params Vector3[] places)
    {
        var list = new Transform[places.Length];
        for (int i = 0; i < places.Length; i++)
            list[i] = At(Make(name + (i + 1), parent), places[i].x, places[i].y, places[i].z).transform;
        return list;
    }

    static void BuildSplash()
    {
        // Clearing first keeps names from the previous scene out of Program.Find's lookup.
        // BuildGamePlay starts the same way.
        named.Clear();
        var splash = Make<SplashVideo>("Splash");
        splash.sceneToLoad = "GamePlay";
        // LoadingScreen is an inactive root object. Its LoadingLayer child is active itself but
        // stays hidden until LoadingScreen is activated.
        splash.loadingScreen = Make("LoadingScreen", null, false);
        var loading = splash.loadingScreen.AddComponent<LoadingHandler>();
        loading.LoadingLayer = Make<Image>("LoadingLayer", splash.loadingScreen);
        loading.alphaDecreaseAmount = 0.1f;
    }

    static void BuildGamePlay()
    {
        named.Clear();
        // This static count is set before any of this scene's components are added. LevelSelection
        // makes the same number, 10, of level cards.
        GameConstants.TotalLevels = 10;

        var sound = Make<SoundManager>("SoundManager");
        // Each public field of type AudioSource on SoundManager gets its own new AudioSource on
        // the SoundManager object. Fields of other types are left alone, and a newly added
        // AudioSource field is covered without any change here.
        foreach (var field in typeof(SoundManager).GetFields())
            if (field.FieldType == typeof(AudioSource))
                field.SetValue(sound, sound.gameObject.AddComponent<AudioSource>());
        Make<GSSInAppPurchases>("Billing").SKUS = new[] { new SKU { ID = "remove_ads" }, new SKU { ID = "unlock_all_levels" },
            new SKU { ID = "double_time" }, new SKU { ID = "double_health" } };

        var game = Make<GameManager>("GameManager");
        var prefabs = Make("Prefabs", null, false);
        // Robot must run first, because it creates RobotMesh, RobotCam, Explosion, FireBallSpawn,
        // both miniguns and the rocket launcher that the lines below read from named.
        var robot = Robot(prefabs);
        game.character = robot;
        game.myPanther = named["RobotMesh"];
        // These are three material arrays of lengths one, two and three, and each slot holds a new
        // blank Material.
        game.panther1 = new[] { new Material() };
        game.panther2 = new[] { new Material(), new Material() };
        game.panther3 = new[] { new Material(), new Material(), new Material() };
        game.mainCam = named["RobotCam"];
        // Environment receives the robot so its orbit camera can be given the robot's transform.
        game.Environment = Environment(robot);
        game.npcManager = Make<EnemyManager>("NpcManager", null, false).gameObject;
        var levelSelection = LevelSelection();
        // ssDetails holds the level selection root and its camera, which LevelSelection made as a
        // separate root object.
        game.ssDetails = new[] { levelSelection, named["LevelSelectionCam"] };
        game.mainMenu = MainMenu(levelSelection);
        game.dailyAwardDialogue = named["DailyAward"];
        // GpUi has to run before the lookups of SkipButton and FlyButton further down, because it
        // creates both.
        var ui = GpUi(levelSelection);
        game.gpUiManager = ui.gameObject;
        var levels = Make<LevelHandler>("LevelHandler", null, false);
        levels.skipButton = named["SkipButton"];
        game.levelHandler = levels.gameObject;
        // GamePlay takes the robot, UI and LevelHandler made above, and it adds the FireBall
        // prefab and Impact under Prefabs.
        var gpm = GamePlay(robot, ui, levels, prefabs);
        game.gpManager = gpm.gameObject;
        // Levels and Helpers come last. Levels needs gpm for the enemy jets, Level5Intro and
        // Level7Intro, and both attach to objects made earlier.
        Levels(levels.gameObject, gpm, robot, prefabs);
        Helpers(robot, gpm);
    }

    static GameObject Robot(GameObject prefabs)
    {
        // The robot is a root object tagged Player at the origin that starts inactive. Each child
        // below is made active but stays inactive in the hierarchy until the robot is activated.
        var robot = At(Make("Robot", null, false, "Player"), 0, 0, 0);
        robot.AddComponent<HeroCtrl>();
        robot.AddComponent<Animator>();
        // A kinematic body plus a solid capsule of radius 1, which leaves the robot's layer
        // unchanged.
        robot.AddComponent<Rigidbody>().isKinematic = true;
        Collide<CapsuleCollider>(robot, 1, false);
        robot.AddComponent<HeroCamera>();
        var ext = robot.AddComponent<HeroControllerExtension>();
        // This chained assignment sets totalHealth to 100 and healthLeft to that same value.
        ext.healthLeft = ext.totalHealth = 100;
        ext.rightLegCollider = Collide<CapsuleCollider>(Make("RightLeg", robot), 0.5f, false);
        ext.flyParticles = new[] { Make("FlyParticles", robot, false) };
        Make<SkinnedMeshRenderer>("RobotMesh", robot);
        // Tagged aim points sit at local z 12 and z 30 ahead of the robot, and FireBallSpawn sits
        // at local (0, 1, 1).
        At(Make("RocketTarget", robot, true, "Target"), 0, 1, 12);
        At(Make("RocketDistraction", robot, true, "RocketDistraction"), 0, 1, 30);
        At(Make("FireBallSpawn", robot), 0, 1, 1);
        // The fist is a trigger of radius 0.3 tagged attack, so Collide puts it on layer 2. It
        // carries HitGenericNPC.
        Collide<BoxCollider>(At(Make("Fist", robot, true, "attack"), 0, 1, 1), 0.3f, true).gameObject.AddComponent<HitGenericNPC>();

        var launcherGo = Make("RocketLauncher", robot, false, "Launcher");
        var launcher = launcherGo.AddComponent<LauncherMechanics_Handler>();
        // The rocket spawn point sits at local (0, 2, 1) under the inactive launcher, which
        // HeroControllerExtension holds as rocketLauncher.
        launcher.rocketSpawn_Point = At(Make("RocketSpawnPoint", launcherGo), 0, 2, 1);
        ext.rocketLauncher = launcherGo;

        // One Explosion object with its particle child serves both projectiles here and also every
        // DamageManager made by JetDamage, which fetches it from named.
        var explosion = Make<ParticleSystemMultiplier>("Explosion", prefabs).gameObject;
        explosion.AddComponent<ExplosionPhysicsForce>();
        Make<ParticleSystem>("ExplosionParticles", explosion);
        var plasticExplosion = Make<ParticleSystem>("PlasticExplosion", prefabs).gameObject;
        // Rocket flies at 30 with a solid collider and PlasticBomb at 20 with a trigger collider.
        // Only the bomb gets a PlasticBombHit, which points at the plastic explosion.
        launcher.rocket = Projectile("Rocket", "rocket", prefabs, explosion, plasticExplosion, 30, false);
        launcher.plasticBomb = Projectile("PlasticBomb", "plasticbomb", prefabs, explosion, plasticExplosion, 20, true);
        launcher.plasticBomb.AddComponent<PlasticBombHit>().explosionPlasticBomb = plasticExplosion;

        // Both miniguns share this one inactive root camera and the one Shell prefab, which has
        // its own Rigidbody.
        var cam = Make<ShakeCamera>("RobotCam", null, false);
        var shell = Make<ShellRemover_Handler>("Shell", prefabs).gameObject;
        shell.AddComponent<Rigidbody>();
        // The two guns are mirrored at local x -1 and x 1, one unit up.
        Minigun("MiniGun1", robot, -1, cam, shell);
        Minigun("MiniGun2", robot, 1, cam, shell);
        return robot;
    }

    static GameObject Projectile(string name, string tag, GameObject prefabs, GameObject explosion, GameObject plasticExplosion, float velocity, bool trigger)
    {
        // Projectiles are made active but sit under the inactive Prefabs root. Each gets an
        // inactive child named with Blast appended.
        var go = Make(name, prefabs, true, tag);
        Make(name + "Blast", go, false);
        var missile = go.AddComponent<HomingMissile_Launcher>();
        missile.velocity = velocity;
        missile.explosion = explosion;
        missile.explosionPlasticBomb = plasticExplosion;
        go.AddComponent<Rigidbody>();
        go.AddComponent<AudioSource>();
        // Collide may have moved a trigger to layer 2, so setting layer 0 afterwards puts every
        // projectile back on layer 0, trigger or not.
        Collide<BoxCollider>(go, 0.5f, trigger).gameObject.layer = 0;
        return go;
    }

    static void Minigun(string name, GameObject robot, float x, ShakeCamera cam, GameObject shell)
    {
        // Every child name is the gun name plus a suffix, for example MiniGun1Muzzle at local z 20
        // and MiniGun1Start at z 1.
        var gun = At(Make(name, robot), x, 1, 0);
        At(Make(name + "Muzzle", gun), 0, 0, 20);
        var m = gun.AddComponent<MiniGun_FireScript_Handler>();
        m.startPosition = At(Make(name + "Start", gun), 0, 0, 1).transform;
        m.miniGun_FrontSideRotator = Make(name + "Barrel", gun);
        // The flash renderer sits under the barrel and starts disabled. The scanner, the lock
        // marker and both crosshairs start inactive.
        Make<MeshRenderer>(name + "Flash", m.miniGun_FrontSideRotator).enabled = false;
        m.emptyShellSpawn_location = Make(name + "ShellSpawn", gun);
        m.emptyshells = shell;
        m.bulletTracer = Make<ParticleSystem>(name + "Tracer", gun).gameObject;
        m.scanner = Make(name + "Scanner", gun, false);
        m.targetLocked = Make(name + "TargetLocked", gun, false);
        m.greenCrossHair = Make(name + "GreenCrossHair", gun, false);
        m.redCrossHair = Make(name + "RedCrossHair", gun, false);
        m.cam = cam;
        // These are the same tags that Enemy and EnemyJet give to enemies and that Environment
        // gives to the ground.
        m.enemyTag = "Enemy";
        m.envTag = "Environment";
        m.barrelRotationSpeed = 720;
    }

    static GameObject Environment(GameObject robot)
    {
        var env = Make("Environment", null, false);
        // This reads from the inside out: Make creates Ground, Collide adds a solid box of radius
        // 1000 and returns it, and At moves that box's object to y -1000.
        At(Collide<BoxCollider>(Make("Ground", env, true, "Environment"), 1000, false).gameObject, 0, -1000, 0);
        var weather = env.AddComponent<WeatherSystem>();
        weather.Rain = Make("Rain", env, false);
        // Four weathers in the order Sunny, Cloudy, Rainy and Night. Each has a named skybox
        // material and sky, equator and ground colours.
        weather.weathers = new[]
        {
            new WeatherSystem.Weather { weatherType = WeatherSystem.WeatherType.Sunny, skybox = new Material { name = "SunnySky" }, skyGradient = new Color(0.5f, 0.7f, 1), equatorGradient = new Color(0.8f, 0.8f, 0.7f), groundGradient = new Color(0.4f, 0.3f, 0.2f) },
            new WeatherSystem.Weather { weatherType = WeatherSystem.WeatherType.Cloudy, skybox = new Material { name = "CloudySky" }, skyGradient = new Color(0.6f, 0.6f, 0.6f), equatorGradient = new Color(0.5f, 0.5f, 0.5f), groundGradient = new Color(0.3f, 0.3f, 0.3f) },
            new WeatherSystem.Weather { weatherType = WeatherSystem.WeatherType.Rainy, skybox = new Material { name = "RainySky" }, skyGradient = new Color(0.3f, 0.3f, 0.4f), equatorGradient = new Color(0.3f, 0.3f, 0.3f), groundGradient = new Color(0.2f, 0.2f, 0.2f) },
            new WeatherSystem.Weather { weatherType = WeatherSystem.WeatherType.Night, skybox = new Material { name = "NightSky" }, skyGradient = new Color(0.05f, 0.05f, 0.2f), equatorGradient = new Color(0.1f, 0.1f, 0.2f), groundGradient = new Color(0, 0, 0.1f) },
        };
        Make<screenRotation>("OrbitCam", env).player = robot.transform;
        return env;
    }

    static GameObject LevelSelection()
    {
        var ls = Make("LevelSelection", null, false);
        var script = ls.AddComponent<LevelSelectionScript>();
        // The loop makes LevelCard1 to LevelCard10 under LevelCards, each with one child, Lock1 to
        // Lock10. The inner Make runs first, so each card exists before its lock.
        script.levelCards = Make("LevelCards", ls).transform;
        for (int i = 1; i <= 10; i++)
            Make("Lock" + i, Make("LevelCard" + i, script.levelCards.gameObject));
        script.unlockAllButton = Make("UnlockAllButton", ls);
        // The camera is a root object, not a child of LevelSelection. MainMenu and Store fetch it
        // by name.
        script.levelSelectionCam = Make("LevelSelectionCam", null, false);
        script.simpleLevels = Make("SimpleLevels", ls);
        script.rewardedAdsButton = Make("WatchVideoButton", ls);
        return ls;
    }

    static GameObject MainMenu(GameObject levelSelection)
    {
        var menu = Make("MainMenu", null, false);
        var handler = menu.AddComponent<MainMenuHandler>();
        handler.levelSelection = levelSelection;
        // This is read from named, so LevelSelection has to run before MainMenu.
        handler.levelSelectionCam = named["LevelSelectionCam"];
        handler.removeAdsButton = Make("RemoveAdsButton", menu);
        handler.aboutUsDialogue = Make<AboutUsHandler>("AboutUs", menu, false).gameObject;
        var settings = Make<SettingsHandler>("Settings", menu, false);
        settings.musicSlider = Make<Slider>("MusicSlider", settings.gameObject);
        settings.soundSlider = Make<Slider>("SoundSlider", settings.gameObject);
        handler.settingsDialogue = settings.gameObject;
        handler.rateUsDialogue = Make<RateUsHandler>("RateUs", menu, false).gameObject;
        // RateUsCounter is active and holds the transform of the inactive RateUs dialogue.
        Make<RateUsDialogHandler>("RateUsCounter", menu)._rateUsDialog = handler.rateUsDialogue.transform;
        Make<DailyAwardHandler>("DailyAward", menu);
        // The store is a child of the menu and starts inactive.
        handler.storeDialogue = Store(menu, levelSelection).gameObject;
        return menu;
    }

    static RobotSelectionHandler Store(GameObject menu, GameObject levelSelection)
    {
        var store = Make<RobotSelectionHandler>("Store", menu, false);
        var go = store.gameObject;
        // There are four lock objects against five robot sprites, and every stat and cost array
        // has five entries. Cost runs from 0 at index 0 to 1200 at index 4.
        store.locks = new[] { Make("Lock1Robot", go), Make("Lock2Robot", go), Make("Lock3Robot", go), Make("Lock4Robot", go) };
        store.robotSprites = new[] { Make("Robot0Sprite", go), Make("Robot1Sprite", go), Make("Robot2Sprite", go), Make("Robot3Sprite", go), Make("Robot4Sprite", go) };
        store.stamina = Make<Image>("StaminaStat", go);
        store.health = Make<Image>("HealthStat", go);
        store.energy = Make<Image>("EnergyStat", go);
        store.power = Make<Image>("PowerStat", go);
        store.cost = Make<Text>("Cost", go);
        store.totalCoinsText = Make<Text>("TotalCoins", go);
        store.staminaDetails = new[] { 0.4f, 0.6f, 0.8f, 0.9f, 1f };
        store.healthDetails = new[] { 0.5f, 0.6f, 0.7f, 0.9f, 1f };
        store.energyDetails = new[] { 0.3f, 0.5f, 0.7f, 0.8f, 1f };
        store.powerDetails = new[] { 0.4f, 0.5f, 0.8f, 0.9f, 1f };
        store.costDetails = new[] { 0, 300, 600, 900, 1200 };
        store.selectButton = Make<Button>("SelectButton", go).gameObject;
        // BuyButton, YesButton and OkButton carry an Animation rather than a Button, while the
        // other store controls carry Buttons.
        store.buyButton = Make<Animation>("BuyButton", go).gameObject;
        store.unloackAllButton = Make<Button>("UnlockAllRobotsButton", go).gameObject;
        store.rightArrow = Make<Button>("RightArrow", go).gameObject;
        store.leftArrow = Make<Button>("LeftArrow", go).gameObject;
        store.backButton = Make<Button>("StoreBackButton", go).gameObject;
        store.yesButton = Make<Animation>("YesButton", go).gameObject;
        store.noButton = Make<Button>("NoButton", go).gameObject;
        store.okButton = Make<Animation>("OkButton", go).gameObject;
        store.watchVideoButton = Make<Button>("WatchVideoForCoins", go).gameObject;
        store.confirmationDialogue = Make("ConfirmationDialogue", go, false);
        store.purchaseSuccessfulDialogue = Make("PurchaseSuccessfulDialogue", go, false);
        store.notEnoughCoinsDialogue = Make("NotEnoughCoinsDialogue", go, false);
        store.levelSelection = levelSelection;
        store.levelSelectionCam = named["LevelSelectionCam"];
        store.selectedImage = Make("SelectedImage", go);
        return store;
    }

    static GpUiManager GpUi(GameObject levelSelection)
    {
        var go = Make("GpUi", null, false);
        var ui = go.AddComponent<GpUiManager>();
        ui.levelSelection = levelSelection;
        // The health, timer and stamina bars are Images. The timer and stamina each use a decrease
        // step of 0.01.
        ui.healthBarFiller = Make<Image>("HealthBar", go);
        ui.timerFiller = Make<Image>("TimerBar", go);
        ui.staminaFiller = Make<Image>("StaminaBar", go);
        ui.criminalCount = Make<Text>("CriminalCount", go);
        ui.timeDecreaseAmount = 0.01f;
        ui.staminaDecreaseAmount = 0.01f;
        // The order of these names fixes the indexes used just below.
        ui.commonControls = Buttons(go, "Joystick", "JoystickRight", "TouchPad", "FlyButton", "PauseButton");
        ui.commonControls[0].AddComponent<SimpleJoystick>();
        ui.shootingControls = Buttons(go, "FireButton", "EquipButton", "RocketButton", "BombButton");
        // Index 2 is RocketButton, so rocketLauncherButton is its Button.
        ui.rocketLauncherButton = ui.shootingControls[2].GetComponent<Button>();
        ui.rescueControls = Buttons(go, "PickUpButton");
        ui.fpsControls = Buttons(go, "FpsFireButton", "ReloadButton", "SprintButton", "WalkButton", "GrenadeButton", "SwitchGunButton", "HealthPackButton");
        // SwitchGunButton at index 5 gets a new Image. HealthPackButton at index 6 reuses the
        // Button that Buttons added.
        ui.switchGunButton = ui.fpsControls[5].AddComponent<Image>();
        ui.healthPackButton = ui.fpsControls[6].GetComponent<Button>();
        ui.gunSprites = new[] { new Sprite { name = "Pistol" }, new Sprite { name = "Rifle" }, new Sprite { name = "Shotgun" } };
        ui.bulletsCountTextField = Make<Text>("BulletsCount", go);
        ui.healthPacksField = Make<Text>("HealthPacks", go);
        ui.AllButtons = Buttons(go, "KickButton", "PunchButton", "ShieldButton", "FireBallButton", "MapButton", "CallButton", "PatientButton", "HelpButton");
        ui.objectiveDialogue = Make("ObjectiveDialogue", go, false);
        ui.objectiveDialogue.AddComponent<ObjectiveDialogueHandler>().objectiveTextField = Make<Text>("ObjectiveText", ui.objectiveDialogue);
        ui.levelCompleteDialogue = Make<LevelEndHandler>("LevelCompleteDialogue", go, false).gameObject;
        ui.levelCompleteDia = Make("LevelCompleteDia", ui.levelCompleteDialogue, false);
        ui.levelCompleteDialogue10Dialogue = Make("LevelComplete10Dia", ui.levelCompleteDialogue, false);
        ui.coinField = Make("CoinField", ui.levelCompleteDialogue, false);
        ui.coinText = Make<Text>("CoinText", ui.coinField);
        ui.pauseDialogue = Make<PauseHandler>("PauseDialogue", go, false).gameObject;
        ui.levelFailDialogue = Make<LevelEndHandler>("LevelFailDialogue", go, false).gameObject;
        // The failure reasons come in this order: TimeUpReason at index 0 and HealthLostReason at
        // index 1. Both are children of the fail dialogue.
        ui.reasonsOfLevelFail = new[] { Make("TimeUpReason", ui.levelFailDialogue, false), Make("HealthLostReason", ui.levelFailDialogue, false) };
        var offers = Buttons(ui.levelFailDialogue, "DoubleTimeButton", "DoubleHealthButton");
        ui.doubleTimeButton = offers[0];
        ui.doubleHealthButton = offers[1];
        ui.tutorialEndDialogue = Make<LevelEndHandler>("TutorialEndDialogue", go, false).gameObject;
        ui.coinField2 = Make("CoinField2", ui.tutorialEndDialogue, false);
        ui.coinText2 = Make<Text>("CoinText2", ui.coinField2);
        ui.realLoading = Make("RealLoading", go, false);
        ui.dummyLoading = Make("DummyLoading", go, false);
        // JoystickCentre and JoystickBase are plain objects, and each gets a RectTransform added.
        ui.joyStickPosition = Make("JoystickCentre", go).AddComponent<RectTransform>();
        ui.joystickBase = Make("JoystickBase", go).AddComponent<RectTransform>();
        ui.GlowImage = Make("WarningGlow", go, false);
        ui.fadeImage = Make<Image>("FadeImage", go, false);
        ui.fadeAmount = 0.1f;
        ui.fadeDelay = 0.05f;
        ui.EagleControls = Make("EagleControls", go, false);
        ui.EnemyCounter = Make("EnemyCounter", go, false);
        ui.mareez = Make("Patient", go, false);
        ui.mareezMuhtarma = Make("FemalePatient", go, false);
        ui.mareez2 = Make("Patient2", go, false);
        ui.Dummy_Woman_Patien = Make("DummyWomanPatient", go);
        ui.only4Level1Obj = Make("Level1Hint", go);
        // SkipButton is created here and found by name in BuildGamePlay and GamePlay.
        // LevelStartNotice gets a delay of 3.
        Make<CutSceneSkipHandler>("SkipButton", go);
        Make<SelfDisable>("LevelStartNotice", go).delay = 3;
        Make<GSFPSTouchesHandler>("FpsTouchPad", go);
        return ui;
    }

    static GamePlayManager GamePlay(GameObject robot, GpUiManager ui, LevelHandler levels, GameObject prefabs)
    {
        // The manager starts inactive and takes references to objects built by Robot, GpUi and
        // LevelHandler.
        var gpm = Make<GamePlayManager>("GamePlayManager", null, false);
        var go = gpm.gameObject;
        gpm.gpUiManager = ui;
        gpm.levelHandler = levels;
        gpm.levelSelection = ui.levelSelection;
        gpm.myPlayer = robot;
        // RobotCam, both MiniGun objects, RocketLauncher, SkipButton and FireBallSpawn all come
        // from Robot or GpUi, which BuildGamePlay runs before this builder.
        gpm.myPlayerCam = named["RobotCam"];
        gpm.miniGunFireHandler = named["MiniGun1"].GetComponent<MiniGun_FireScript_Handler>();
        gpm.miniGunFireHandler2 = named["MiniGun2"].GetComponent<MiniGun_FireScript_Handler>();
        gpm.rocketLauncherHandler = named["RocketLauncher"].GetComponent<LauncherMechanics_Handler>();
        gpm.robotTextures = new[] { new Texture(), new Texture(), new Texture() };
        gpm.map = Make("Map", go, false);
        gpm.mMap = Make("MiniMap", go, false);
        gpm.fadeToBlack = Make<Animator>("FadeToBlack", go, false).gameObject;
        gpm.callPanel = Make("CallPanel", go, false);
        gpm.skipButton = named["SkipButton"];
        gpm.robotDeathScene = Make("RobotDeathScene", null, false);
        gpm.dustParticles = Make("Dust", go, false);
        gpm.instantiatingObj = named["FireBallSpawn"].transform;
        // The FireBall prefab is a trigger of radius 0.5 tagged fire under Prefabs. Its
        // FireBallCollider points at an Impact object made beside it, not under it.
        gpm.FireBallPrefab = Collide<BoxCollider>(Make("FireBall", prefabs, true, "fire"), 0.5f, true).gameObject;
        gpm.FireBallPrefab.AddComponent<FireBallCollider>().Imapct = Make("Impact", prefabs);

        // The on-foot player is an inactive root with input, player and weapon components.
        var fps = Make("FPSPlayer", null, false);
        fps.AddComponent<InputControl>();
        fps.AddComponent<FPSPlayer>();
        fps.AddComponent<WeaponBehavior>();
        gpm.playerObj = fps;

        var jet = Make("Jet", null, false);
        jet.AddComponent<PlayerController>();
        jet.AddComponent<FlightView>();
        jet.AddComponent<FlightOnDead>();
        jet.AddComponent<Rigidbody>();
        // The jet's health bar Image is a child of the GpUi object. The same Image goes to both
        // gpm and the jet's DamageManager.
        gpm.healthBarFiller = Make<Image>("JetHealthBar", ui.gameObject);
        JetDamage(jet, 100, gpm).healthBarFiller = gpm.healthBarFiller;
        gpm.jet = jet;
        gpm.jetcam = Make("JetCam", jet);

        var persons = Make<PersonSwitchingHandler>("PersonSwitcher", go);
        gpm.personSwitchingHandler = persons;
        // All five lying persons are active children of PersonSwitcher.
        persons.level1LyingPerson = Make("Level1LyingPerson", persons.gameObject);
        persons.level4LyingPerson = Make("Level3LyingPerson", persons.gameObject);
        persons.level6LyingPerson = Make("Level6LyingPerson", persons.gameObject);
        persons.level7LyingPerson = Make("Level7LyingPerson", persons.gameObject);
        persons.level8LyingPerson = Make("Level9LyingPerson", persons.gameObject);
        return gpm;
    }

    static DamageManager JetDamage(GameObject jet, float hp, GamePlayManager gpm)
    {
        // This builds the damage setup for the player's jet with 100 HP and for each enemy jet
        // with 50 HP. HitSound starts as an empty array.
        var damage = jet.AddComponent<DamageManager>();
        damage.HP = hp;
        damage.HitSound = new AudioClip[0];
        // Explosion is fetched from named, so Robot must have built it first.
        damage.Effect = named["Explosion"];
        damage.GameManager = gpm;
        return damage;
    }

    static LevelModel Level(GameObject levels, int number, string objective)
    {
        // Each level is an inactive child of the LevelHandler object, named Level plus its number.
        // Its start point sits at the level's local origin.
        var model = Make<LevelModel>("Level" + number, levels, false);
        model.objectiveText = objective;
        model.startPosition = At(Make("Level" + number + "Start", model.gameObject), 0, 0, 0).transform;
        return model;
    }

    /// <summary>
    /// Cut-scene cameras are named after their level, for example Level4CutSceneCam, and sit under
    /// the level object.
    /// </summary>
    static GameObject Cam(int level, GameObject parent) { return Make("Level" + level + "CutSceneCam", parent); }

    static void Levels(GameObject levels, GamePlayManager gpm, GameObject robot, GameObject prefabs)
    {
        // Level0 gets an empty objective and nothing else.
        Level(levels, 0, "");

        var l1 = Level(levels, 1, "Rescue the injured woman and fly her to the hospital.");
        l1.isRescueLevel = true;
        var femaleTeasing = Make<FemaleTeasing>("Level1Intro", l1.gameObject);
        femaleTeasing.cutSceneCam = Cam(1, l1.gameObject);
        femaleTeasing.delay = 3;
        femaleTeasing.crim = Make<Animation>("Level1Criminal1", l1.gameObject);
        femaleTeasing.crim2 = Make<Animation>("Level1Criminal2", l1.gameObject);
        // Level 1 passes active as true, so its pick-up spot starts active; levels 6 and 8 pass
        // false.
        l1.pickingPosition = RescueSpots(1, l1.gameObject, true, null);

        var l2 = Level(levels, 2, "Shoot down the enemy jets.");
        l2.isShootingLevel = true;
        l2.criminalCount = 2;
        var invasion = Make<RobotInvasion>("Level2Intro", l2.gameObject);
        invasion.cutScene = Make("Level2CutScene", l2.gameObject);
        invasion.cutSceneCam = Cam(2, l2.gameObject);
        invasion.firstPoint = Make("Level2FirstPoint", l2.gameObject, false);
        invasion.robotGroup2 = Make("Level2RobotGroup2", l2.gameObject, false);
        // This chained assignment sets all three timings to 1.
        invasion.group2ActiveTime = invasion.activeWalk = invasion.cutSceneEndTime = 1;
        invasion.robot1 = Make<Animation>("Level2Robot1", l2.gameObject);
        invasion.robot2 = Make<Animation>("Level2Robot2", l2.gameObject);
        // Walker puts the waypoints under each walker's parent, which here is Level2.
        invasion.robotSpline1 = Walker(invasion.robot1.gameObject, 2);
        invasion.robotSpline2 = Walker(invasion.robot2.gameObject, 2);
        // Two enemy jets: Level2EnemyJet1 at x 10 and Level2EnemyJet2 at x 20.
        EnemyJet(2, 1, l2.gameObject, gpm);
        EnemyJet(2, 2, l2.gameObject, gpm);

        var l3 = Level(levels, 3, "Destroy the enemy jet.");
        l3.isShootingLevel = true;
        l3.criminalCount = 1;
        var gas = Make<gasBlast>("Level3Intro", l3.gameObject);
        gas.man = Make<Animation>("Level3Man", l3.gameObject).gameObject;
        gas.man_inPain = Make("Level3ManInPain", l3.gameObject, false);
        gas.pickingSpot = Make("Level3PickSpot", l3.gameObject, false);
        gas.cutSceneCam = Cam(3, l3.gameObject);
        EnemyJet(3, 1, l3.gameObject, gpm);

        var l4 = Level(levels, 4, "Stop the robbers.");
        l4.isShootingLevel = true;
        l4.criminalCount = 2;
        var heist = Make<HiestHandler>("Level4Intro", l4.gameObject);
        heist.cutSceneCam = Cam(4, l4.gameObject);
        heist.dummyCriminals = Make("Level4DummyCriminals", l4.gameObject);
        heist.realCriminals = Make("Level4RealCriminals", l4.gameObject, false);
        heist.delayTime = 3;
        heist.pickingPosition = Make("Level4PickingPosition", l4.gameObject, false);
        heist.OfficerToDie = Make<Animation>("Level4Officer", l4.gameObject);
        // The enemies go under realCriminals, which starts inactive, so they stay inactive in the
        // hierarchy until it is activated.
        Enemy("Enemy1", heist.realCriminals, new Vector3(6, 0, 10));
        Enemy("Enemy2", heist.realCriminals, new Vector3(-6, 0, 20));

        var l5 = Level(levels, 5, "Catch the office robber and drop the hostage at safety.");
        l5.isDualLevel = true;
        l5.criminalCount = 1;
        // Level 5's picking position is a plain point at local z 15, with no PickUpHandler.
        l5.pickingPosition = At(Make("Level5PickPoint", l5.gameObject), 0, 0, 15).transform;
        var office = Make<OfficeRobbery>("Level5Intro", l5.gameObject);
        office.gsh = gpm;
        office.cutSceneCam = Cam(5, l5.gameObject);
        office.fadeToBlack = gpm.fadeToBlack;
        office.dummyCriminals = Make("Level5DummyCriminals", l5.gameObject);
        office.realCriminals = Make("Level5RealCriminals", l5.gameObject, false);
        Enemy("Enemy3", office.realCriminals, new Vector3(5, 0, 12));
        // A trigger of radius 3 at local z 40 carrying DropPerson.
        Collide<BoxCollider>(At(Make("Level5DropPoint", l5.gameObject), 0, 0, 40), 3, true).gameObject.AddComponent<DropPerson>();

        var l6 = Level(levels, 6, "Take the injured man to the hospital.");
        l6.isRescueLevel = true;
        var hit = Make<PersonHitHandler>("Level6Intro", l6.gameObject);
        hit.cutSceneCam = Cam(6, l6.gameObject);
        hit.walkingPerson = Make<Animator>("Level6WalkingPerson", l6.gameObject).gameObject;
        Walker(hit.walkingPerson, 1);
        hit.wheelAnims = new[] { Make<Animation>("Level6Wheel", l6.gameObject) };
        hit.walkingDelay = 1;
        hit.hitDelay = 2;
        hit.realInjuredPerson = Make("Level6InjuredPerson", l6.gameObject, false);
        hit.trafficCar = Make("Level6TrafficCar", l6.gameObject);
        l6.pickingPosition = RescueSpots(6, l6.gameObject, false, null);
        // RescueSpots on the line above created Level6PickUpSpot, so this lookup has to come after
        // it.
        hit.pickingSpot = named["Level6PickUpSpot"];

        var l7 = Level(levels, 7, "Chase down the stolen jet.");
        l7.isShootingLevel = true;
        l7.criminalCount = 1;
        var theft = Make<CarTheft>("Level7Intro", l7.gameObject);
        theft.gsh = gpm;
        theft.cutSceneCam = Cam(7, l7.gameObject);
        theft.dummyCriminals = Make("Level7DummyCriminals", l7.gameObject);
        theft.realCriminals = Make("Level7RealCriminals", l7.gameObject, false);
        theft.delayTime = 2;
        EnemyJet(7, 1, l7.gameObject, gpm);

        var l8 = Level(levels, 8, "Save the man from the burning roof.");
        l8.isRescueLevel = true;
        var roof = Make<RoofTopFireHandler>("Level8Intro", l8.gameObject);
        roof.cutSceneCam = Cam(8, l8.gameObject);
        roof.delay = 3;
        // The dummy person is made first and passed to RescueSpots as the pick-up's dummyPosition.
        // The lookup below needs the spot RescueSpots creates.
        l8.pickingPosition = RescueSpots(8, l8.gameObject, false, Make("Level8DummyPerson", l8.gameObject));
        roof.pickingPoint = named["Level8PickUpSpot"];

        var l9 = Level(levels, 9, "");
        // Level 9 has an empty objective and holds the tutorial.
        Tutorial(l9.gameObject, robot);

        var l10 = Level(levels, 10, "Stop the blast crew, then take over on foot.");
        l10.isShootingLevel = true;
        l10.criminalCount = 1;
        var pump = Make<petrolPumpBlastHandler>("Level10Intro", l10.gameObject);
        pump.cutSceneCam = Cam(10, l10.gameObject);
        pump.explosionParticles = Make("Level10Explosion", l10.gameObject, false);
        pump.repairedCar = Make("Level10RepairedCar", l10.gameObject);
        pump.damagedCar = Make("Level10DamagedCar", l10.gameObject, false);
        pump.pickingSpot = Make("Level10PickSpot", l10.gameObject, false);
        // This chained assignment sets all five timings to 1.
        pump.gestureTime = pump.thankTime = pump.startMoveTime = pump.blastTime = pump.cutSceneEndTime = 1;
        pump.man = Make<Animation>("Level10Man", l10.gameObject).gameObject;
        pump.female = Make<Animation>("Level10Woman", l10.gameObject).gameObject;
        Walker(pump.man, 1);
        Walker(pump.female, 1);
        pump.inPainFemale = Make("Level10WomanInPain", l10.gameObject, false);
        Enemy("Enemy4", Make("Level10Criminals", l10.gameObject), new Vector3(5, 0, 15));
        // A trigger of radius 3 at local z 50 carrying SwitchEnginesHandler.
        Collide<BoxCollider>(At(Make("Level10SwitchPoint", l10.gameObject), 0, 0, 50), 3, true).gameObject.AddComponent<SwitchEnginesHandler>();

        var l11 = Level(levels, 11, "Survive the robot battle.");
        l11.isShootingLevel = true;
        var battle = Make<RobotBattleHandler>("Level11Battle", l11.gameObject);
        // Enemy returns the group object, so enemyPrefab is BattleRobotGroup under Prefabs, with
        // the enemy itself at its origin.
        battle.enemyPrefab = Enemy("BattleRobot", prefabs, Vector3.zero);
        battle.spawnPositions = new GameObject[6];
        for (int i = 0; i < 6; i++)
            battle.spawnPositions[i] = At(Make("Level11Spawn" + i, l11.gameObject), 10 * i - 25, 0, 30);
        battle.minimumEnemiesToSpawn = 2;
        battle.maximumEnemiesToSpawn = 4;
        // Both index arrays have four slots, the same as maximumEnemiesToSpawn.
        battle.lastSpawnPosition = new int[4];
        battle.newPositions = new int[4];
        battle.cutScene = Make<RobotBattleCutSceneHandler>("Level11CutScene", l11.gameObject).gameObject;
        battle.group2ActiveTime = 1;
        battle.cutSceneLength = 2;
        battle.group2Objects = new[] { Make("Level11Group2", l11.gameObject, false) };
        battle.liveEnvironment = Make("Level11LiveEnvironment", l11.gameObject);
        battle.traffic = Make("Level11Traffic", l11.gameObject);
        // One handler is assigned to both fields.
        gpm.robotBattleHandler = gpm.prisonEscapeHandler = battle;
    }

    static splineMove Walker(GameObject go, float speed)
    {
        // The object needs a parent. Its waypoints are created under that parent at fixed local
        // positions (0,0,5) and (0,0,10), so they do not follow where go itself stands. For a root
        // object, parent is null and reading its gameObject throws.
        var spline = go.AddComponent<splineMove>();
        spline.speed = speed;
        spline.waypoints = Points(go.name + "Waypoint", go.transform.parent.gameObject, new Vector3(0, 0, 5), new Vector3(0, 0, 10));
        return spline;
    }

    static void EnemyJet(int level, int number, GameObject parent, GamePlayManager gpm)
    {
        // For level 7 and number 1, this makes Level7EnemyJet1 at local (10, 20, 60), tagged
        // Enemy, with 50 HP and a walking speed of 10.
        var jet = At(Make("Level" + level + "EnemyJet" + number, parent, true, "Enemy"), 10 * number, 20, 60);
        JetDamage(jet, 50, gpm);
        Walker(jet, 10);
    }

    /// <summary>The pick-up spot with its final spot; returns where the robot is held for the pick-up.</summary>
    static Transform RescueSpots(int level, GameObject parent, bool active, GameObject dummy)
    {
        string name = "Level" + level;
        // The spot sits at local z 30 as a trigger of radius 3 with a PickUpHandler. The final
        // spot at z 60 starts inactive and carries FinalSpotHandler.
        var spot = At(Make(name + "PickUpSpot", parent, active), 0, 0, 30);
        Make(name + "Beacon", spot);
        Make<SkinnedMeshRenderer>(name + "SpotMesh", spot);
        Collide<BoxCollider>(spot, 3, true);
        var pick = spot.AddComponent<PickUpHandler>();
        var final = At(Make(name + "FinalSpot", parent, false), 0, 0, 60);
        Make(name + "FinalBeacon", final);
        Make<SkinnedMeshRenderer>(name + "FinalMesh", final);
        Collide<BoxCollider>(final, 3, true);
        final.AddComponent<FinalSpotHandler>();
        pick.finalSpot = final;
        pick.mapPoint = Make(name + "MapPoint", parent);
        pick.dummyPosition = dummy;
        pick.heliBtn = Make(name + "HeliButton", parent);
        // FlyButton comes from GpUi through named.
        pick.FlyBtn = named["FlyButton"];
        // A separate PickPoint at the same z 30 is returned, not the spot itself.
        return At(Make(name + "PickPoint", parent), 0, 0, 30).transform;
    }

    /// <summary>An enemy under its own parent, which EnemyAI removes on death; child 8 is the attack zone, 10 the hit box.</summary>
    static GameObject Enemy(string name, GameObject parent, Vector3 place)
    {
        // The group is the enemy's parent and also holds its two waypoints, which run from place
        // to ten units further along z.
        var group = Make(name + "Group", parent);
        var enemy = At(Make(name, group, true, "Enemy"), place.x, place.y, place.z);
        // The enemy's own capsule is solid, so Collide keeps layer 13 here, while its trigger
        // children move to layer 2.
        enemy.layer = 13;
        var ai = enemy.AddComponent<EnemyAI>();
        ai.animation_ = enemy.AddComponent<Animation>();
        ai.idlePrefix = "idle";
        ai.walkPrefix = "walk";
        ai.runPrefix = "run";
        ai.attackPrefix = "attack";
        ai.hitPrefix = "hit";
        ai.deathPrefix = "death";
        ai.walkSpeed = 2;
        ai.runSpeed = 4;
        ai.attackSpeed = 6;
        ai.attackDistance = 3;
        ai.attackForce = 10;
        ai.isHuman = true;
        ai.pivotForFood = enemy.transform;
        var spline = enemy.AddComponent<splineMove>();
        spline.waypoints = Points(name + "Waypoint", group, place, place + new Vector3(0, 0, 10));
        enemy.AddComponent<EnemyHealth>();
        enemy.AddComponent<CharacterDamage>();
        var body = enemy.AddComponent<Rigidbody>();
        body.isKinematic = true;
        Collide<CapsuleCollider>(enemy, 1, false);
        // Eight Part children take indexes 0 to 7, which puts AttackZone at 8, AlertZone at 9 and
        // HitBox at 10. Changing the count, or adding a child before these, shifts those indexes.
        for (int i = 0; i < 8; i++) Make(name + "Part" + i, enemy);
        // The attack zone is a trigger of radius 8 and the alert zone a trigger of radius 15.
        Collide<BoxCollider>(Make(name + "AttackZone", enemy), 8, true).gameObject.AddComponent<ActivateAttack>();
        Collide<BoxCollider>(Make(name + "AlertZone", enemy), 15, true).gameObject.AddComponent<ActivateAlert>();
        // The hit box points back at the enemy's transform and kinematic body, with a force of 50.
        var hit = Collide<BoxCollider>(Make(name + "HitBox", enemy), 1, true).gameObject.AddComponent<Hit>();
        hit.parent_ = enemy.transform;
        hit.rb = body;
        hit.pivot = enemy.transform;
        hit.forceAmount = 50;
        return group;
    }

    static void Tutorial(GameObject level, GameObject robot)
    {
        var tutorial = Make<TutorialHandler>("Level9Tutorial", level);
        var go = tutorial.gameObject;
        // Seven texts, in the order given here.
        tutorial.tutorialTexts = new[]
        {
            "Move the robot to the marked point with the joystick.",
            "Swipe the touch pad to look around.",
            "Press the fly button to take off.",
            "Steer towards the pointer while flying.",
            "You are flying!",
            "Fly to the point on the map.",
            "Press the fly button to land and finish the training."
        };
        tutorial.joyStickButton = Make<SimpleJoystick>("TutorialJoystick", go, false).gameObject;
        tutorial.FlyButton = Make<Animation>("TutorialFlyButton", go, false).gameObject;
        tutorial.touchDetails = new[] { Make("TouchHint1", go, false), Make("TouchHint2", go, false) };
        tutorial.tutorialTextField = Make<Text>("TutorialText", go);
        tutorial.tutorialHeading = Make("TutorialHeading", go, false);
        tutorial.StartPosition = At(Make("TutorialStart", go), 0, 0, -5).transform;
        tutorial.blackImage = Make<Image>("TutorialBlack", go, false);
        tutorial.fadeDelay = 0.05f;
        tutorial.fadeAmount = 0.25f;
        tutorial.myPlayer = robot.transform;
        tutorial.pointerToFly = Make("PointerToFly", go);
        tutorial.mapData = Make("TutorialMap", go, false);
        tutorial.joyStick = Make<Animation>("TutorialJoystickHint", go).gameObject;
        // The walk point is an active trigger at local z 10 linked back to the handler. The final
        // point is an inactive trigger at (0, 10, 40) with isLevelComplete set.
        var walk = Collide<BoxCollider>(At(Make("TutorialWalkPoint", go), 0, 0, 10), 2, true).gameObject.AddComponent<TutorialWalkPoint>();
        walk.tutorialHandler = tutorial;
        tutorial.playerPoint = walk.gameObject;
        var final = Collide<BoxCollider>(At(Make("TutorialFinalPoint", go, false), 0, 10, 40), 3, true).gameObject.AddComponent<TutorialWalkPoint>();
        final.tutorialHandler = tutorial;
        final.isLevelComplete = true;
        tutorial.secondPosition = final.gameObject;
    }

    /// <summary>The scripts of the smaller jobs, each standing where it can be run.</summary>
    static void Helpers(GameObject robot, GamePlayManager gpm)
    {
        // Extras is an active root, unlike most roots here, so these helpers are active in the
        // hierarchy from the start.
        var extras = Make("Extras");
        Make<MoveSample>("MoveSample", extras);
        Make<RotateSample>("RotateSample", extras);
        Make<SampleInfo>("SampleInfo", extras);
        Make<SimpleRotate>("Windmill", extras);

        // TutorialTrigger is a trigger of radius 3. The Animator on its TransformButton is
        // disabled right after being added.
        var trigger = Collide<BoxCollider>(Make("TutorialTrigger", extras), 3, true).gameObject.AddComponent<Tutorial_Show_Enabler>();
        trigger.transformButton = Make<Animator>("TransformButton", extras).gameObject;
        trigger.transformButton.GetComponent<Animator>().enabled = false;
        // PlayerCar is an active root tagged PlayerCar, with a body and a solid collider.
        trigger.car = Make("PlayerCar", null, true, "PlayerCar");
        trigger.car.AddComponent<Rigidbody>();
        Collide<BoxCollider>(trigger.car, 1, false);

        var heli = Make<ControlPanel>("Helicopter", extras);
        heli.joystickValue = Make<SimpleJoystick>("HeliJoystick", extras);
        heli.LiftInput_Joystick = Make<SimpleJoystick>("LiftJoystick", extras);
        heli.LiftUPDown_Silder = Make<Slider>("LiftSlider", extras);
        heli.MusicSound = Make<AudioSource>("HeliMusic", extras);
        heli.MusicSound.volume = 0.5f;

        var anim = Make<animController>("AnimController", extras);
        anim.Object = robot.GetComponent<Animator>();
        anim.punchAnimDelayTime = 0.5f;
        // Four combat colliders are children of the robot and are disabled just below.
        anim.kickCollider = Make<CapsuleCollider>("KickCollider", robot);
        anim.punchComborightHand = Make<CapsuleCollider>("RightHandCombo", robot);
        anim.punchComboleftHand = Make<CapsuleCollider>("LeftHandCombo", robot);
        anim.kickCombo = Make<CapsuleCollider>("KickCombo", robot);
        foreach (var c in new Collider[] { anim.kickCollider, anim.punchComborightHand, anim.punchComboleftHand, anim.kickCombo })
            c.enabled = false;
        anim.charactor = robot;
        anim.shield = Make("Shield", robot, false);

        // HeliBike is tagged helibike and has a solid collider. Its dock starts inactive and
        // references it. The final spot at z 80 repeats the beacon, mesh and trigger pattern of
        // RescueSpots.
        var bike = Make("HeliBike", extras, true, "helibike");
        Collide<BoxCollider>(bike, 1, false);
        Make<OnlyTransformControl>("HeliBikeDock", extras, false).bikeForPos = bike;
        var bikeFinal = At(Make("HeliBikeFinalSpot", extras), 0, 0, 80);
        Make("HeliBikeFinalBeacon", bikeFinal);
        Make<SkinnedMeshRenderer>("HeliBikeFinalMesh", bikeFinal);
        Collide<BoxCollider>(bikeFinal, 3, true).gameObject.AddComponent<FinalSpotHandler>();
    }
}
