/*
 * Handles level end buttons. Each handler restores Time.timeScale to 1 and plays the click sound.
 * Next and Restart then update GameConstants flags and raise static events for subscribers to act
 * on, while Home loads the GamePlay scene directly.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelEndHandler : MonoBehaviour
{

    public delegate void NextButtonPressed();
    public static event NextButtonPressed OnNextPressed;
    public delegate void RestartButtonPressed();
    public static event RestartButtonPressed OnRestartPressed;

    public void NextClicked()
    {
        Debug.Log("1");
        // The flag values set below overwrite these: a video-unlocked level goes to the main menu,
        // any other to level selection.
        GameConstants.TakeToSs = true;
        GameConstants.PlayLevel = true;
        SoundManager.instance.PlayButtonClickSound();
        Time.timeScale = 1;
        // The level stops advancing at TotalLevels, so Next on the last level leaves currentLevel
        // unchanged.
        if (GameConstants.currentLevel != GameConstants.TotalLevels)
        {
            GameConstants.currentLevel += 1;
        }

        if (GameConstants.isWatchVideoLevel)   //for unlock level
        {
            GameConstants.isWatchVideoLevel = false;
            GameConstants.takeToMm = true;
            GameConstants.PlayLevel = false;
            GameConstants.TakeToSs = false;
        }
        else
        {
            GameConstants.PlayLevel = false;
            GameConstants.takeToMm = true;
            GameConstants.TakeToSs = true;
        }



        if (OnNextPressed != null)
        {
            OnNextPressed();
        }
    }

    public void HomeClicked()
    {
        Time.timeScale = 1;
        SoundManager.instance.PlayButtonClickSound();
        SceneManager.LoadScene("GamePlay");
    }

    public void RestartClicked()
    {
        // Keeps currentLevel as it is and leaves the actual restart to OnRestartPressed
        // subscribers.
        GameConstants.PlayLevel = true;
        Time.timeScale = 1;
        SoundManager.instance.PlayButtonClickSound();
        if (OnRestartPressed != null)
         {
         OnRestartPressed();
        }

    }
}
