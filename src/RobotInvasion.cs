/*
 * Plays the robot invasion cut scene on a timed sequence, then hands control back to gameplay.
 * After group2ActiveTime the second robot group appears. After activeWalk more, both robots
 * cross-fade into walking animations and start following their splines. After cutSceneEndTime
 * more, the cut scene and its camera turn off, the first point turns on, cut-scene audio ends and
 * the static ShowLevelObjective event fires.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RobotInvasion : MonoBehaviour
{
    public delegate void ShowObjective();
    public static event ShowObjective ShowLevelObjective;

    public GameObject cutScene;
    public GameObject firstPoint;
    public GameObject robotGroup2;
    public GameObject cutSceneCam;

    public float group2ActiveTime;
    public float activeWalk;
    public float cutSceneEndTime;

    public Animation robot1;
    public Animation robot2;
    public SWS.splineMove robotSpline1;
    public SWS.splineMove robotSpline2;
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(HandleCutScene());
    }

    IEnumerator HandleCutScene()
    {
        SoundManager.instance.SetCutScene2(true);
        yield return new WaitForSeconds(group2ActiveTime);
        robotGroup2.SetActive(true);
        yield return new WaitForSeconds(activeWalk);
        robot1.CrossFade("walkAndLook");
        robot2.CrossFade("walk");
        robotSpline1.StartMove();
        robotSpline2.StartMove();
        yield return new WaitForSeconds(cutSceneEndTime);
        cutScene.SetActive(false);
        firstPoint.SetActive(true);
        cutSceneCam.SetActive(false);
        SoundManager.instance.SetCutScene2(false);
        if (ShowLevelObjective != null)
        {
            ShowLevelObjective();
        }
    }
}
