/*
 * Runs a cutscene in which a walking person is struck. After walkingDelay the spline walk starts,
 * and after hitDelay it stops with a stumble, a sound and halted wheel animations. Six seconds
 * later the cutscene camera switches off, the pick-up spot and the injured person appear, the
 * objective event fires and traffic is enabled.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using SWS;

public class PersonHitHandler : MonoBehaviour
{
    public delegate void ShowObjective();
    public static event ShowObjective ShowLevelObjective;
    public GameObject walkingPerson, pickingSpot, cutSceneCam;
    public Animation[] wheelAnims;
    public float hitDelay;
    public float walkingDelay;
    private Animator walk;
    private splineMove walkingPersonMovement;
    public GameObject realInjuredPerson;
    
    public GameObject trafficCar;


    /// <summary>
    /// Hidden in Awake, before Start begins the scene, and shown again only at the end of
    /// PersonHit.
    /// </summary>
    void Awake()
    {
        trafficCar.SetActive(false);
    }

    
    void Start()
    {
        // Both components must be on walkingPerson for the coroutine to drive it.
        walkingPersonMovement = walkingPerson.GetComponent<splineMove>();
        walk = walkingPerson.GetComponent<Animator>();
        StartCoroutine(PersonHit());
    }

    IEnumerator PersonHit()
    {
        SoundManager.instance.SetCutScene4(true);
        yield return new WaitForSeconds(walkingDelay);
        walkingPersonMovement.StartMove();
        yield return new WaitForSeconds(hitDelay);
        walkingPersonMovement.Stop();
        SoundManager.instance.PlayOuchSound();
        walk.SetBool("Stumble", true);
        for (int i = 0; i < wheelAnims.Length; i++)
        {
            wheelAnims[i].Stop();
        }
        
        // Total scene length is walkingDelay + hitDelay + 6, e.g. 2 + 3 + 6 = 11 s.
        yield return new WaitForSeconds(6f);
        cutSceneCam.SetActive(false);
        pickingSpot.SetActive(true);
        realInjuredPerson.SetActive(true);
        walkingPerson.SetActive(false);
        SoundManager.instance.SetCutScene4(false);
        if(ShowLevelObjective != null)
        {
            ShowLevelObjective();
        }
        trafficCar.SetActive(true);
    }
}
