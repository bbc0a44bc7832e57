/*
 * Runs the level selection screen. It locks cards above the saved LevelsUnlocked index by showing
 * each card's child 0. It starts GamePlay for a chosen level, and it raises the unlocked count
 * through a rewarded video or an unlock-all purchase. Purchase results come back through
 * PurchaseSuccessful and PurchaseFailed.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelSelectionScript : MonoBehaviour, LORLETIXInAppPurchases
{

    public Transform levelCards;
    public GameObject unlockAllButton;
    int levelNo;
    string unlockAllLevels = "YOUR_UNLOCK_ALL_PRODUCT_ID";
    public GameObject levelSelectionCam;
    public GameObject simpleLevels;
    public static bool startGameLoading;
    public GameObject rewardedAdsButton;

    void Start()
    {
        startGameLoading = false;
    }

    void OnEnable()
    {
    }

    void Awake()
    {
        unlockLevels();
        // The unlock-all button hides when the saved count equals TotalLevels.
        if (PlayerPrefs.GetInt(MyPlayerPrefs.LevelsUnlocked, 0) == GameConstants.TotalLevels)
        {
            unlockAllButton.SetActive(false);
        }
    }

    void unlockLevels()
    {
        for (int i = 0; i < levelCards.childCount; i++)
        {
            // The unlocked count works as an index, so with LevelsUnlocked at 2, cards 0, 1 and 2
            // are open.
            if (i <= PlayerPrefs.GetInt(MyPlayerPrefs.LevelsUnlocked, 0))
            {
                levelCards.GetChild(i).GetChild(0).gameObject.SetActive(false);
            }
            else
            {
                levelCards.GetChild(i).GetChild(0).gameObject.SetActive(true);
            }
        }
    }

    public void backButtonPressed()
    {
        SoundManager.instance.PlayButtonClickSound();
    }


    //**********************Video to play***************//

    public void watchVideoToPlay(int value)
    {
        SoundManager.instance.PlayButtonClickSound();
        // levelNo holds the chosen level across the rewarded video so startWatchVideoLevel can
        // read it afterwards.
        levelNo = value;
        ConsoliGSSUtills.showRewardedVideo();
    }   //button calling view from Inspector...



    public void startWatchVideoLevel()
    {
        GameConstants.isWatchVideoLevel = true;
        GameConstants.currentLevel = levelNo;
        CustomAnalytics.logDesignEvent("watch video to unlocked next level");
        // Adds one unlocked level whatever levelNo is, for example 3 becomes 4. It then redraws
        // the locks and starts levelNo with isWatchVideoLevel set, which
        // LevelEndHandler.NextClicked later clears.
        PlayerPrefs.SetInt(MyPlayerPrefs.LevelsUnlocked, PlayerPrefs.GetInt(MyPlayerPrefs.LevelsUnlocked, 0) + 1);
        if (PlayerPrefs.GetInt(MyPlayerPrefs.LevelsUnlocked) >= GameConstants.TotalLevels)
        {
            unlockAllButton.SetActive(false);
            rewardedAdsButton.SetActive(false);
        }
        unlockLevels();
        levelSelectionCam.SetActive(false);
        LevelCardClicked(levelNo);
    }

    //***********************Unlock All***********************//

    public void unloackAllButtonClicked()
    {
        SoundManager.instance.PlayButtonClickSound();
        string item = unlockAllLevels;
        Debug.Log("Going to Purchase " + GSSInAppPurchases.instance.SKUS[1].ID);
        GSSInAppPurchases.PurchaseItem(item, this);
    }

    public void PurchaseSuccessful(string id)
    {
        if (id.Equals(GSSInAppPurchases.instance.SKUS[1].ID))
        {

            // Stores TotalLevels, which unlockLevels then treats as the highest open index.
            PlayerPrefs.SetInt(MyPlayerPrefs.LevelsUnlocked, GameConstants.TotalLevels);
            unlockAllButton.SetActive(false);
            unlockLevels();
            CustomAnalytics.logDesignEvent("Unlock All Levels Purchased");
        }
    }

    public void PurchaseFailed(string id)
    {
    }

    public void LockClicked()
    {
        SoundManager.instance.PlayButtonClickSound();
    }

    //*************************levelClicked*********************//

    public void LevelCardClicked(int levelNumber)
    {
        // Static flag raised while the scene loads asynchronously; Start of this component resets
        // it.
        startGameLoading = true;
        levelNo = levelNumber;
        SoundManager.instance.PlayButtonClickSound();
        SoundManager.instance.SetSelectionScreenMusic(false);
        GameConstants.currentLevel = levelNo;
        ConsoliGSSUtills.showAd(5);
        Debug.Log("level card click :" + GameConstants.currentLevel);
        GameConstants.PlayLevel = true;
        SceneManager.LoadSceneAsync("GamePlay");
    }


    public void ContractsButtonUp()
    {
        SoundManager.instance.PlayButtonClickSound();
        simpleLevels.SetActive(false);
    }

    public void ContractsButtonDown()
    {
    }

    public void BackToSimpleLevelsPressed()
    {
        SoundManager.instance.PlayButtonClickSound();
    }
}
