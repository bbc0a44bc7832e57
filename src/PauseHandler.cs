/*
 * Pause menu buttons. Each one restores timeScale to 1 and plays a click. Resume hides the menu
 * and raises ShowGameControls, Home loads the GamePlay scene, and Restart sets
 * GameConstants.PlayLevel and raises OnRestartPressed.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PauseHandler : MonoBehaviour
{
    public delegate void RestartButtonPressed();
    public static event RestartButtonPressed OnRestartPressed;
    public delegate void ShowControls(GameObject dialogueReference);
    public static event ShowControls ShowGameControls;

    public void ResumeClicked()
    {
        Time.timeScale = 1;
        SoundManager.instance.PlayButtonClickSound();
        gameObject.SetActive(false);
        if (ShowGameControls != null)
        {
            ShowGameControls(gameObject);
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
        // Set before the event is raised, so any handler that reads it sees true.
        GameConstants.PlayLevel = true;
        Time.timeScale = 1;

        SoundManager.instance.PlayButtonClickSound();
        if (OnRestartPressed != null)
        {
            OnRestartPressed();
        }
    }
    
}
