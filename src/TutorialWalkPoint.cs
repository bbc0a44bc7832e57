/*
 * Trigger that, on the first entry by a Player-tagged collider, either finishes the flight stage,
 * reveals the next point, or ends the joystick stage, then plays a sound and hides itself.
 */
using UnityEngine;

public class TutorialWalkPoint : MonoBehaviour
{

	bool once;
	public TutorialHandler tutorialHandler;
	public GameObject nextPoint;
	public bool isLevelComplete;
	public bool ischeckpoints;

	void OnTriggerEnter (Collider other)
	{
		if (other.tag.Equals ("Player") && !once) {
			once = true;
			if (isLevelComplete) {
				tutorialHandler.FinalPointReached ();
			} else if (ischeckpoints) {
				nextPoint.SetActive (true);
			} else {
				tutorialHandler.JoyStickTutorialEnd ();	
			}
			SoundManager.instance.PlayClaimRewardSound ();
			gameObject.SetActive (false);
		}
	}
}
