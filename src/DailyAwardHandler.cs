/*
 * Adds 50 coins to the saved total, logs an analytics event, then hides this panel; the other two
 * methods only play sounds.
 */
using UnityEngine;
using UnityEngine.UI; 
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using RaltetixSDK;
using DG.Tweening;

public class DailyAwardHandler : MonoBehaviour {

    public void ClaimAwardClicked()
    {
        SoundManager.instance.PlayClaimRewardSound();
        // An unset coin count reads as 0, so the first claim stores 50, and a saved 120 becomes
        // 170.
        PlayerPrefs.SetInt(MyPlayerPrefs.coins, PlayerPrefs.GetInt(MyPlayerPrefs.coins, 0) + 50);
        CustomAnalytics.logDesignEvent("Daily Rewad Claim");
        gameObject.SetActive(false);

    }

    public void playStampSound()
    {
        SoundManager.instance.PlayStampSound();
    }

    public void playScrollSound()
    {
        SoundManager.instance.PlayScrollSound();
    }
}
