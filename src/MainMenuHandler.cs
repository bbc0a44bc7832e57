/*
 * Runs the main menu. On start it shows a banner ad, bumps the RateIt counter and starts the menu
 * music. Buttons play the click sound and either open a dialogue or switch to level selection by
 * hiding this object. Remove-ads buys SKUS[0], and its success callback hides the button and turns
 * ads off.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MainMenuHandler : MonoBehaviour, LORLETIXInAppPurchases
{ 
    bool once;

    public GameObject aboutUsDialogue, settingsDialogue, levelSelection, levelSelectionCam, rateUsDialogue, storeDialogue;
    public GameObject removeAdsButton;

    void Start()
    {
        ConsoliGSSUtills.showBanner();
        ShowRateUsDialogue();
        SoundManager.instance.SetMainMenuMusic(true);
    }

    public void PlayCicked()
    {
        PlayerPrefs.SetInt("Coming_From_OtherScene", 1);
    }

    void Update()
    {
        // once blocks repeated exit ads while Escape is held, and EnableExitAd clears it one
        // second later, so at most one ad is requested per second.
        if (Input.GetKey(KeyCode.Escape) && !once)
        {
            once = true;
            ConsoliGSSUtills.showExitAd();
            // Started by name, so the coroutine must keep that exact name.
            StartCoroutine("EnableExitAd");
        }
    }

    IEnumerator EnableExitAd()
    {
        yield return new WaitForSeconds(1f);
        once = false;
    }

    public void AboutUsClicked()
    {
        SoundManager.instance.PlayButtonClickSound();
        aboutUsDialogue.SetActive(true);
        
    }
    public void StoreClicked()
    {
        SoundManager.instance.PlayButtonClickSound();
        storeDialogue.SetActive(true);
    }

    public void SettingsClicked()
    {
        SoundManager.instance.PlayButtonClickSound();
        settingsDialogue.SetActive(true);
    }

    public void PlayButtonClicked()
    {
        SoundManager.instance.PlayButtonClickSound();
        SoundManager.instance.SetMainMenuMusic(false);
        SoundManager.instance.SetSelectionScreenMusic(true);
        levelSelection.SetActive(true);
        levelSelectionCam.SetActive(true);
        this.gameObject.SetActive(false);
    }

    void ShowRateUsDialogue()
    {
        // Increments RateIt on each start, and a missing key reads as 1, so the first run stores
        // 2.
        PlayerPrefs.SetInt("RateIt", PlayerPrefs.GetInt("RateIt", 1) + 1);
    }

    public void remove_adsClicked()
    {
        SoundManager.instance.PlayButtonClickSound();
        GSSInAppPurchases.PurchaseItem(GSSInAppPurchases.instance.SKUS[0].ID, this);
    }


    public void PurchaseSuccessful(string id)
    {
        if (id.Equals(GSSInAppPurchases.instance.SKUS[0].ID))
        {
            removeAdsButton.SetActive(false);
            ConsoliGSSUtills.removeAds();
            CustomAnalytics.logDesignEvent("ads Removed");
        }
    }

    public void PurchaseFailed(string id)
    {
        Debug.Log("fail of : " + id);
        Debug.Log("ads not Removed");
    }

}
