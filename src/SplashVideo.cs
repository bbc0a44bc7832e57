/*
 * Plays a full-screen intro movie on start, then after a short delay shows the loading screen and
 * loads the named scene asynchronously.
 */
using System.Collections;
using System.Collections.Generic;
using System.Resources;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SplashVideo : MonoBehaviour
{
    /// <summary>
    /// Must name a scene included in the build for LoadSceneAsync to find it.
    /// </summary>
    public string sceneToLoad;
    /// <summary>
    /// Must be assigned, since SceneLoad calls SetActive on it.
    /// </summary>
    public GameObject loadingScreen;

    private void Start()
    {
        Handheld.PlayFullScreenMovie("Vital.mp4", Color.black, FullScreenMovieControlMode.CancelOnInput);

        StartCoroutine(SceneLoad());
    }

    IEnumerator SceneLoad()
    {
        yield return new WaitForSeconds(0.1f);
        // Set loading screen active
        loadingScreen.SetActive(true);


        //Load scene asyncCoroutine
        SceneManager.LoadSceneAsync(sceneToLoad);
    }

}
