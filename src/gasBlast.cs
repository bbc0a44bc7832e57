/*
 * Plays a timed cut scene on start: after 10.8 seconds it swaps the standing man for the injured
 * one, shows the pickup spot, ends the cut-scene camera and sound, then raises ShowLevelObjective.
 */
using UnityEngine;
using System.Collections;

public class gasBlast : MonoBehaviour
{

	public delegate void ShowObjective ();

	public static event ShowObjective ShowLevelObjective;
	public GameObject man;
	public GameObject man_inPain;
	public GameObject pickingSpot;
	public GameObject cutSceneCam;
	public Animation anim;

	void Start ()
	{
		anim = man.GetComponent<Animation> ();
		StartCoroutine (PatrolBlastHandler ());
	}

	IEnumerator PatrolBlastHandler ()
	{
		SoundManager.instance.SetCutScene2 (true);
		yield return new WaitForSeconds (10.8f);
		man.SetActive (false);
		man_inPain.SetActive (true);
		pickingSpot.SetActive (true);
		cutSceneCam.SetActive (false);
		SoundManager.instance.SetCutScene2 (false);
		if (ShowLevelObjective != null) {
			ShowLevelObjective ();
		}
	}
}
