/*
 * Scripts a cut scene from start as one coroutine whose waits come from inspector timings. The man
 * talks, the woman turns and thanks him, and both walk their splines, then an explosion swaps the
 * repaired car for the damaged one. Afterwards the cut-scene camera closes, the injured woman and
 * pickup spot appear, and ShowLevelObjective is raised.
 */
using UnityEngine;
using System.Collections;
using SWS;

public class petrolPumpBlastHandler : MonoBehaviour
{

	public delegate void ShowObjective ();

	public static event ShowObjective ShowLevelObjective;
	public GameObject explosionParticles;
	public GameObject repairedCar;
	public GameObject damagedCar;
	public GameObject pickingSpot;
	public GameObject cutSceneCam;
	public float gestureTime;
	public float thankTime;
	public float startMoveTime;
	public float blastTime;
	public float cutSceneEndTime;
	public GameObject man, female, inPainFemale;
	splineMove manSpline, womanSpline;
	Animation manAnim, womanAnim;

	void Start ()
	{

		// Components are fetched before the coroutine starts, so man and female must each carry
		// Animation and splineMove.
		manAnim = man.GetComponent<Animation> ();
		womanAnim = female.GetComponent<Animation> ();
		manSpline = man.GetComponent<splineMove> ();
		womanSpline = female.GetComponent<splineMove> ();
		StartCoroutine (BlastHandler ());
	}

	IEnumerator BlastHandler ()
	{
		SoundManager.instance.SetCutScene2 (true);
		yield return new WaitForSeconds (gestureTime);
		manAnim.Play ("Talking2");
		yield return new WaitForSeconds (thankTime);

		female.transform.rotation = Quaternion.Euler (Vector3.zero);
		womanAnim.CrossFade ("thankful");
		yield return new WaitForSeconds (startMoveTime);
		manAnim.CrossFade ("Walk");
		womanAnim.CrossFade ("Walk");
		manSpline.StartMove ();
		womanSpline.StartMove ();
		yield return new WaitForSeconds (blastTime);
		explosionParticles.SetActive (true);
		SoundManager.instance.PlayBlastSound ();
		womanSpline.Stop ();
		// Slow motion also stretches the next wait, because WaitForSeconds uses scaled time: a
		// cutSceneEndTime of 3 lasts about 10 real seconds.
		Time.timeScale = 0.3f;
		womanAnim.CrossFade ("GotShot");
		damagedCar.SetActive (true);
		repairedCar.SetActive (false);
		yield return new WaitForSeconds (cutSceneEndTime);
		Time.timeScale = 1;
		pickingSpot.SetActive (true);
		cutSceneCam.SetActive (false);
		SoundManager.instance.SetCutScene2 (false);
		female.SetActive (false);
		inPainFemale.SetActive (true);
		man.SetActive (false);
		if (ShowLevelObjective != null) {
			ShowLevelObjective ();
		}
	}
}
