/*
 * Button handlers for an about screen. Each one plays the shared click sound through
 * SoundManager.instance first, then either opens an external page with Application.OpenURL or, for
 * the back button, loads the GamePlay scene asynchronously.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class AboutUsHandler : MonoBehaviour
{
    public void Fb()
    {
        SoundManager.instance.PlayButtonClickSound();
        Application.OpenURL("https://www.facebook.com/examplestudio/");
    }
    public void Yt()
    {
        SoundManager.instance.PlayButtonClickSound();
        Application.OpenURL("https://www.youtube.com/channel/CHANNEL_ID?view_as=subscriber");
    }
    public void Gplus()
    {
        SoundManager.instance.PlayButtonClickSound();
        Application.OpenURL("https://www.examplestudio.example");
    }
    public void Tw()
    {
        SoundManager.instance.PlayButtonClickSound();
        Application.OpenURL("https://twitter.com/examplestudio");
    }
    public void BackButtonClicked()
    {
        SoundManager.instance.PlayButtonClickSound();
        // The returned load operation is not kept, so nothing waits on the load; the GamePlay
        // scene replaces this one once loading finishes.
        SceneManager.LoadSceneAsync("GamePlay");
    }

    public void MoreAppsButton()
    {
        SoundManager.instance.PlayButtonClickSound();
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio&hl=en");
        // Only this handler and PrivacyPolicy log an analytics event, each after the page is
        // opened.
        CustomAnalytics.logDesignEvent("More Games Button Clicked");
    }

    public void PrivacyPolicy()
    {
        SoundManager.instance.PlayButtonClickSound();
        Application.OpenURL("http://examplestudio.example/privacy/");     
        CustomAnalytics.logDesignEvent("Privacy Policy Button Clicked");
    }
}
