/*
 * Drives the robot selection screen: browsing robots with arrow buttons, showing each one's stat
 * bars and cost, and buying or selecting it. Ownership lives in the PlayerPrefs flags robot1 to
 * robot4, while robot 0 is always owned; reaching enough unlocked levels grants robot1 and robot2
 * for free. The per-robot arrays (robotSprites, the four stat arrays and costDetails) are indexed
 * by robot number, whereas locks is offset by one. Every change to the current robot runs the same
 * refresh chain: hide all sprites, show details, switch buttons and update arrows.
 */
using UnityEngine;
using UnityEngine.UI;

public class RobotSelectionHandler : MonoBehaviour
{
    /// <summary>
    /// Store product id that unlockAllButtonClicked writes to the log.
    /// </summary>
    private string unlockAllLRobots = "com.telrozo.superhero.panther.robot.battle.city.rescue.games.unlock_all_robots";
    public GameObject[] locks;
    private int currentRobot=0;
    private int totalCoins = 0;
    public Image stamina;
    public Image health;
    public Image energy;
    public Image power;
    public Text cost;
    public float[] staminaDetails;
    public float[] healthDetails;
    public float[] energyDetails;
    public float[] powerDetails;
    public int[] costDetails;
    
    public Text totalCoinsText;
    public GameObject selectButton;
    public GameObject buyButton;
    public GameObject unloackAllButton;
    public GameObject rightArrow;
    public GameObject leftArrow;
    public GameObject backButton;
    public GameObject yesButton;
    public GameObject noButton;
    public GameObject okButton;
    public GameObject watchVideoButton;
    public GameObject[] robotSprites;
    public GameObject confirmationDialogue;
    public GameObject purchaseSuccessfulDialogue;
    public GameObject notEnoughCoinsDialogue;
    public GameObject levelSelection;
    public GameObject levelSelectionCam;
    public delegate void BackPressed();
    public static event BackPressed OnBackPressed;


    public GameObject selectedImage;

    /// <summary>
    /// Tutorial mode: while true, the buy, yes and ok handlers stop one button's animation and play
    /// the next one's, and the ok handler ends the mode.
    /// </summary>
    bool isShowingTutorial;
    void OnEnable()
    {
        
        // More than 2 unlocked levels grants robot1 and more than 6 grants robot2; Start repeats
        // the same grants.
        if (PlayerPrefs.GetInt(MyPlayerPrefs.LevelsUnlocked) > 2)
        {
            PlayerPrefs.SetInt(MyPlayerPrefs.robot1, 1);
        }
        if (PlayerPrefs.GetInt(MyPlayerPrefs.LevelsUnlocked) > 6)
        {
            PlayerPrefs.SetInt(MyPlayerPrefs.robot2, 1);
        }
        // Each opening resets the view to robot 0 before the refresh chain runs.
        currentRobot = 0;
        HideAllRobots();
        SetTotalCoins();
        ShowDetailsOfRobot(currentRobot);
        SwitchButtons(currentRobot);
        HideUnlockAllButton();
        ManageArrowButtons();
    }
    void SetButtonInteractAbles(bool val)
    {
        // Enables or disables these buttons together; buyButton, yesButton and okButton are not in
        // this set.
        selectButton.GetComponent<Button>().interactable = val;
        backButton.GetComponent<Button>().interactable = val;
        unloackAllButton.GetComponent<Button>().interactable = val;
        rightArrow.GetComponent<Button>().interactable = val;
        leftArrow.GetComponent<Button>().interactable = val;
        noButton.GetComponent<Button>().interactable = val;
        watchVideoButton.GetComponent<Button>().interactable = val;
    }
    void Start()
    {
        Debug.Log("here is your levels unlocked"+PlayerPrefs.GetInt(MyPlayerPrefs.LevelsUnlocked));
        if (PlayerPrefs.GetInt(MyPlayerPrefs.LevelsUnlocked) > 2)
        {
            PlayerPrefs.SetInt(MyPlayerPrefs.robot1, 1);
        }
        if (PlayerPrefs.GetInt(MyPlayerPrefs.LevelsUnlocked) > 6)
        {
            PlayerPrefs.SetInt(MyPlayerPrefs.robot2, 1);
        }
    }

