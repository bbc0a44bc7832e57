/*
 * Fades LoadingLayer out by lowering its alpha by alphaDecreaseAmount every 0.05 seconds until it
 * reaches zero; a step of 0.05 clears full alpha in 20 steps.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LoadingHandler : MonoBehaviour
{
    public Image LoadingLayer;
    public float alphaDecreaseAmount;

    void Start()
    {
        StartCoroutine(LoadIt());
    }

    IEnumerator LoadIt()
    {
        while (LoadingLayer.color.a > 0)
        {
            Color temp = LoadingLayer.color;
            temp.a -= alphaDecreaseAmount;
            LoadingLayer.color = temp;
            yield return new WaitForSeconds(0.05f);
        }
    }
}
