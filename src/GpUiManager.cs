/*
 * Runs the gameplay HUD. Button presses become static events that other scripts subscribe to, a
 * level timer counts down, and control sets, level-complete, level-fail, pause and loading
 * dialogues are shown or hidden. OnEnable reads the level number and purchased upgrades from
 * PlayerPrefs. While isGamePaused is false, Update drains timerFiller; ShowControls clears that
 * flag and HideControls sets it. Levels end through ShowLevelCompleteDialogue, TutuorialEnd or
 * ShowLevelFailDialogue, each guarded by GameConstants.levelFailed and levelComplete so the first
 * to run blocks the others. Many control and button arrays are read by fixed index, so their
 * inspector order matters.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GpUiManager : MonoBehaviour
{
    //---------------JOYSTICKS FUNCTIONALITY---------------//

    public GameObject Dummy_Woman_Patien;
    public GameObject EagleControls;
    public GameObject EnemyCounter;
    // ROCKET DELAY
    public static float timeToSpawnRocket = 0;

    /// <summary>
    /// OnRocketFirePressed takes no argument, so subscribers read the press state from this field,
    /// which is written just before the event is raised.
    /// </summary>
    public static bool fireCheckBool = false;

    #region Delegates
    /// <summary>
    /// Each button handler below checks its event for null before raising it, so a press with no
    /// subscribers does nothing.
    /// </summary>
    public static event FlyPressed OnFlyPressed;

    public delegate void FlyPressed();

    public static event RobotDied OnRobotDied;

    public delegate void RobotDied();

    public static event FirePressed OnFirePressed;

    public delegate void FirePressed(bool check);

    public static event EquipWeaponPressed OnEquipWeaponPressed;

    public delegate void EquipWeaponPressed();

    public static event RocketFirePressed OnRocketFirePressed;

    public delegate void RocketFirePressed();

    public static event PickUpPressed OnPickUpPressed;

    public delegate void PickUpPressed();

    /// <summary>
    /// Raised by ManagePickUp and FadeIn right after the joystick base is snapped to its centre
    /// position.
    /// </summary>
    public static event JoyStickManager DisableJoyStick;

    public delegate void JoyStickManager();

    public static event StopFlying StopRobotFlying;

    public delegate void StopFlying();

    /// <summary>
    /// Raised on every UpdateHealthBar call while health is at or below 0.4, not just once when it
    /// crosses the line.
    /// </summary>
    public static event LowHealthWarning ShowWarning;

    public delegate void LowHealthWarning();

    public static event HealthMaintained CancelWarning;

    public delegate void HealthMaintained();
    #endregion

    #region variablesforLevelSelectionUI
    /// <summary>
    /// levelSelection is hidden on enable and shown again after loading only when
    /// bool_LevelSelectionPanelControl is true.
    /// </summary>
    public GameObject mareez, mareezMuhtarma, mareez2, levelSelection, only4Level1Obj;
    public static bool bool_LevelSelectionPanelControl = false;


    #endregion

    #region LevelConfiguration

    public GameObject levelCompleteDialogue10Dialogue;
    public GameObject levelCompleteDia;
    /// <summary>
    /// The three level-type flags are set only by SetLevelType, which must run before ShowControls
    /// or HideControls. inPickingPosition is true between ManagePickUp and HasPickedUp.
    /// </summary>
    private bool isShootingLevel,isRescueLevel,isDualLevel,inPickingPosition;
    public Button rocketLauncherButton;
    public GameObject[] commonControls;
    public GameObject[] shootingControls;
    public GameObject[] rescueControls;
    public GameObject[] fpsControls;
    /// <summary>
    /// Enabling the button also resets SoundManager.playRocketSoundOnce, so the rocket sound can
    /// play again.
    /// </summary>
    public void setRocketLauncherButton(bool check)
    {
        rocketLauncherButton.interactable=check;

        if(check)
        {
            SoundManager.instance.playRocketSoundOnce = false;
        }
    }
    #endregion

    #region UIDATA
    public Image healthBarFiller,timerFiller,staminaFiller;
    public Text criminalCount;
    public GameObject objectiveDialogue,levelCompleteDialogue,pauseDialogue,levelFailDialogue,
    realLoading,dummyLoading,tutorialEndDialogue;
    public RectTransform joyStickPosition,joystickBase;
    public GameObject coinField, coinField2;
    public Text coinText, coinText2;
    public GameObject GlowImage;
    #endregion

    #region GamePlayer-Croos-Movement 

    bool isFlying; // checks whether the player is flying

    #endregion

    private bool isGamePaused = true;

    #region Methods
    #region GamePlay-Method

    /// <summary>
    /// levelNumber is zero-based (currentLevel 1 gives 0). timeDecreaseAmount is halved from
    /// levelNumber 14 on and halved again if the doubleTime upgrade is owned. A full bar drains in
    /// 1/timeDecreaseAmount seconds, so 0.01 gives 100 s, then 200 s, then 400 s. The end flags are
    /// cleared because every end-of-level method returns early while either is set.
    /// </summary>
    private void OnEnable()
    {
        levelNumber = GameConstants.currentLevel - 1;
        if (levelNumber >= 14)
            timeDecreaseAmount /=2;   // difficulty increase coz of less time
        if(PlayerPrefs.GetInt(MyPlayerPrefs.doubleTime,0) == 1)
            timeDecreaseAmount /= 2;
        if (PlayerPrefs.GetInt(MyPlayerPrefs.doubleStamina, 0) == 1)
            staminaDecreaseAmount /= 2;
        GameConstants.levelFailed = false;
        GameConstants.levelComplete = false;
        levelSelection.SetActive(false);
        StartCoroutine(ShowRealLoading());
        healthPacksLeft = PlayerPrefs.GetInt(MyPlayerPrefs.healthPacks,1);
        UpdateHealthPackText();
    }
    /// <summary>
    /// The 7 s wait happens only when the level-selection screen set startGameLoading. The flag is
    /// cleared at once, so a later enable skips the wait.
    /// </summary>
    IEnumerator ShowRealLoading()
    {
        float timeDelay;
        if (LevelSelectionScript.startGameLoading)
            timeDelay = 7f;
        else
            timeDelay = 0;
        LevelSelectionScript.startGameLoading = false;

        realLoading.SetActive(true);
        yield return new WaitForSeconds(timeDelay);
        realLoading.SetActive(false);
        if(bool_LevelSelectionPanelControl==true)
        levelSelection.SetActive(true);

    }
    /// <summary>
    /// totalGuns comes from the sprite count, and HandleGunSprites sets the switch icon for the
    /// starting gun, 0.
    /// </summary>
    private void Awake()
    {
        totalGuns = gunSprites.Length;
        HandleGunSprites();
    }
    /// <summary>
    /// The timer runs only while unpaused and while levelNumber is below TotalLevels, so levels
    /// past that count have no time limit. When the bar reaches zero, reason 0 is recorded before
    /// the fail dialogue is shown.
    /// </summary>
    private void Update()
    {
        if (!isGamePaused)
        {
            if (levelNumber < GameConstants.TotalLevels)
            {
                timerFiller.fillAmount -= timeDecreaseAmount * Time.deltaTime;
                if(timerFiller.fillAmount<=0)
                {
                    timerFiller.fillAmount = 0;
                    isGamePaused = true;
                    GameConstants.reasonOfFailure = 0;
                    // Time is Up UI Dialogue must be shown.
                    ShowLevelFailDialogue();
                }
            }
        }
    }
    public void KickButtonPressed()
    {
        if (OnKickPressed != null)
            OnKickPressed();
    }
    public void PunchButtonPressed()
    {
        if (OnPunchPressed != null)
            OnPunchPressed();
    }
    public void flyButtonPressed()
    {
        if (OnFlyPressed != null)
            OnFlyPressed();
    }
    public void fireButtonPressed(bool check)
    {
        if (OnFirePressed != null)
            OnFirePressed(check);
    }
    public void equipWeaponButtonPressed()
    {
        if (OnEquipWeaponPressed != null)
            OnEquipWeaponPressed();
    }

    public void rocketdelaySpawn(float timeDelay)
    {
        timeToSpawnRocket = timeDelay;
    }

    /// <summary>
    /// fireCheckBool is updated only when someone is subscribed, so with no subscribers it keeps
    /// its previous value.
    /// </summary>
    public void rocketFireButtonPressed(bool fireCheck)
    {
        if (OnRocketFirePressed != null)
        {
            fireCheckBool = fireCheck;
            OnRocketFirePressed();
        }
    }
    /// <summary>
    /// Raises the same event and writes the same field as rocketFireButtonPressed.
    /// </summary>
    public void BombFireButtonPressed(bool fireCheck)
    {
        if (OnRocketFirePressed != null)
        {
            fireCheckBool = fireCheck;
            OnRocketFirePressed();
        }
    }
    /// <summary>
    /// The patient-reveal coroutine starts only if the pickup event had a subscriber.
    /// </summary>
    public void pickUpButtonPressed()
    {
        if (OnPickUpPressed != null)
        {
            OnPickUpPressed();
            StartCoroutine(delayToShowPatient());
        }
    }
    /// <summary>
    /// After 1.5 s it re-enables AllButtons[0] and reveals the carried patient for certain levels.
    /// Levels 1 and 9 show mareez. Levels 3 and 6 swap Dummy_Woman_Patien for mareezMuhtarma. Level
    /// 8 raises OnPickingupDummy and shows mareez2. Level 1 also hides only4Level1Obj.
    /// </summary>
    IEnumerator delayToShowPatient()
    {
        yield return new WaitForSeconds(1.5f);

        Debug.Log("Session 1");
        AllButtons[0].GetComponent<Button>().interactable = true;
        if (GameConstants.currentLevel == 1)
        {
            only4Level1Obj.SetActive(false);
        }
        if(GameConstants.currentLevel == 1||GameConstants.currentLevel == 9)
        {
            mareez.SetActive(true);
        }
        else if(GameConstants.currentLevel == 3 || GameConstants.currentLevel == 6)
        {
            Dummy_Woman_Patien.SetActive(false);
            mareezMuhtarma.SetActive(true);
        }
        else if (GameConstants.currentLevel == 8)
        {
            if (OnPickingupDummy != null)
                OnPickingupDummy();
            Debug.Log("Session 2");
            mareez2.SetActive(true);
        }
    }
    /// <summary>
    /// 1 means shooting, 2 rescue and 3 dual. Any other value clears all three flags, so
    /// ShowControls shows only the common controls.
    /// </summary>
    public void SetLevelType(int type)
    {
        isShootingLevel =false;
        isRescueLevel =false;
        isDualLevel =false;
        if (type == 1)
            isShootingLevel = true;
        else if (type == 2)
            isRescueLevel = true;
        else if (type ==3)
            isDualLevel = true;
    }
    /// <summary>
    /// Steps run in order, and later ones override earlier ones. shootingControls[0] and [1] are
    /// hidden in every mode afterwards. Every AllButtons entry is enabled, then [6] is hidden.
    /// Levels 6 and 9 keep only [0] and [7], and levels 2, 3 and 7 hide every button and show
    /// EagleControls and EnemyCounter instead. For example, level 2 as a shooting level skips
    /// shootingControls, ends with no AllButtons and shows the eagle controls.
    /// </summary>
    public void ShowControls(GameObject dialogueReference)
    {
        SoundManager.instance.SetGp(true);
        if (dialogueReference != null)
        {
            dialogueReference.SetActive(false);
        }
        isGamePaused = false;
        firstPersonActive = GameConstants.isFps;
        if (!firstPersonActive)
        {
            #region Common-Controls-Per-Level
            for (int i = 0; i < commonControls.Length; i++)
                commonControls[i].SetActive(true);
            #endregion
            if (isShootingLevel || isDualLevel)
            {
                // SHOW SHOOTING CONTROLS 
                if (GameConstants.currentLevel != 2 && GameConstants.currentLevel != 3 && GameConstants.currentLevel != 7) {
                    for (int i = 0; i < shootingControls.Length; i++)
                        shootingControls[i].SetActive(true); 
                }
            }
            if (isRescueLevel)
            {
                // SHOW RESCUE CONTROLS 
                for (int i = 0; i < rescueControls.Length; i++)
                    rescueControls[i].SetActive(true);
                // In a rescue level the pickup button, rescueControls[0], stays hidden until
                // ManagePickUp has put the player in picking position.
                if(!inPickingPosition)
                    rescueControls[0].SetActive(false);
            }
          // Beyond the last counted level, shootingControls[2] and commonControls[4] are removed.
          if (levelNumber >= GameConstants.TotalLevels)
            {
                shootingControls[2].SetActive(false);
                commonControls[4].SetActive(false);
            }
        }
        else
        {
            // SHOW FIRST-PERSON MODE CONTROLS
            for (int i = 0; i < fpsControls.Length; i++)
                fpsControls[i].SetActive(true);
        }

        shootingControls[0].SetActive(false);
        shootingControls[1].SetActive(false);

        for (int i = 0; i < AllButtons.Length; i++)
        {
            AllButtons[i].SetActive(true);
        }

        AllButtons[6].SetActive(false);

        if(GameConstants.currentLevel ==6 || GameConstants.currentLevel == 9 || GameConstants.currentLevel == 9)
        {
            for (int i = 0; i < AllButtons.Length; i++)
            {
                AllButtons[i].SetActive(false);
            }
            AllButtons[0].SetActive(true);
            AllButtons[7].SetActive(true);
        }
        
        if(GameConstants.currentLevel == 2 || GameConstants.currentLevel == 3 || GameConstants.currentLevel == 7)
        {
            for (int i = 0; i < AllButtons.Length; i++)
                {
                        AllButtons[i].SetActive(false);
                }

            EagleControls.SetActive(true);
            EnemyCounter.SetActive(true);
            shootingControls[3].SetActive(false);

        }
    }
    /// <summary>
    /// Pausing here stops the Update timer. Shooting and rescue controls are hidden only for their
    /// matching level types, while first-person controls are always hidden.
    /// </summary>
    public void HideControls()
    {
        isGamePaused = true;
        SoundManager.instance.SetGp(false);
        for (int i = 0; i < commonControls.Length; i++)
            commonControls[i].SetActive(false);
        if (isShootingLevel || isDualLevel)
        {
            for (int i = 0; i < shootingControls.Length; i++)
                shootingControls[i].SetActive(false);
        }
        if (isRescueLevel)
        {
            for (int i = 0; i < rescueControls.Length; i++)
                rescueControls[i].SetActive(false);
        }
        for (int i = 0; i < fpsControls.Length; i++)
            fpsControls[i].SetActive(false);
    }

    /// <summary>
    /// The dialogue object must carry an ObjectiveDialogueHandler.
    /// </summary>
    public void ShowObjectiveDialogue(string objectiveText)
    {
        objectiveDialogue.SetActive(true);
        objectiveDialogue.GetComponent<ObjectiveDialogueHandler>().SetObjectiveText(objectiveText);
    }

    /// <summary>
    /// Besides real pickups, the level-end paths call this to freeze movement and then hide
    /// rescueControls[0] themselves. OnPointerUp(null) releases a joystick that is still held, so
    /// its input stops before it is hidden.
    /// </summary>
    public void ManagePickUp()
    {
        inPickingPosition = true;
        // Left and Right Joystick must be hidden till the person is picked up
        commonControls[0].SetActive(false);
        commonControls[1].SetActive(false);
        commonControls[2].SetActive(false);
        commonControls[0].GetComponent<CnControls.SimpleJoystick>().OnPointerUp(null);


        // show the pick up button
        rescueControls[0].SetActive(true);

        // Move the joystick to center so that player cannot move
        joystickBase.position = joyStickPosition.position;
        if (DisableJoyStick != null)
            DisableJoyStick();
        if (StopRobotFlying != null)
            StopRobotFlying();
    }
    /// <summary>
    /// Restores the first three common controls that ManagePickUp hid.
    /// </summary>
    public void HasPickedUp()
    {
        inPickingPosition = false;
        commonControls[0].SetActive(true);
        commonControls[1].SetActive(true);
        commonControls[2].SetActive(true);
        AllButtons[6].SetActive(false);
    }
    /// <summary>
    /// The next level unlocks only when the stored unlock count equals levelNumber, so replaying an
    /// earlier level does not advance it. This path awards 50 coins, uses coinText2 and coinField2,
    /// and has no TotalLevels cap.
    /// </summary>
    public void TutuorialEnd()
    {
        if (!GameConstants.levelFailed && !GameConstants.levelComplete)
        {
            GameConstants.levelComplete = true;
            if (PlayerPrefs.GetInt(MyPlayerPrefs.LevelsUnlocked, 0) == levelNumber)
            {
                PlayerPrefs.SetInt(MyPlayerPrefs.LevelsUnlocked, levelNumber + 1);
            }
            PlayerPrefs.SetInt(MyPlayerPrefs.coins, PlayerPrefs.GetInt(MyPlayerPrefs.coins, 0) + 50);
            coinText2.text = PlayerPrefs.GetInt(MyPlayerPrefs.coins, 0).ToString();
            SoundManager.instance.SetGp(false);
            SoundManager.instance.levelCompleted = true;
            SoundManager.instance.PlayLevelCompleteSound();
            tutorialEndDialogue.SetActive(true);
            StartCoroutine(ShowCoins(false));

            CustomAnalytics.logDesignEvent("tutorial completed");
        }
    }
    /// <summary>
    /// The dialogue variant and the analytics call run on every call, even after the guard below
    /// blocks a repeat. Example: LevelsUnlocked 4 and currentLevel 5 give levelNumber 4, so
    /// LevelsUnlocked becomes 5 if 4 is below TotalLevels. An ad is requested 2 s later.
    /// </summary>
    public void ShowLevelCompleteDialogue()
    {
        // Log level complete in analytics
        CustomAnalytics.logLevelCompleted("Level completed", "" + GameConstants.currentLevel);

        if (GameConstants.currentLevel >= 10)
        {
            levelCompleteDialogue10Dialogue.SetActive(true);
            levelCompleteDia.SetActive(false);
        }
        else
        {
            levelCompleteDialogue10Dialogue.SetActive(false);
            levelCompleteDia.SetActive(true);
        }
        if (!GameConstants.levelFailed && !GameConstants.levelComplete)
        {
            SoundManager.instance.PlayWarningBeepSound(false);
            GameConstants.isShowingWarning = false;
            GameConstants.levelComplete = true;
            Debug.Log("level comp :" + PlayerPrefs.GetInt(MyPlayerPrefs.LevelsUnlocked));
            if (PlayerPrefs.GetInt(MyPlayerPrefs.LevelsUnlocked, 0) == levelNumber && PlayerPrefs.GetInt(MyPlayerPrefs.LevelsUnlocked, 0) < GameConstants.TotalLevels)
            {
                PlayerPrefs.SetInt(MyPlayerPrefs.LevelsUnlocked, PlayerPrefs.GetInt(MyPlayerPrefs.LevelsUnlocked, 0) + 1);
                Debug.Log("level comp and plus 1 :" + PlayerPrefs.GetInt(MyPlayerPrefs.LevelsUnlocked));
            }
            PlayerPrefs.SetInt(MyPlayerPrefs.coins, PlayerPrefs.GetInt(MyPlayerPrefs.coins, 0) + 50);
            coinText.text = PlayerPrefs.GetInt(MyPlayerPrefs.coins, 0).ToString();
            SoundManager.instance.levelCompleted = true;
            HideControls();
            ManagePickUp();
            rescueControls[0].SetActive(false);
            SoundManager.instance.PlayLevelCompleteSound();
            levelCompleteDialogue.SetActive(true);
            StartCoroutine(ShowCoins(true));
            StartCoroutine(CallAd(2));
        }
    }
    /// <summary>
    /// true uses coinField and false uses coinField2. The coin sound follows 0.3 s after the field
    /// appears.
    /// </summary>
    IEnumerator ShowCoins(bool val)
    {
        yield return new WaitForSeconds(2f);
        if (val)
            coinField.SetActive(true);
        else
            coinField2.SetActive(true);
        yield return new WaitForSeconds(0.3f);
        SoundManager.instance.PlaycoinSound();
    }
    IEnumerator CallAd(int adNumber)
    {
        yield return new WaitForSeconds(2f);
       ConsoliGSSUtills.showAd(adNumber);
    }
    public void UpdateEnemyBar(string enemiesKilledSoFar)
    {
        criminalCount.text = enemiesKilledSoFar;
    }
    /// <summary>
    /// Thresholds are checked in order. At 0.01 or below while running, the death path runs and
    /// reason 1 is recorded. At 0.4 or below the warning shows, and above 0.4 it is cancelled.
    /// Example: 0.3 turns on the glow and raises ShowWarning, while 0.005 during a pause falls into
    /// the warning branch. The bar is updated last in every case.
    /// </summary>
    public void UpdateHealthBar(float healthLeft)
    {
        if(healthLeft <= 0.01 && !isGamePaused)
        {
            healthLeft = 0;
            // Play robot death sound
            SoundManager.instance.PlayRobotDeathSound();
            GameConstants.reasonOfFailure = 1;
            HealthLost();
        }
        else if(healthLeft <= 0.4f)
        {
            // play warning glow effect
            GlowImage.SetActive(true);
            if(ShowWarning != null)
            {
                ShowWarning();
            }
        }
        else if(healthLeft > 0.4f)
        {
            // Stop warning glow effect
            GlowImage.SetActive(false);
            if (CancelWarning != null)
            {
                CancelWarning();
            }
        }
        healthBarFiller.fillAmount = healthLeft;
    }
    public void ShowLoading()
    {
        SoundManager.instance.SetGp(false);
        dummyLoading.SetActive(true);
    }
    /// <summary>
    /// Does not show the fail dialogue itself; it freezes controls and raises OnRobotDied for
    /// subscribers.
    /// </summary>
    void HealthLost()
    {
        SoundManager.instance.PlayWarningBeepSound(false);
        GameConstants.isShowingWarning = false;
        SoundManager.instance.playerDied = true;
        HideControls();
        ManagePickUp();
        rescueControls[0].SetActive(false);
        if (OnRobotDied != null)
        {
            OnRobotDied();
        }
    }
   
    #region Level-Fail-Logic
    /// <summary>
    /// Indexed by GameConstants.reasonOfFailure: 0 is set when time runs out and 1 when health runs
    /// out, so both entries must exist.
    /// </summary>
    public GameObject[] reasonsOfLevelFail;
    /// <summary>
    /// The analytics event is logged on every call, including calls blocked by the guard.
    /// </summary>
    public void ShowLevelFailDialogue()
    {
        if (!GameConstants.levelFailed && !GameConstants.levelComplete)
        {
            SoundManager.instance.PlayWarningBeepSound(false);
            GameConstants.isShowingWarning = false;

            GameConstants.levelFailed = true;
            SoundManager.instance.playerDied = true;
            SoundManager.instance.levelCompleted = true;
            HideControls();
            ManagePickUp();
            rescueControls[0].SetActive(false);
            SoundManager.instance.PlayLevelFailSound();
            ShowInApp();
            levelFailDialogue.SetActive(true);
            StartCoroutine(ShowReason());
            StartCoroutine(CallAd(2));
        }
        CustomAnalytics.logLevelFailed("Level failed", "" + GameConstants.currentLevel);
    }
    IEnumerator ShowReason()
    {
        yield return new WaitForSeconds(2f);
        reasonsOfLevelFail[GameConstants.reasonOfFailure].SetActive(true);
        yield return new WaitForSeconds(0.3f);
        SoundManager.instance.PlayStampSound();
    }
    public GameObject doubleHealthButton,doubleTimeButton;
    /// <summary>
    /// Offers the upgrade that matches the failure (double time for reason 0, double health
    /// otherwise), but only if the player does not already own it.
    /// </summary>
    void ShowInApp()
    {
        if (GameConstants.reasonOfFailure == 0)
        {
            // Time is up
            if (PlayerPrefs.GetInt(MyPlayerPrefs.doubleTime, 0) == 0)
                doubleTimeButton.SetActive(true);
        }
        else
        {
            //health lost
            if (PlayerPrefs.GetInt(MyPlayerPrefs.doubleHealth, 0) == 0)
                doubleHealthButton.SetActive(true);
        }
    }
    #endregion
    public void SetGamePaused(bool check)
    {
        isGamePaused = check;
    }
    public void SetFlying(bool check)
    {
        isFlying = check;
    }

    /// <summary>
    /// timeScale drops to almost zero rather than zero, and scaled WaitForSeconds coroutines nearly
    /// stop until something else restores it.
    /// </summary>
    public void ShowPauseDialogue()
    {
        SoundManager.instance.PlayWarningBeepSound(false);
        GameConstants.isShowingWarning = false;
        Time.timeScale = 0.00001f;
        isGamePaused = true;
        pauseDialogue.SetActive(true);
        ConsoliGSSUtills.showAd(3);
    }
#endregion
    #region ShootingMechanism-ControlButtons

    public delegate void PunchPressed();

    public static event PunchPressed OnPunchPressed;

    public delegate void KickPressed();

    public static event KickPressed OnKickPressed;

    public delegate void TogglePressed();

    public static event TogglePressed OnTogglePressed;

    public delegate void ReloadPressed(bool check);

    public static event ReloadPressed OnReloadPressed;

    public delegate void WalkPressed(bool check);

    public static event WalkPressed OnWalkPressed;

    public delegate void SprintPressed(bool check);

    public static event SprintPressed OnSprintPressed;

    public delegate void GrenadePressed();

    public static event GrenadePressed OnGrenadePressed;

    public delegate void SwitchPressed(int gun);

    public static event SwitchPressed OnSwitchGunsPressed;

    public delegate void HealthPackressed();
    public static event HealthPackressed OnHealthPackPressed;

    public void FireButtonPressed(bool condition)
    {
        if (OnFirePressed != null)
        {
            OnFirePressed(condition);
        }
    }

    public void ToggleButtonPressed()
    {
        if (OnTogglePressed != null)
        {
            OnTogglePressed();
        }
    }
    public void ReloadButtonPressed(bool check)
    {
        if (OnReloadPressed != null)
        {
            OnReloadPressed(check);
        }
    }
    public void WalkButtonPressed(bool check)
    {
        if (OnWalkPressed != null)
        {
            OnWalkPressed(check);
        }
    }
    public void SprintButtonPressed(bool check)
    {
        if (OnSprintPressed != null)
        {
            OnSprintPressed(check);
        }
    }
    public void GrenadeButtonPressed()
    {
        if (OnGrenadePressed != null)
        {
            OnGrenadePressed();
        }
    }
    /// <summary>
    /// currentGun cycles 0 to totalGuns-1, so with 3 guns it goes 0, 1, 2, 0. The index advances
    /// even without subscribers, but the icon updates only when there is one.
    /// </summary>
    public void SwitchGunsPressed()
    {
        currentGun++;
        if (currentGun == totalGuns)
            currentGun = 0;
        if (OnSwitchGunsPressed != null)
        {
            HandleGunSprites();
            OnSwitchGunsPressed(currentGun);
        }
    }
    /// <summary>
    /// The button shows the next gun: currentGun 0 shows sprite 1, 1 shows 2, and 2 shows 0.
    /// </summary>
    void HandleGunSprites()
    {
        // IMage to show logic
        if (currentGun == 2)
            imageToShow = 0;
        else
            imageToShow = currentGun + 1;
        switchGunButton.sprite = gunSprites[imageToShow];
    }
    int levelNumber;
    bool firstPersonActive; // checks whether the game is in first-person mode
    public float timeDecreaseAmount, staminaIncreaseAmount, staminaDecreaseAmount;
    /// <summary>
    /// healthPacksLeft is loaded in OnEnable and defaults to 1 when nothing is stored.
    /// </summary>
    int currentGun, totalGuns, imageToShow, healthPacksLeft;
    public Sprite[] gunSprites;
    public Image switchGunButton;
    public Button healthPackButton;
    public Text bulletsCountTextField, healthPacksField;
    bool once;
    /// <summary>
    /// Also disables the health-pack button; it becomes usable again only through
    /// ShowHealthPackButton(true).
    /// </summary>
    void UpdateHealthPackText()
    {
        ShowHealthPackButton(false);
        healthPacksField.text = healthPacksLeft.ToString();
    }
    /// <summary>
    /// The reduced count is written to PlayerPrefs at once, so it carries over to later levels.
    /// </summary>
    public void HealthPackUsed()
    {
        healthPacksLeft--;
        PlayerPrefs.SetInt(MyPlayerPrefs.healthPacks, healthPacksLeft);
        UpdateHealthPackText();
        if (OnHealthPackPressed != null)
            OnHealthPackPressed();
    }
    public void ShowHealthPackButton(bool check)
    {
        healthPackButton.interactable = check;
    }
    public void UpdateBulletsCount(string bulletsCount)
    {
        bulletsCountTextField.text = bulletsCount;
    }
    #endregion

    #region Fade-In

    public Image fadeImage;
    public float fadeAmount, fadeDelay;

    public GameObject[] AllButtons;

    public delegate void SwitchPlayers();

    public static event SwitchPlayers OnSwitchPlayers;

    public delegate void DummyPlayer();

    public static event DummyPlayer OnPickingupDummy;

    public void FadeHandler()
    {
        StartCoroutine(FadeIn());
    }
    /// <summary>
    /// Alpha rises by fadeAmount every fadeDelay seconds until it reaches 1, so fadeAmount must be
    /// positive. For example, 0.05 every 0.02 s takes 20 steps, about 0.4 s. OnSwitchPlayers fires
    /// while the screen is fully covered and is followed by a 1 s hold. Alpha is then set back to
    /// exactly 1, since the last step may overshoot, before fading out the same way.
    /// </summary>
    IEnumerator FadeIn()
    {

        HideControls();
        // Move the joystick to center so that player cannot move
        joystickBase.position = joyStickPosition.position;
        if (DisableJoyStick != null)
            DisableJoyStick();
        commonControls[0].GetComponent<CnControls.SimpleJoystick>().joystick_up = true;
        Color temp = fadeImage.color;
        temp.a = 0;
        fadeImage.color = temp;
        fadeImage.gameObject.SetActive(true);
        while (fadeImage.color.a < 1)
        {
            temp = fadeImage.color;
            temp.a += fadeAmount;
            fadeImage.color = temp;
            yield return new WaitForSeconds(fadeDelay);
        }
        if (OnSwitchPlayers != null)
            OnSwitchPlayers();
        yield return new WaitForSeconds(1f);
        temp.a = 1;
        fadeImage.color = temp;
        while (fadeImage.color.a > 0)
        {
            temp = fadeImage.color;
            temp.a -= fadeAmount;
            fadeImage.color = temp;
            yield return new WaitForSeconds(fadeDelay);
        }
        fadeImage.gameObject.SetActive(false);
    }
    #endregion
    #endregion
}
