/*
 * Spawns an explosion effect when this object's trigger touches an object tagged Enemy, raises the
 * static particleHitEvent for any subscribers, and removes the effect one second later. The once
 * flag blocks further explosions until that cleanup coroutine resets it.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class PlasticBombHit : MonoBehaviour
{
    public delegate void ParticlesHit();
    public static event ParticlesHit particleHitEvent;

    public GameObject explosionPlasticBomb;

    private GameObject obj;

    bool once;

    // Start is called before the first frame update
    void Start()
    {

    }


    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Enemy") && !once)
        {
            once = true;
            obj = Instantiate(explosionPlasticBomb, transform.position, transform.rotation);
            if (particleHitEvent != null)
                particleHitEvent();
            StartCoroutine(stopblast());
        }
    }

    IEnumerator stopblast()
    {

        yield return new WaitForSeconds(1f);
        Destroy(obj);
        once = false;
    }
}
