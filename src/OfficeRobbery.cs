/*
 * Plays a cutscene for six seconds and fades to black over one second. It then swaps the dummy
 * criminals for the real ones, turns off the cutscene camera and cutscene sound, and raises
 * ShowLevelObjective.
 */
using System.Collections;
using UnityEngine;

public class OfficeRobbery : MonoBehaviour
{
    public GameObject dummyCriminals;
    public GameObject realCriminals;
    public GameObject fadeToBlack;
    public GamePlayManager gsh;
    public GameObject cutSceneCam;

    public delegate void ShowObjective();
    public static event ShowObjective ShowLevelObjective;


    // Start is called before the first frame update
    void Start()
    {

        SoundManager.instance.SetCutScene6(true);
        StartCoroutine(EndCutScene());

    }

    IEnumerator EndCutScene()
    {
        yield return new WaitForSeconds(6f);
        // The 1 s wait below matches the 1f passed to the fade, so the swap happens after it.
        StartCoroutine(gsh.initFadeToBlack(1f));
        yield return new WaitForSeconds(1f);
        cutSceneCam.SetActive(false);
        realCriminals.SetActive(true);
        dummyCriminals.SetActive(false);
        SoundManager.instance.SetCutScene6(false);
        if(ShowLevelObjective != null)
        {
            ShowLevelObjective();
        }
       
    }
}
