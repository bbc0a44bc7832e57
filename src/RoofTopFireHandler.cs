/*
 * Holds the burning-building cut scene for delay seconds with cut-scene audio on, then switches
 * off the cut-scene camera, activates the picking point, restores normal audio and raises the
 * static ShowLevelObjective event for any listeners.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RoofTopFireHandler : MonoBehaviour
{
    public delegate void ShowObjective();
    public static event ShowObjective ShowLevelObjective;

    public GameObject pickingPoint;
    public GameObject cutSceneCam;
    public float delay;
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(BuildingOnFire());
    }

    IEnumerator BuildingOnFire()
    {
        SoundManager.instance.SetCutScene3(true);
        yield return new WaitForSeconds(delay);
        cutSceneCam.SetActive(false);
        pickingPoint.SetActive(true);
        SoundManager.instance.SetCutScene3(false);

        if (ShowLevelObjective != null)
            ShowLevelObjective();
    }
}
