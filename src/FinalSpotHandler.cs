/*
 * Completes the level on the first entry of the player or a helibike into this trigger; the once
 * flag blocks every later entry. The player path disables HeroCtrl and sends the hero to idle. The
 * helibike path slows time to 0.3 and raises cameraChangeEvent.
 */
using UnityEngine;
using System.Collections;

public class FinalSpotHandler : MonoBehaviour {

    
    public delegate void LevelComplete();
    public static event LevelComplete LevelCompleteHandler;

    bool once;
    public static event LevelComplete cameraChangeEvent;

    void OnTriggerEnter(Collider other) {
        
        if(other.tag.Equals("Player")&& !once) {
            once = true;

            other.gameObject.GetComponent<HeroCtrl>().enabled = false;
            other.gameObject.GetComponent<HeroCtrl>().GotoIdlePosition();

            StartCoroutine(CompleteLevel());

        }

        if (other.tag.Equals("helibike") && !once) {
            once = true;
           
            Time.timeScale = 0.3f;

            if (cameraChangeEvent != null) {
                cameraChangeEvent();
            }

           StartCoroutine(CompleteLevel());
        }
    }

    IEnumerator CompleteLevel() {
        // WaitForSeconds uses scaled time, so after the helibike path sets timeScale to 0.3 this
        // wait lasts about 3.3 real seconds.
        yield return new WaitForSeconds(1f);

        if (LevelCompleteHandler != null) {
            LevelCompleteHandler();
        }

        // Assumes at least two children, with a SkinnedMeshRenderer on the second.
        transform.GetChild(1).GetComponent<SkinnedMeshRenderer>().enabled = false;
        

    }
}