    void ShowDetailsOfRobot(int index)
    {
        robotSprites[index].SetActive(true);
        stamina.fillAmount = staminaDetails[index];
        health.fillAmount = healthDetails[index];
        energy.fillAmount = energyDetails[index];
        power.fillAmount = powerDetails[index];
        cost.text = "" + costDetails[index];
    }

    void SetTotalCoins()
    {
        totalCoins = PlayerPrefs.GetInt(MyPlayerPrefs.coins, 0);
        totalCoinsText.text = "" + totalCoins;
    }

    /// <summary>
    /// A robot counts as owned when its index is 0 or its PlayerPrefs flag equals 1; owned robots
    /// show the select button and selected image and hide their lock.
    /// </summary>
    void SwitchButtons(int index)
    {
        if (index == 0 ||
            (index == 1 && PlayerPrefs.GetInt(MyPlayerPrefs.robot1, 0) == 1) ||
            (index == 2 && PlayerPrefs.GetInt(MyPlayerPrefs.robot2, 0) == 1) ||
            (index == 3 && PlayerPrefs.GetInt(MyPlayerPrefs.robot3, 0) == 1) ||
            (index == 4 && PlayerPrefs.GetInt(MyPlayerPrefs.robot4, 0) == 1)
            )
        {
            selectButton.SetActive(true);
            selectedImage.SetActive(true);
            // Robot 0 has no lock, hence index - 1 for the others; the else branch is only reached
            // for index 1 or higher because index 0 is always owned.
            if (index > 0)
            {
                locks[index - 1].SetActive(false);
            }
        }
        else
        {
            locks[index - 1].SetActive(true);
            selectButton.SetActive(false);
            selectedImage.SetActive(false);
        }
    }

    public void SelectClicked()
    {
        // Stores the chosen robot index under panthertexture.
        PlayerPrefs.SetInt("panthertexture", currentRobot);
        SoundManager.instance.PlayButtonClickSound();
    }

   

    void HideUnlockAllButton()
    {
        // The button is hidden only once all four flags are set; nothing in this class shows it
        // again.
        if (PlayerPrefs.GetInt(MyPlayerPrefs.robot1, 0) == 1 &&
            PlayerPrefs.GetInt(MyPlayerPrefs.robot2, 0) == 1 &&
            PlayerPrefs.GetInt(MyPlayerPrefs.robot3, 0) == 1 &&
            PlayerPrefs.GetInt(MyPlayerPrefs.robot4, 0) == 1
            )
        {
            unloackAllButton.SetActive(false);
        }
    }

    public void unlockAllButtonClicked()
    {
        SoundManager.instance.PlayButtonClickSound();
        string productId = unlockAllLRobots;
        Debug.Log("Going to Purchase " + productId);
    }

    public void PurchaseFailed(string id)
    {
    }

    public void watchVideoToGetCoins()
    {
        SoundManager.instance.PlayButtonClickSound();
        GameConstants.addCoins = true;
        ConsoliGSSUtills.showRewardedVideo();
    }
    public void AddCoinsForWatchVideo()
    {
        Debug.Log("Adding Coins");
        // Adds 100 coins to the stored total, for example 250 becomes 350, then refreshes the
        // counter text.
        PlayerPrefs.SetInt(MyPlayerPrefs.coins, PlayerPrefs.GetInt(MyPlayerPrefs.coins, 0) + 100);
        SetTotalCoins();
    }

