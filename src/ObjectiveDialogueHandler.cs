/*
 * Shows a level's objective text with a sound. When OK is pressed it resumes time, raises
 * ShowControls with this dialogue, shows the map and, on levels 2, 3 and 7, hides the player and
 * its camera.
 */
using UnityEngine;
using UnityEngine.UI;

public class ObjectiveDialogueHandler : MonoBehaviour {
    private string objectiveText;
    public Text objectiveTextField;

    public delegate void ShowGamePlayControls(GameObject dialogueReference);
    public static event ShowGamePlayControls ShowControls;

    void Start () {
        SoundManager.instance.PlayDialogueBoxSound();
    }
    public void SetObjectiveText(string text)
    {
        objectiveText = text;
        objectiveTextField.text = objectiveText;
    }

    public void OkButtonClicked()
    {
        SoundManager.instance.PlayButtonClickSound();
        // Time is set running again before the controls come back.
        Time.timeScale = 1;
        if(ShowControls != null)
        {
            ShowControls(gameObject);
        }
        GamePlayManager.gsh.map.SetActive(true);
        if(GameConstants.currentLevel == 2 || GameConstants.currentLevel == 3 || GameConstants.currentLevel == 7)
        {
            GamePlayManager.gsh.myPlayer.SetActive(false);
            GamePlayManager.gsh.myPlayerCam.SetActive(false);
        }
    }
}
