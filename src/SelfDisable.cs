/*
 * Deactivates its game object delay seconds after each enable; deactivation stops the coroutine,
 * so every new enable starts a fresh countdown.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SelfDisable : MonoBehaviour
{
    public float delay;



    void OnEnable()
    {
        StartCoroutine(disbaleSelf(delay));
    }

    public GamePlayManager ObjectivePanel;

    IEnumerator disbaleSelf(float time)
    {
        yield return new WaitForSeconds(time);
        this.gameObject.SetActive(false);

    }
}
