/*
 * Each time the object is enabled, plays a timed cut scene with dummy criminals in place of the
 * real ones. It then fades to black, restores the gameplay objects and raises ShowLevelObjective
 * for listeners.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CarTheft : MonoBehaviour
{
    public delegate void ShowObjective();

    public static event ShowObjective ShowLevelObjective;

    public GameObject cutSceneCam, dummyCriminals, realCriminals;
    public GamePlayManager gsh;
    public float delayTime;

    private void OnEnable()
    {
        SoundManager.instance.SetCutScene4(true);
        StartCoroutine(PoliceStationHandling());
    }

    IEnumerator PoliceStationHandling()
    {
        realCriminals.SetActive(false);
        dummyCriminals.SetActive(true);
        cutSceneCam.SetActive(true);
        yield return new WaitForSeconds(delayTime);
        // The one-second wait below matches the 1.0f passed here, so the objects are swapped after
        // the fade has run that long.
        StartCoroutine(gsh.initFadeToBlack(1.0f));
        yield return new WaitForSeconds(1.0f);
        cutSceneCam.SetActive(false);
        dummyCriminals.SetActive(false);
        SoundManager.instance.SetCutScene4(false);
        realCriminals.SetActive(true);
        // The event is null when no listener has subscribed, so raising it is skipped then.
        if (ShowLevelObjective != null)
        {
            ShowLevelObjective();
        }
    }
}
