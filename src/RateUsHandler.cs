/*
 * Rate-us panel that hides itself at start unless the showConsent preference is nonzero; each
 * button plays the click sound and closes it.
 */
using UnityEngine;

public class RateUsHandler : MonoBehaviour
{
  void Start()
  {
    // GetInt returns 0 when the key is missing, so the panel also hides if showConsent was never
    // stored.
    if (PlayerPrefs.GetInt("showConsent") == 0)
    {
      this.gameObject.SetActive(false);
    }
  }
  public void RateUsClicked()
  {
    SoundManager.instance.PlayButtonClickSound();
    PlayerPrefs.SetInt("RateUs", 1);
    PlayerPrefs.SetInt("ShouldShowRateUsDialog", 1);
    CustomAnalytics.logDesignEvent("Rate Us Button Clicked");
    this.gameObject.SetActive(false);
  }

  public void NotNowClicked()
  {
    SoundManager.instance.PlayButtonClickSound();
    this.gameObject.SetActive(false);
  }
  public void NeverClicked()
  {
    PlayerPrefs.SetInt("RateUs", 1);
    PlayerPrefs.SetInt("ShouldShowRateUsDialog", 1);
    SoundManager.instance.PlayButtonClickSound();
    this.gameObject.SetActive(false);
  }
}
