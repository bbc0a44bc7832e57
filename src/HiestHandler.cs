/*
 * Plays a cutscene each time it is enabled. The cutscene camera and dummy criminals show for
 * delayTime seconds, then the real criminals replace them and ShowLevelObjective fires. In dual
 * levels, officers are swapped the same way. SetSound picks a per-level cutscene track, started at
 * the beginning and stopped at the end.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HiestHandler : MonoBehaviour
{

    public GameObject cutSceneCam;
    public GameObject dummyCriminals, realCriminals;
    public float delayTime;

    public bool isDualLevel;
    public GameObject dummyOfficers, realOfficers;

    public GameObject pickingPosition;
    public Animation OfficerToDie;

    public delegate void ShowObjective();

    public static event ShowObjective ShowLevelObjective;

    private void OnEnable()
    {
        StartCoroutine(PoliceStationHandling());
    }

    IEnumerator PoliceStationHandling()
    {
        SetSound(true);
        realCriminals.SetActive(false);
        dummyCriminals.SetActive(true);
        cutSceneCam.SetActive(true);

        // The wait is split so the officer's "GotShot" animation starts 2.5 s before the cutscene
        // ends. For example, delayTime 6 gives 3.5 s and then 2.5 s.
        yield return new WaitForSeconds(delayTime - 2.5f);
        if (isDualLevel && GameConstants.currentLevel != 12 && GameConstants.currentLevel != 13)
        {
            OfficerToDie.Play("GotShot");
        }
        yield return new WaitForSeconds(2.5f);
        cutSceneCam.SetActive(false);
        dummyCriminals.SetActive(false);
        realCriminals.SetActive(true);
        SetSound(false);
        if (ShowLevelObjective != null)
            ShowLevelObjective();
        // Level 12 keeps the dummy officers alongside the real ones, while other dual levels
        // replace them.
        if(isDualLevel)
        {
            if(GameConstants.currentLevel != 12)
                dummyOfficers.SetActive(false);
            realOfficers.SetActive(true);
        }
    }

    /// <summary>
    /// true starts the level's cutscene track and false stops it. Levels without their own branch
    /// use the SetCutScene9 track.
    /// </summary>
    void SetSound(bool check)
    {
        if (GameConstants.currentLevel == 3)
        {
            // play specific sound
            SoundManager.instance.SetCutScene6(check);
        }
        else if (GameConstants.currentLevel == 8)
        {
            SoundManager.instance.SetCutScene7(check);
        }
        else if (GameConstants.currentLevel == 5)
        {
            SoundManager.instance.SetCutScene8(check);
        }
        else if (GameConstants.currentLevel == 10)
        {
            SoundManager.instance.SetCutScene9(check);
        }
        else if(GameConstants.currentLevel == 7)
        {
            SoundManager.instance.SetCutScene7(check);
        }
        else if(GameConstants.currentLevel == 11)
        {
            SoundManager.instance.SetCutScene6(check);
        }
        else
        {
            SoundManager.instance.SetCutScene9(check);
        }
    }

    public void ShowPickingPosition()
    {
        pickingPosition.SetActive(true);
    }
}
