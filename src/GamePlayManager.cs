/*
 * Acts as the gameplay scene's central event hub. OnEnable subscribes private handlers to static
 * events raised by level, UI, hero, weapon, enemy, pause and tutorial scripts, and OnDisable
 * removes them. Button events from GpUiManager go to the hero controller in robot mode or to
 * InputControl in FPS mode, while damage, health and ammo events flow back into GpUiManager. Enemy
 * kill counts drive the enemy bar and end the level or refill a robot-challenge wave. The handlers
 * share state through the static gsh instance, GameConstants fields such as currentLevel, isFps
 * and isShowingWarning, and pickingUpPosition, which an event sets before Update reads it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Consoli_Services;
using ConsoliDLL;
using System;
using UnityEngine.UI;

using System.Collections;
using DG.Tweening;

using Consoli_Services.CreditManagement.DataStructures;
using Consoli_Services.CreditManagement;

/// <summary>
/// Implements LORLETIXInAppPurchases so this component can be passed as the listener to
/// GSSInAppPurchases.PurchaseItem and receive PurchaseSuccessful or PurchaseFailed.
/// </summary>
public class GamePlayManager : MonoBehaviour, LORLETIXInAppPurchases
{
    public GameObject levelSelection;
    public delegate void hideAllFlyButtons();
    public static event hideAllFlyButtons hideAllFlyBttonsEvent;
    public GameObject map;
    public GameObject mMap;
    public Image healthBarFiller;
    public GameObject fadeToBlack;
    public GameObject jet;
    public GameObject jetcam;
    public GameObject callPanel;
    public GameObject skipButton;

    /// <summary>
    /// Both flags start false on each scene load, so the skip-button hiding and the objective text
    /// in ShowLevelObjective and ShowAfterCall happen at most once per load.
    /// </summary>
    private bool onceShowCallPanel = false;
    private bool showonlyOnceObjectivePanel = false;
    #region PlayerStuff
    private HeroCamera playerCamera;
    private HeroCtrl playerController;
    private HeroControllerExtension playerControllerExtension;
    public GameObject myPlayer;
    public GameObject myPlayerCam;
    #endregion
    public MiniGun_FireScript_Handler miniGunFireHandler;
    public MiniGun_FireScript_Handler miniGunFireHandler2;
    public LauncherMechanics_Handler rocketLauncherHandler;
    public GpUiManager gpUiManager;
    public PersonSwitchingHandler personSwitchingHandler;
    public LevelHandler levelHandler;
    /// <summary>
    /// Set by the SetPickUpPosition events from LevelHandler and TriosLevelHandler. It must be
    /// assigned before OnPickingPosition runs, because that method and Update read its position and
    /// rotation.
    /// </summary>
    private Transform pickingUpPosition;
    #region EnemyCount
    /// <summary>
    /// enemiesKilledSoFar is reset to zero only in the robot-challenge branch of EnemyKilled. On
    /// normal levels it starts at zero because the scene is reloaded.
    /// </summary>
    private int totalEnemiesToKill;
    private int enemiesKilledSoFar;
    #endregion
    /// <summary>
    /// Holds whatever SetLevelType last received. OnPickingPosition sets it to 2 and
    /// OnExitPickingPosition sets it to 3.
    /// </summary>
    private int currentLevelType;
    public Texture[] robotTextures;
    public GameObject robotDeathScene;
    #region HeistHandlers
    public HiestHandler policeHiestHandler;
    public HiestHandler museumHiestHandler;
    public HiestHandler streetTerrorHiestHandler;
    public HiestHandler roofTopHiestHandler;
    #endregion
    #region TriosHandler
    public TriosLevelHandler criminalOnLoose;
    public TriosLevelHandler warDogs;
    public TriosLevelHandler killingSpree;
    public RobotBattleHandler robotBattleHandler;
    public RobotBattleHandler prisonEscapeHandler;

    #endregion
    #region FPS Variables
    public GameObject playerObj;
    private InputControl playerInputControl;
    private ShakeCamera camObj;
    public GameObject dustParticles;
    #endregion
    /// <summary>
    /// Static handle to the first instance that ran Awake. A later instance never replaces it.
    /// </summary>
    public static GamePlayManager gsh;
    /// <summary>
    /// Shared by upClicked and downClicked. Releasing either button sets it false, which ends
    /// whichever move loop is running on its next step.
    /// </summary>
    private bool downCheck = false;
    private bool isPickingUp;
    /// <summary>
    /// Handle to the delayed-fire coroutine, kept so OnFireUp can cancel it before it fires.
    /// </summary>
    Coroutine fireCo;
    public Animation Gun;
    public Animation Gun1;
    [Header("FireBall Stuff")]
    public Transform instantiatingObj;
    public GameObject FireBallPrefab;
    /// <summary>
    /// These events are static and outlive any single instance. Every handler added here runs on
    /// this component until OnDisable removes it.
    /// </summary>
    void OnEnable()
    {
        LevelHandler.SetPickUpPosition += SetPickUpPosition;
        LevelHandler.SetLevelType += SetLevelType;
        LevelHandler.SetLevelObjectiveText += SetLevelObjectiveText;
        LevelHandler.ShowWeaponary += ShowWeaponary;
        LevelHandler.SetStartPosition += SetStartPosition;
        LevelHandler.SetEnemiesToKill += SetEnemiesToKill;
        RobotBattleHandler.SetEnemiesToKill += SetEnemiesToKill;
        RobotBattleHandler.ShowLevelObjective += ShowLevelObjective;

        GpUiManager.OnFlyPressed += OnFlyPressed;
        GpUiManager.OnFirePressed += OnFirePressed;

        GpUiManager.OnEquipWeaponPressed += OnEquipWeaponPressed;
        GpUiManager.OnRocketFirePressed += OnRocketFirePressed;
        GpUiManager.OnPickUpPressed += OnPickUpPressed;
        GpUiManager.DisableJoyStick += DisableJoyStick;
        GpUiManager.StopRobotFlying += StopRobotFlying;
        GpUiManager.ShowWarning += ShowWarning;
        GpUiManager.CancelWarning += CancelWarning;
        GpUiManager.OnRobotDied += OnRobotDied;
        //FPS Stuff
        GpUiManager.OnTogglePressed += OnTogglePressed;
        GpUiManager.OnReloadPressed += OnReloadPressed;
        GpUiManager.OnSprintPressed += OnSprintPressed;
        GpUiManager.OnWalkPressed += OnWalkPressed;
        GpUiManager.OnGrenadePressed += OnGrenadePressed;
        GpUiManager.OnSwitchGunsPressed += OnSwitchGunsPressed;
        GpUiManager.OnHealthPackPressed += OnHealthPackPressed;
        GpUiManager.OnSwitchPlayers += SwitchPlayers;

        LauncherMechanics_Handler.SetRocketButton += SetRocketButton;

        HeroControllerExtension.NormalizedHealthLeft += NormalizedHealthLeft;
        HeroControllerExtension.HasPickedUpPerson += HasPickedUpPerson;
        HeroControllerExtension.SwitchPersons += SwitchPersons;
        HeroControllerExtension.OnLandingEffect += OnLandingEffect;

        NPCAttack.ConsumePlayerHealth += ConsumePlayerHealth;
        MiniGun_FireScript_Handler.GunBulletsFired += GunBulletsFired;
        MiniGun_FireScript_Handler.SetYAxis += SetYAxis;

        HomingMissile_Launcher.RocketFired += RocketFired;
        HomingMissile_Launcher.plasticBombFiredEvent += plasticBombFired;

        //Events binding to detect level

        ObjectiveDialogueHandler.ShowControls += ShowControls;
        PickUpHandler.OnPickingPosition += OnPickingPosition;
        // Many level scripts raise ShowLevelObjective. They all go to the same handler, and its
        // flags let only the first call take effect.
        CarTheft.ShowLevelObjective += ShowLevelObjective;
        CarAccident.ShowLevelObjective += ShowLevelObjective;
        FemaleTeasing.ShowLevelObjective += ShowLevelObjective;
        BusBlast.ShowLevelObjective += ShowLevelObjective;
        AccidentHandler.ShowLevelObjective += ShowLevelObjective;
        gasBlast.ShowLevelObjective += ShowLevelObjective;
        RobotInvasion.ShowLevelObjective += ShowLevelObjective;
        HiestHandler.ShowLevelObjective += ShowLevelObjective;
        petrolPumpBlastHandler.ShowLevelObjective += ShowLevelObjective;
        CutSceneSkipHandler.ShowLevelObjectiveSkipButtonPressed += ShowLevelObjective;
        DrugDealing.ShowLevelObjective += ShowLevelObjective;
        PersonHitHandler.ShowLevelObjective += ShowLevelObjective;
        AmbulanceHandler.ShowLevelObjective += ShowLevelObjective;
        RoofTopFireHandler.ShowLevelObjective += ShowLevelObjective;
        BeatingAnInnocent.ShowLevelObjective += ShowLevelObjective;
        OfficeRobbery.ShowLevelObjective += ShowLevelObjective;
        StreetFight.ShowLevelObjective += ShowLevelObjective;
        TriosLevelHandler.ShowLevelObjective += ShowLevelObjective;

        // Reaching the final spot completes the level directly, without the kill-count path in
        // EnemyKilled.
        FinalSpotHandler.LevelCompleteHandler += LevelCompleteHandler;
        CharacterDamage.EnemyKilled += EnemyKilled;
        LevelEndHandler.OnNextPressed += OnNextPressed;
        LevelEndHandler.OnRestartPressed += OnRestartPressed;
        HeroCtrl.RobotFlyingStopped += RobotFlyingStopped;

        PauseHandler.ShowGameControls += ShowControls;
        PauseHandler.OnRestartPressed += OnRestartPressed;

        // The tutorial's completion goes to TutuorialEnd, not LevelCompleteHandler, so it does not
        // reset timeScale or show the normal completion dialogue.
        TutorialHandler.LevelCompleteHandler += TutuorialEnd;
        TutorialHandler.DisableJoyStick += DisableJoyStick;

        TriosLevelHandler.OnExitPickingPosition += OnExitPickingPosition;
        TriosLevelHandler.SetPickUpPosition += SetPickUpPosition;
        DropPerson.OnDropingPosition += OnDropingPosition;

        //FPS
        GpUiManager.OnKickPressed += OnKickPressed;
        GpUiManager.OnPunchPressed += OnPunchPressed;
        // Enemy attacks in FPS mode use the same damage path as NPCAttack, which is the hero
        // controller extension's ApplyDamage.
        EnemyManager.OnTargetAttacked_ += ConsumePlayerHealth;
        EnemyAI.EnemyKilled += EnemyKilled;
        FPSPlayer.UpdateHealthPoints += UpdateHealthPoints;
        FPSPlayer.ShowHpButton += ShowHpButton;
        WeaponBehavior.UpdateBulletsCount += UpdateBulletsCount;

        SwitchEnginesHandler.OnSwitchEngines += OnSwitchEngines;
    }

    /// <summary>
    /// Scenes are reloaded with SceneManager.LoadScene. Removing handlers from the static events
    /// here stops a disabled or destroyed component from still receiving them.
    /// </summary>
    void OnDisable()
    {
        GpUiManager.OnFlyPressed -= OnFlyPressed;
        GpUiManager.OnFirePressed -= OnFirePressed;

        GpUiManager.OnEquipWeaponPressed -= OnEquipWeaponPressed;
        GpUiManager.OnRocketFirePressed -= OnRocketFirePressed;
        GpUiManager.OnPickUpPressed -= OnPickUpPressed;
        GpUiManager.DisableJoyStick -= DisableJoyStick;

        GpUiManager.StopRobotFlying -= StopRobotFlying;
        GpUiManager.CancelWarning -= CancelWarning;
        GpUiManager.ShowWarning -= ShowWarning;
        GpUiManager.OnRobotDied -= OnRobotDied;
        GpUiManager.OnTogglePressed -= OnTogglePressed;
        GpUiManager.OnReloadPressed -= OnReloadPressed;
        GpUiManager.OnSprintPressed -= OnSprintPressed;
        GpUiManager.OnWalkPressed -= OnWalkPressed;
        GpUiManager.OnGrenadePressed -= OnGrenadePressed;
        GpUiManager.OnSwitchGunsPressed -= OnSwitchGunsPressed;
        GpUiManager.OnHealthPackPressed -= OnHealthPackPressed;
        GpUiManager.OnSwitchPlayers -= SwitchPlayers;

        LauncherMechanics_Handler.SetRocketButton -= SetRocketButton;

        HeroControllerExtension.NormalizedHealthLeft -= NormalizedHealthLeft;
        HeroControllerExtension.HasPickedUpPerson -= HasPickedUpPerson;
        HeroControllerExtension.SwitchPersons -= SwitchPersons;
        HeroControllerExtension.OnLandingEffect -= OnLandingEffect;

        NPCAttack.ConsumePlayerHealth -= ConsumePlayerHealth;
        MiniGun_FireScript_Handler.GunBulletsFired -= GunBulletsFired;
        MiniGun_FireScript_Handler.SetYAxis -= SetYAxis;

        HomingMissile_Launcher.RocketFired -= RocketFired;
        HomingMissile_Launcher.plasticBombFiredEvent -= plasticBombFired;

        //Events binding to detect level
        LevelHandler.SetLevelType -= SetLevelType;
        LevelHandler.SetLevelObjectiveText -= SetLevelObjectiveText;
        LevelHandler.ShowWeaponary -= ShowWeaponary;
        LevelHandler.SetStartPosition -= SetStartPosition;
        LevelHandler.SetPickUpPosition -= SetPickUpPosition;
        LevelHandler.SetEnemiesToKill -= SetEnemiesToKill;

        ObjectiveDialogueHandler.ShowControls -= ShowControls;
        PickUpHandler.OnPickingPosition -= OnPickingPosition;
        CarTheft.ShowLevelObjective -= ShowLevelObjective;
        CarAccident.ShowLevelObjective -= ShowLevelObjective;
        FemaleTeasing.ShowLevelObjective -= ShowLevelObjective;
        AccidentHandler.ShowLevelObjective -= ShowLevelObjective;
        BusBlast.ShowLevelObjective -= ShowLevelObjective;
        HiestHandler.ShowLevelObjective -= ShowLevelObjective;
        RobotInvasion.ShowLevelObjective -= ShowLevelObjective;
        gasBlast.ShowLevelObjective -= ShowLevelObjective;
        BeatingAnInnocent.ShowLevelObjective -= ShowLevelObjective;
        CutSceneSkipHandler.ShowLevelObjectiveSkipButtonPressed -= ShowLevelObjective;
        petrolPumpBlastHandler.ShowLevelObjective -= ShowLevelObjective;
        DrugDealing.ShowLevelObjective -= ShowLevelObjective;
        PersonHitHandler.ShowLevelObjective -= ShowLevelObjective;
        AmbulanceHandler.ShowLevelObjective -= ShowLevelObjective;
        OfficeRobbery.ShowLevelObjective -= ShowLevelObjective;
        RoofTopFireHandler.ShowLevelObjective -= ShowLevelObjective;
        StreetFight.ShowLevelObjective -= ShowLevelObjective;

        FinalSpotHandler.LevelCompleteHandler -= LevelCompleteHandler;
        TriosLevelHandler.ShowLevelObjective -= ShowLevelObjective;
        CharacterDamage.EnemyKilled -= EnemyKilled;
        LevelEndHandler.OnNextPressed -= OnNextPressed;
        LevelEndHandler.OnRestartPressed -= OnRestartPressed;

        HeroCtrl.RobotFlyingStopped -= RobotFlyingStopped;

        PauseHandler.ShowGameControls -= ShowControls;
        PauseHandler.OnRestartPressed -= OnRestartPressed;

        TutorialHandler.LevelCompleteHandler -= TutuorialEnd;
        TutorialHandler.DisableJoyStick -= DisableJoyStick;

        TriosLevelHandler.OnExitPickingPosition -= OnExitPickingPosition;
        TriosLevelHandler.SetPickUpPosition -= SetPickUpPosition;

        DropPerson.OnDropingPosition -= OnDropingPosition;
        RobotBattleHandler.SetEnemiesToKill -= SetEnemiesToKill;
        RobotBattleHandler.ShowLevelObjective -= ShowLevelObjective;

        GpUiManager.OnKickPressed -= OnKickPressed;
        GpUiManager.OnPunchPressed -= OnPunchPressed;
        EnemyManager.OnTargetAttacked_ -= ConsumePlayerHealth;
        EnemyAI.EnemyKilled -= EnemyKilled;
        FPSPlayer.UpdateHealthPoints -= UpdateHealthPoints;
        FPSPlayer.ShowHpButton -= ShowHpButton;
        WeaponBehavior.UpdateBulletsCount -= UpdateBulletsCount;
        SwitchEnginesHandler.OnSwitchEngines -= OnSwitchEngines;

    }
    /// <summary>
    /// The minigun only starts firing after the button has been held for 0.7 seconds. A 0.5-second
    /// tap is cancelled in OnFireUp and only sends false to the guns.
    /// </summary>
    public void OnFireDown()
    {
        fireCo = StartCoroutine(FireCoroutine());
    }
    IEnumerator FireCoroutine()
    {
        
        yield return new WaitForSeconds(0.7f);
        OnFirePressedRobot(true);
       
    }
    public void OnFireUp()
    {
        // fireCo is null when OnFireUp arrives without an earlier OnFireDown.
        if (fireCo != null)
        {
            StopCoroutine(fireCo);
        }

        // False is always sent on release, so both guns stop even if the delayed start had already
        // fired.
        OnFirePressedRobot(false);
    }
    /// <summary>
    /// Both minigun handlers get the same state, so the two guns fire and stop together.
    /// </summary>
    private void OnFirePressedRobot(bool check)
    {
        miniGunFireHandler.fireButton_State(check);
        miniGunFireHandler2.fireButton_State(check);
    }
    /// <summary>
    /// A call with 1 shows the overlay, waits 2 seconds, then starts itself again with -1. That
    /// second run sets the animator's fadeToBlack bool, waits another 2 seconds and hides the
    /// overlay, about 4 seconds in all. Any other value does nothing.
    /// </summary>
    public IEnumerator initFadeToBlack(float animSpeed)
    {
        if (animSpeed == 1)
        {
            fadeToBlack.SetActive(true);
            yield return new WaitForSeconds(2.0f);
            StartCoroutine(initFadeToBlack(-1.0f));
        }
        else if (animSpeed == -1)
        {
            fadeToBlack.GetComponent<Animator>().SetBool("fadeToBlack", true);
            yield return new WaitForSeconds(2.0f);
            fadeToBlack.SetActive(false);
        }

    }

    /// <summary>
    /// Component lookups run in Awake so they are ready before any event handler uses them.
    /// myPlayer, myPlayerCam and playerObj must be assigned in the inspector.
    /// </summary>
    void Awake()
    {
        if (gsh == null)
        {
            gsh = this;
        }
        //Get The Component
        playerController = myPlayer.GetComponent<HeroCtrl>();
        playerControllerExtension = myPlayer.GetComponent<HeroControllerExtension>();
        playerCamera = myPlayer.GetComponent<HeroCamera>();
        // Setting Initial Data

        SetTexture(robotTextures[GameConstants.currentRobot]);
        camObj = myPlayerCam.GetComponent<ShakeCamera>();
        playerInputControl = playerObj.GetComponent<InputControl>();

    }
    void Start()
    {
        // Levels 2, 3 and 7 are played with the jet, so the robot player is hidden and the jet is
        // activated instead.
        if (GameConstants.currentLevel == 2 || GameConstants.currentLevel == 3 || GameConstants.currentLevel == 7)
        {
            //fmy player disable karo,jet chalu kro
            myPlayer.SetActive(false);
            jet.SetActive(true);
        }

        // Shows the kill counter after a 10-second delay. SetEnemiesToKill and EnemyKilled refresh
        // it with no delay.
        StartCoroutine(UpdateEnemyBar(10));

        //for showing level selection
        GpUiManager.bool_LevelSelectionPanelControl = false;

        // The level number is converted to a string by appending an empty string.
        CustomAnalytics.logLevelStarted("level started", GameConstants.currentLevel + "");

        ConsoliGSSUtills.hideBanner();

    }
    /// <summary>
    /// While a person is being picked up, the player is pinned to pickingUpPosition every frame.
    /// HasPickedUpPerson clears isPickingUp and releases it.
    /// </summary>
    void Update()
    {
        if (isPickingUp)
        {
            myPlayer.transform.position = pickingUpPosition.position;
            myPlayer.transform.rotation = pickingUpPosition.rotation;
        }
    }
    /// <summary>
    /// In robot mode the death scene is moved to the player's pose, the hero's coroutines are
    /// stopped and the player is hidden. In FPS mode the death scene appears wherever it already
    /// is. In both modes the fail dialogue follows 2 seconds later.
    /// </summary>
    private void OnRobotDied()
    {
        if (!GameConstants.isFps)
        {
            robotDeathScene.transform.position = myPlayer.transform.position;
            robotDeathScene.transform.rotation = myPlayer.transform.rotation;
            //Stop All Player Coroutines
            playerController.StopAllCoroutines();
            playerControllerExtension.StopAllCoroutines();
            myPlayer.SetActive(false);
        }
        robotDeathScene.SetActive(true);
        StartCoroutine(ManageDeathScene());
    }
    IEnumerator ManageDeathScene()
    {
        SoundManager.instance.PlaySparkSound(true);
        SoundManager.instance.PlaySparkSound(false);
        SoundManager.instance.PlayRobotOffSound(false);
        yield return new WaitForSeconds(2f);
        gpUiManager.ShowLevelFailDialogue();
    }
    /// <summary>
    /// The isShowingWarning guard stops repeated calls from stacking more blink loops and beep
    /// timers while a warning is active.
    /// </summary>
    private void ShowWarning()
    {
        if (!GameConstants.isShowingWarning)
        {
            GameConstants.isShowingWarning = true;
            SoundManager.instance.PlayWarningBeepSound(true);
            // Started by name because CancelWarning can only stop it with
            // StopCoroutine("DisplayWarning"), which affects only coroutines started by that
            // string.
            StartCoroutine("DisplayWarning");
            // The beep stops after 3 seconds even though the warning blink keeps going until
            // CancelWarning.
            StartCoroutine(OffBeepSound());
        }
    }
    /// <summary>
    /// Clears the shared flag first, so a blink step that is already waiting ends its chain when it
    /// runs again.
    /// </summary>
    private void CancelWarning()
    {
        GameConstants.isShowingWarning = false;
        SoundManager.instance.PlayWarningBeepSound(false);
        StopCoroutine("DisplayWarning");
        SetTexture(robotTextures[GameConstants.currentRobot]);
    }
    /// <summary>
    /// Each step waits 0.75 seconds, reapplies the robot texture and starts a new step by name. The
    /// chain continues only while isShowingWarning is true.
    /// </summary>
    IEnumerator DisplayWarning()
    {
        if (GameConstants.isShowingWarning)
        {
            yield return new WaitForSeconds(0.75f);
            SetTexture(robotTextures[GameConstants.currentRobot]);
            StartCoroutine("DisplayWarning");
        }
    }
    IEnumerator OffBeepSound()
    {
        yield return new WaitForSeconds(3f);
        SoundManager.instance.PlayWarningBeepSound(false);
    }
    private void SetTexture(Texture robotTexture)
    {
    }
    /// <summary>
    /// Reads the current state from PlayerState() to decide whether to start or stop flying, then
    /// sends the new state to the UI so the fly button matches.
    /// </summary>
    private void OnFlyPressed()
    {

        if (!playerController.PlayerState())
        {
            playerController.StartFlying();
            SetFlying(playerController.PlayerState());
        }
        else
        {
            playerController.StopFlying();
            SetFlying(playerController.PlayerState());
        }
    }
    IEnumerator flyHandler()
    {
        yield return new WaitForSeconds(0.1f);
        playerController.doFly = !playerController.doFly;
        SetFlying(playerController.PlayerState());
    }
    /// <summary>
    /// Limits the hero camera's vertical look angle to the range sent by the minigun handler.
    /// </summary>
    private void SetYAxis(int minY, int maxY)
    {
        playerCamera.minAngleY = minY;
        playerCamera.maxAngleY = maxY;
    }
    private void OnPickUpPressed()
    {
        playerController.PickUpPerson();
    }
    /// <summary>
    /// Flips doCombat and flips it back 0.1 seconds later, so the hero controller sees a short
    /// pulse, not a lasting state change.
    /// </summary>
    private void OnEquipWeaponPressed()
    {
        playerController.doCombat = !playerController.doCombat;
        StartCoroutine("equipWeaponHandler");
    }
    IEnumerator equipWeaponHandler()
    {
        yield return new WaitForSeconds(0.1f);
        playerController.doCombat = !playerController.doCombat;
    }
    private void OnRocketFirePressed()
    {
        rocketLauncherHandler.rocketLauncher_Clicked();
    }
    private void SetRocketButton(bool check) { gpUiManager.setRocketLauncherButton(check); }
    private void ConsumePlayerHealth(float damage)
    {
        playerControllerExtension.ApplyDamage(damage);
    }
    private void NormalizedHealthLeft(float healthLeft)
    {
        gpUiManager.UpdateHealthBar(healthLeft);
    }
    /// <summary>
    /// UnityEngine.Random.Range with ints excludes the maximum, so each hit deals 3 to 7 damage.
    /// The enemy is assumed to have a CharacterDamage component.
    /// </summary>
    private void GunBulletsFired(GameObject enemy)
    {
        enemy.GetComponent<CharacterDamage>().ApplyDamage(UnityEngine.Random.Range(3, 8), Vector3.zero, Vector3.zero, myPlayer.transform, true, false);
    }
    /// <summary>
    /// A rocket deals a fixed 200 damage, attributed to the player's transform.
    /// </summary>
    private void RocketFired(GameObject enemy, HomingMissile_Launcher referenceObject)
    {
        enemy.GetComponent<CharacterDamage>().ApplyDamage(
           200, Vector3.zero, Vector3.zero, myPlayer.transform, true);
    }
    /// <summary>
    /// A bomb deals a fixed 500 damage, and only to targets that have a CharacterDamage component.
    /// </summary>
    private void plasticBombFired(GameObject enemy, HomingMissile_Launcher referenceObject, float damageAmount)
    {
        if (enemy.GetComponent<CharacterDamage>())
        {
            enemy.GetComponent<CharacterDamage>().ApplyDamage(
           500, Vector3.zero, Vector3.zero, myPlayer.transform, true);
        }
    }
    /// <summary>
    /// The value is both stored for getLevelType and sent to the UI, which picks the control layout
    /// from it.
    /// </summary>
    private void SetLevelType(int type)
    {
        currentLevelType = type;
        gpUiManager.SetLevelType(type);
    }
    public int getLevelType()
    {
        return currentLevelType;
    }
    private void SetLevelObjectiveText(String objectiveText)
    {
        gpUiManager.ShowObjectiveDialogue(objectiveText);
    }
    private void ShowControls(GameObject dialogueReference)
    {
        gpUiManager.ShowControls(dialogueReference);
    }
    private void ShowWeaponary()
    {
        playerControllerExtension.ShowWeaponary();
    }
    /// <summary>
    /// Places the player at the level's start transform, copying both position and rotation.
    /// </summary>
    private void SetStartPosition(Transform startPosition)
    {
        myPlayer.transform.position = startPosition.position;
        myPlayer.transform.rotation = startPosition.rotation;
    }
    private void SetPickUpPosition(Transform pickingPosition)
    {
        pickingUpPosition = pickingPosition;
    }
    /// <summary>
    /// Order matters here. The controls are hidden, the level type is switched to the pickup layout
    /// (2) and shown again, and then isPickingUp is set so Update starts pinning the player to
    /// pickingUpPosition.
    /// </summary>
    private void OnPickingPosition()
    {
        gpUiManager.HideControls();
        SetLevelType(2);
        gpUiManager.ShowControls(null);
        isPickingUp = true;
        gpUiManager.ManagePickUp();
        myPlayer.transform.position = pickingUpPosition.position;
        myPlayer.transform.rotation = pickingUpPosition.rotation;

        //Resume Flying If Not Flying
        SetFlying(playerController.PlayerState());

    }
    /// <summary>
    /// Dropping a person uses the same exit steps as leaving the picking position.
    /// </summary>
    private void OnDropingPosition()
    {

        OnExitPickingPosition();
    }
    /// <summary>
    /// Ends the per-frame pinning done in Update and tells the UI the pickup finished.
    /// </summary>
    private void HasPickedUpPerson()
    {
        isPickingUp = false;
        gpUiManager.HasPickedUp();
    }
    private void SwitchPersons()
    {
        personSwitchingHandler.SwitchPersons();
    }
    /// <summary>
    /// Zeroes the hero's horizontal and vertical input so the robot stops moving, even if the
    /// joystick was held when this fired.
    /// </summary>
    private void DisableJoyStick()
    {
        Debug.Log("DisableJoyStick");
        playerController.h = 0;
        playerController.v = 0;
    }
    /// <summary>
    /// The first call hides the skip button. The objective text is shown only if neither this
    /// method nor ShowAfterCall has shown it yet.
    /// </summary>
    private void ShowLevelObjective()
    {
        Debug.Log("em here");
        if (onceShowCallPanel == false)
        {
            skipButton.SetActive(false);
            onceShowCallPanel = true;
        }
        if (showonlyOnceObjectivePanel == false)
        {
            levelHandler.SetObjectiveText();

            showonlyOnceObjectivePanel = true;
        }
    }
    /// <summary>
    /// Shares showonlyOnceObjectivePanel with ShowLevelObjective, so whichever runs first shows the
    /// objective and the other does nothing.
    /// </summary>
    public void ShowAfterCall()
    {
        if (showonlyOnceObjectivePanel == false)
        {
            levelHandler.SetObjectiveText();

            showonlyOnceObjectivePanel = true;
        }
    }
    private void LevelCompleteHandler()
    {
        // Restores normal speed, because EnemyKilled slows time to 0.3 before scheduling this
        // method.
        Time.timeScale = 1;
        gpUiManager.ShowLevelCompleteDialogue();
    }
    private void TutuorialEnd()
    {
        gpUiManager.TutuorialEnd();
    }
    #region Enemy Counting
    /// <summary>
    /// Replaces the target count without resetting enemiesKilledSoFar, and refreshes the bar at
    /// once.
    /// </summary>
    private void SetEnemiesToKill(int enemyCount)
    {
        totalEnemiesToKill = enemyCount;
        StartCoroutine(UpdateEnemyBar(0));
    }

    //Events bind to the action to be done adfter the enemy is killed
    public void EnemyKilled()
    {
        // Both CharacterDamage and EnemyAI deaths arrive here, so each kill from either source
        // adds one.
        enemiesKilledSoFar++;
        // Levels up to GameConstants.TotalLevels use a fixed target. Higher level numbers are
        // robot challenges that loop through waves.
        if (GameConstants.currentLevel <= GameConstants.TotalLevels)
        {
            StartCoroutine(UpdateEnemyBar(0));
            // An exact match is required. With a target of 5, the fifth kill ends the level. If
            // kills ever pass the target without matching it, this branch never fires.
            if (enemiesKilledSoFar == totalEnemiesToKill)
            {
                //Level Complete Code
                Time.timeScale = 0.3f;
                // Invoke runs on scaled time, so at timeScale 0.3 the 1.3-second delay lasts about
                // 4.3 real seconds of slow motion before the completion dialogue.
                Invoke("LevelCompleteHandler", 1.3f);
            }
        }
        //Other enemy count logic
        else
        {
            // robot challenge
            if (enemiesKilledSoFar == totalEnemiesToKill)
            {
                // When a wave is cleared, the counter restarts at zero, the player gains 10 health
                // and the level's handler is asked to manage its enemies. Level 17 uses
                // robotBattleHandler, and other challenge levels use prisonEscapeHandler.
                enemiesKilledSoFar = 0;
                playerControllerExtension.AddHealth(10);
                if (GameConstants.currentLevel == 17)
                    robotBattleHandler.ManageEnemies();
                else
                    prisonEscapeHandler.ManageEnemies();
            }
            else
            {
                // In challenge levels every kill also gives 10 health. The enemy bar is not
                // refreshed in this branch.
                playerControllerExtension.AddHealth(10);
            }
        }
    }
    /// <summary>
    /// Formats the counter as killed/total, for example "3/10", after the given delay in seconds.
    /// </summary>
    IEnumerator UpdateEnemyBar(float wait)
    {
        yield return new WaitForSeconds(wait);
        gpUiManager.UpdateEnemyBar(enemiesKilledSoFar.ToString() + "/" + totalEnemiesToKill.ToString());
    }
    #endregion
    /// <summary>
    /// Sets the level-selection flag to true before reloading the GamePlay scene, the reverse of
    /// the false that Start sets.
    /// </summary>
    private void OnNextPressed()
    {
        Debug.Log("2");
        GpUiManager.bool_LevelSelectionPanelControl = true;
        gpUiManager.ShowLoading();
        SceneManager.LoadScene("GamePlay");
    }
    /// <summary>
    /// Marks the reload as a retry through LevelHandler.retryClicked before reloading the same
    /// GamePlay scene.
    /// </summary>
    private void OnRestartPressed()
    {
        gpUiManager.ShowLoading();
        LevelHandler.retryClicked = true;
        SceneManager.LoadScene("GamePlay");
    }
    private void StopRobotFlying()
    {
        playerController.StopFlying();
    }
    private void SetFlying(bool value) { gpUiManager.SetFlying(value); }

    private void SetGamePaused(bool value) { gpUiManager.SetGamePaused(value); }

    /// <summary>
    /// The hero controller reports when flying stops, so the fly button is synced from
    /// PlayerState() and not assumed.
    /// </summary>
    private void RobotFlyingStopped()
    {
        SetFlying(playerController.PlayerState());
    }
    /// <summary>
    /// Switches the UI to level type 3, hides the carried person and returns the hero controller to
    /// normal mode.
    /// </summary>
    private void OnExitPickingPosition()
    {
        gpUiManager.HideControls();
        SetLevelType(3);
        gpUiManager.ShowControls(null);
        personSwitchingHandler.HidePersonInHand();
        playerController.GotoNormalMode();
    }
    #region FPS Game
    private void OnKickPressed()
    {
        playerController.DoKick();
    }
    private void OnPunchPressed()
    {
        playerController.DoPunch();
    }
    #endregion

    /// <summary>
    /// The FPS handlers below only forward UI button states to the FPS InputControl on playerObj.
    /// </summary>
    private void OnFirePressed(bool condition)
    {
        playerInputControl.FirePressed(condition);
    }
    private void OnTogglePressed()
    {
        playerInputControl.TogglePressed();
    }
    private void OnReloadPressed(bool check)
    {
        playerInputControl.ReloadPressed(check);
    }
    /// <summary>
    /// Sprinting also holds forward, so the sprint button moves the player forward without the walk
    /// button.
    /// </summary>
    private void OnSprintPressed(bool check)
    {
        playerInputControl.SprintButtonPressed(check);
        playerInputControl.ForwardButtonPressed(check);
    }
    private void OnWalkPressed(bool check)
    {
        playerInputControl.ForwardButtonPressed(check);
    }
    private void OnGrenadePressed()
    {
        playerInputControl.GrendadePressed();
    }
    private void OnSwitchGunsPressed(int gunNumber)
    {
        playerInputControl.SwitchGunsPressed(gunNumber);
    }
    /// <summary>
    /// The FPSPlayer component is looked up on every press and must exist on playerObj.
    /// </summary>
    private void OnHealthPackPressed()
    {
        playerObj.GetComponent<FPSPlayer>().Heal();
    }
    private void ShowHpButton() { gpUiManager.ShowHealthPackButton(true); }
    private void UpdateHealthPoints(float hp) { gpUiManager.UpdateHealthBar(hp); }
    private void UpdateBulletsCount(string bulletsCount)
    {
        gpUiManager.UpdateBulletsCount(bulletsCount);
    }
    private void OnSwitchEngines()
    {

        gpUiManager.FadeHandler();

    }
    private void SetPosition()
    {
    }
    /// <summary>
    /// A one-way swap from the robot to the FPS player. Setting GameConstants.isFps also changes
    /// how OnRobotDied handles death.
    /// </summary>
    void SwitchPlayers()
    {
        SetPosition();
        myPlayer.SetActive(false);
        myPlayerCam.SetActive(false);
        playerObj.SetActive(true);
        GameConstants.isFps = true;
        gpUiManager.ShowControls(myPlayer);
    }

    #region Landing Effects
    /// <summary>
    /// Shows the dust for 0.5 seconds. Overlapping landings start separate timers, and the earliest
    /// one hides the dust.
    /// </summary>
    private void OnLandingEffect()
    {
        if (dustParticles)
        {
            dustParticles.SetActive(true);
        }

        StartCoroutine(HideParticles());
    }
    IEnumerator HideParticles()
    {
        yield return new WaitForSeconds(0.5f);
        if (dustParticles)
        {
            dustParticles.SetActive(false);
        }
    }
    #endregion
    /// <summary>
    /// Starts a loop that raises the jet while the button is held. Releasing calls this with false,
    /// and the loop stops on its next step.
    /// </summary>
    public void upClicked(bool down)
    {
        downCheck = down;
        if (downCheck)
        {
            StartCoroutine(moveUp());
        }
    }
    public void downClicked(bool down)
    {
        downCheck = down;
        if (downCheck)
        {
            StartCoroutine(moveDown());
        }
    }
    IEnumerator moveUp()
    {
        // A tiny WaitForSeconds still waits at least one frame, so the jet rises 1 unit per frame.
        // This loop has no height check.
        yield return new WaitForSeconds(0.00000001f);
        if (downCheck)
        {
            jet.transform.position = new Vector3(jet.transform.position.x, jet.transform.position.y + 1.0f, jet.transform.position.z);
            StartCoroutine(moveUp());
        }
    }

    IEnumerator moveDown()
    {
        yield return new WaitForSeconds(0.00000001f);
        if (downCheck)
        {
            // Descent is 0.8 units per frame and stops once y is no longer above -90. For example,
            // y at -89.5 moves to -90.3 and the loop ends.
            if (jet.transform.position.y > -90)
            {
                jet.transform.position = new Vector3(jet.transform.position.x, jet.transform.position.y - 0.8f, jet.transform.position.z);
                StartCoroutine(moveDown());
            }
        }
    }
    /// <summary>
    /// Each call while the jet's DamageManager HP is above zero removes 0.2 from the bar. Starting
    /// from 1, five calls empty it, since Image.fillAmount is kept within 0 to 1.
    /// </summary>
    public void JethealthBar()
    {
        if (jet.GetComponent<DamageManager>().HP > 0)
        {
            healthBarFiller.fillAmount -= 0.2f;
        }

    }

    #region IApp
    /// <summary>
    /// The SKU at index 2 is the double-time item and the one at index 3 is the double-health item.
    /// PurchaseSuccessful checks the same indices.
    /// </summary>
    public void doubleTimeClicked()
    {
        GSSInAppPurchases.PurchaseItem(GSSInAppPurchases.instance.SKUS[2].ID, this);
    }
    public void doubleHealthClicked()
    {
        GSSInAppPurchases.PurchaseItem(GSSInAppPurchases.instance.SKUS[3].ID, this);
    }
    /// <summary>
    /// A successful purchase stores its flag as 1 under the matching PlayerPrefs key and hides that
    /// purchase button. Unknown SKUs are ignored.
    /// </summary>
    public void PurchaseSuccessful(string sku)
    {
        if (sku.Equals(GSSInAppPurchases.instance.SKUS[2].ID))
        {
            PlayerPrefs.SetInt(MyPlayerPrefs.doubleTime, 1);
            gpUiManager.doubleTimeButton.SetActive(false);
        }
        else if (sku.Equals(GSSInAppPurchases.instance.SKUS[3].ID))
        {
            PlayerPrefs.SetInt(MyPlayerPrefs.doubleHealth, 1);
            gpUiManager.doubleHealthButton.SetActive(false);
        }
    }

    public void PurchaseFailed(string sku)
    {
    }
    #endregion
}
