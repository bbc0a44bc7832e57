/*
 * On enable, takes the child at index GameConstants.currentLevel as the LevelModel and caches its
 * settings, then runs two timed sequences. After 1 second it broadcasts the level type, pickup
 * position and enemy count. After 7 seconds (0.1 on retry) plus 2 more, it records the level as
 * started, shows weapons and activates the level object, and 0.1 seconds later it sends the start
 * position. Everything goes out through static events, so subscribers must register before these
 * delays end.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// This class is fully responsible to set the game accourding to the level
/// the player is playing currently.
/// </summary>
public class LevelHandler : MonoBehaviour
{
    #region Events
    public delegate void LevelType(int type);
    public static event LevelType SetLevelType;

    public delegate void LevelObjectiveText(string text);
    public static event LevelObjectiveText SetLevelObjectiveText;

    public delegate void RobotWeapons();
    public static event RobotWeapons ShowWeaponary;

    public delegate void StartPosition(Transform startPoint);
    public static event StartPosition SetStartPosition;

    public delegate void PickingUpPosition(Transform pickPoint);
    public static event PickingUpPosition SetPickUpPosition;

    public delegate void EnemiesToKill(int enemyToKill);
    public static event EnemiesToKill SetEnemiesToKill;
    #endregion

    /// <summary>
    /// Read and cleared by StartGamePlay; set it before this object is enabled to skip the long
    /// wait.
    /// </summary>
    public static bool retryClicked = false;
    public GameObject skipButton;
    public LevelModel levelModel;
    public LevelModel robotBattleLevelModel;
    private int currentLevel;
    private bool isShootingLevel;
    private bool isRescueLevel;
    private bool isDualLevel;
    private string objectiveText;
    private Transform startPosition;
    private Transform pickUpPosition;
    private int criminalsToKill;

    #region Unity Functions
    void OnEnable()
    {
        currentLevel = GameConstants.currentLevel;
        CustomAnalytics.logLevelStarted("level ", "" + currentLevel);
        if (currentLevel > GameConstants.TotalLevels)
        {
            Debug.Log("PlayingWarRobots");
        }
        // Child index equals the level number, so the child count must exceed the highest level
        // played.
        levelModel = transform.GetChild(currentLevel).GetComponent<LevelModel>();
        startPosition = levelModel.startPosition;
        isShootingLevel = levelModel.isShootingLevel;
        isRescueLevel = levelModel.isRescueLevel;
        isDualLevel = levelModel.isDualLevel;
        objectiveText = levelModel.objectiveText;
        StartCoroutine(AddDelay());
        StartCoroutine(StartGamePlay());
    }


    IEnumerator StartGamePlay()
    {
        if (!retryClicked)
        {
            yield return new WaitForSeconds(7.0f);
        }
        else
        {
            yield return new WaitForSeconds(0.1f);
        }
        retryClicked = false;
        StartCoroutine(SetGame());
    }

    IEnumerator AddDelay()
    {
        yield return new WaitForSeconds(1.0f);
        if (SetLevelType != null)
        {
            // The flags are checked independently, so a model with several set raises SetLevelType
            // once per flag, in the order 1, 2, 3.
            if (isShootingLevel)
            {
                SetLevelType(1);
            }
            if (isRescueLevel)
            {
                SetLevelType(2);
            }
            if (isDualLevel)
            {
                SetLevelType(3);
            }
        }
        // Levels above TotalLevels skip pickup and kill-count setup.
        if (GameConstants.currentLevel <= GameConstants.TotalLevels)
        {
            SetPickingPosition();
        }

    }

    void SetPickingPosition()
    {
        // A level flagged both rescue and shooting takes only this branch, while a dual level
        // sends both a pickup position and a kill count.
        if (isRescueLevel)
        {
            pickUpPosition = levelModel.pickingPosition;
            if (SetPickUpPosition != null)
            {
                SetPickUpPosition(pickUpPosition);
            }
        }
        else if (isShootingLevel || isDualLevel)
        {
            criminalsToKill = levelModel.criminalCount;
            if (isDualLevel)
            {
                pickUpPosition = levelModel.pickingPosition;
                if (SetPickUpPosition != null)
                {
                    SetPickUpPosition(pickUpPosition);
                }
            }
            if (SetEnemiesToKill != null)
            {
                SetEnemiesToKill(criminalsToKill);
            }
        }
    }
    #endregion

    #region UserDefined Functions

    IEnumerator SetGame()
    {
        yield return new WaitForSeconds(2f);

        // Records the level as started under a key such as 1stTimeL3 for level 3.
        PlayerPrefs.SetInt("1stTimeL" + GameConstants.currentLevel, 1);
        if (isShootingLevel || isDualLevel)
        {
            if (ShowWeaponary != null)
            {
                ShowWeaponary();
            }
        }
        // The child is only activated here, after both delays.
        levelModel = transform.GetChild(currentLevel).GetComponent<LevelModel>();
        levelModel.gameObject.SetActive(true);
        // Started by name, so the spawn method must keep exactly that name.
        StartCoroutine("spawn");
    }

    /// <summary>
    /// Sends the objective text cached in OnEnable; nothing in this class calls it.
    /// </summary>
    public void SetObjectiveText()
    {
        if (SetLevelObjectiveText != null)
        {
            SetLevelObjectiveText(objectiveText);
        }
    }

    void SpawnAtStartPosition()
    {
        if (SetStartPosition != null)
        {
            SetStartPosition(startPosition);
        }
    }

    IEnumerator spawn()
    {
        yield return new WaitForSeconds(0.1f);
        SpawnAtStartPosition();
    }
    #endregion
}