    void ManageArrowButtons()
    {
        // Both arrows are hidden first, then shown by index: right for robots 0 and 1, left for 1
        // and 2, so arrow browsing stays within robots 0 to 2.
        rightArrow.SetActive(false);
        leftArrow.SetActive(false);
        if (currentRobot == 0 || currentRobot == 1)
        {
            rightArrow.SetActive(true);
        }
        if (currentRobot == 1 || currentRobot == 2)
        {
            leftArrow.SetActive(true);
        }
    }
    public void ArrowClicked(bool isLeft)
    {
        SoundManager.instance.PlayButtonClickSound();
        // All locks are hidden here so that SwitchButtons afterwards shows only the lock of the
        // robot now in view.
        for (int i = 0; i < locks.Length; i++)
        {
            locks[i].SetActive(false);
        }


        if (isLeft)
        {
            // There is no bounds check here; ManageArrowButtons keeps the index in range by hiding
            // the arrow at each end.
            currentRobot--;
        }
        else
        {
            currentRobot++;
        }
        HideAllRobots();
        ShowDetailsOfRobot(currentRobot);
        SwitchButtons(currentRobot);
        ManageArrowButtons();
    }

    void HideAllRobots()
    {
        for (int i = 0; i < robotSprites.Length; i++)
        {
            robotSprites[i].SetActive(false);
        }
    }

    public void BuyClicked()
    {
        SoundManager.instance.PlayButtonClickSound();
        confirmationDialogue.SetActive(true);
        if (isShowingTutorial)
        {
            buyButton.GetComponent<Animation>().Stop();
            buyButton.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
            yesButton.GetComponent<Animation>().Play();
        }
    }

    public void YesClicked()
    {
        SoundManager.instance.PlayButtonClickSound();
        confirmationDialogue.SetActive(false);
        if (isShowingTutorial)
        {
            // In the tutorial no coins are deducted and no flag is set; the screen just refreshes
            // and shows the success dialog.
            SetTotalCoins();
            SwitchButtons(currentRobot);
            HideUnlockAllButton();
            purchaseSuccessfulDialogue.SetActive(true);
            yesButton.GetComponent<Animation>().Stop();
            yesButton.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
            okButton.GetComponent<Animation>().Play();
        }
        else if (PlayerPrefs.GetInt(MyPlayerPrefs.coins, 0) >= costDetails[currentRobot])
        {
            if (currentRobot == 1)
            {
                PlayerPrefs.SetInt(MyPlayerPrefs.robot1, 1);
            }
            else if (currentRobot == 2)
            {
                PlayerPrefs.SetInt(MyPlayerPrefs.robot2, 1);
            }
            else if (currentRobot == 3)
            {
                PlayerPrefs.SetInt(MyPlayerPrefs.robot3, 1);
            }
            // Coins drop by the cost, so 250 with a cost of 200 leaves 50; the refresh that
            // follows shows the select button and removes the lock.
            PlayerPrefs.SetInt(MyPlayerPrefs.coins, PlayerPrefs.GetInt(MyPlayerPrefs.coins, 0) - costDetails[currentRobot]);
            SetTotalCoins();
            SwitchButtons(currentRobot);
            HideUnlockAllButton();
            purchaseSuccessfulDialogue.SetActive(true);
        }
        else
        {
            notEnoughCoinsDialogue.SetActive(true);
        }
    }

    public void NoClicked()
    {
        SoundManager.instance.PlayButtonClickSound();
        confirmationDialogue.SetActive(false);
    }

    public void OkButtonClicked(bool isNotEnoughCoinsDialogue)
    {
        SoundManager.instance.PlayButtonClickSound();
        // The argument tells which dialog this OK closes, so one handler serves both.
        if (isNotEnoughCoinsDialogue)
        {
            notEnoughCoinsDialogue.SetActive(false);
        }
        else
        {
            purchaseSuccessfulDialogue.SetActive(false);
        }
        if (isShowingTutorial)
        {
            // Ending the tutorial re-enables the buttons and reruns the full refresh, as OnEnable
            // does, but keeps the current robot.
            SetButtonInteractAbles(true);
            isShowingTutorial = false;
            okButton.GetComponent<Animation>().Stop();
            okButton.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
            HideAllRobots();
            SetTotalCoins();
            ShowDetailsOfRobot(currentRobot);
            SwitchButtons(currentRobot);
            HideUnlockAllButton();
            ManageArrowButtons();
        }
    }

}
