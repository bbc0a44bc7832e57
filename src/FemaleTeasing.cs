/*
 * Plays the "love" clip on two Animation components at start, then runs a cut-scene timer. After
 * 0.3 seconds plus delay, it plays a death sound, hides the cut-scene camera, ends the cut-scene
 * sound state and raises ShowLevelObjective.
 */
using UnityEngine;
using System.Collections;

public class FemaleTeasing : MonoBehaviour {
    public delegate void ShowObjective();
    public static event ShowObjective ShowLevelObjective;

    //variables
    public GameObject cutSceneCam;
    public float delay;
    public Animation crim, crim2;


    //start
    void Start() {
        crim.Play("love");
        crim2.Play("love");
        StartCoroutine(AccidentHitHandler());
    }

    //Accident handler
    IEnumerator AccidentHitHandler() {
        SoundManager.instance.SetCutScene1(true);
        yield return new WaitForSeconds(0.3f);
        yield return new WaitForSeconds(delay);
        SoundManager.instance.PlayGirltDeathSound();    
        cutSceneCam.SetActive(false);

        SoundManager.instance.SetCutScene1(false);
        if (ShowLevelObjective != null) {
            ShowLevelObjective();
        }
        


    }

}
