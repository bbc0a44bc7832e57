/*
 * Drives a fighter's attack animations and hit colliders from string commands, and toggles a
 * shield. PunchAnim sets an animator bool and clears it after a delay, and some attacks also turn
 * on the hand and kick colliders for three seconds. A missile-collision event turns the shield on,
 * while RocketFired briefly freezes the character or drops the shield.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class animController : MonoBehaviour {

	public Animator Object;
	public float punchAnimDelayTime;
	public CapsuleCollider kickCollider;
    public CapsuleCollider punchComborightHand;
    public CapsuleCollider punchComboleftHand;
	public CapsuleCollider kickCombo;
	public GameObject charactor;
	public GameObject shield;
	void OnEnable()
	{
		// Subscribing on enable and unsubscribing on disable stops the static event from calling
		// into a disabled or destroyed controller.
		HomingMissile_Launcher.rocketCollided += rocketCollieded;
	}

	void OnDisable()
	{
		HomingMissile_Launcher.rocketCollided -= rocketCollieded;
	}

	public void rocketCollieded()
	{
		print ("Sheild Delegate Called");
		shield.SetActive (true);
	}

	public void PunchAnim(string myValue)
	{

		// Only simplepunch and Attack2 switch on the combo colliders before the animator flag is
		// set.
		if ((myValue == "simplepunch") || (myValue == "simplepunch") || (myValue == "Attack2")) {
			
			ComboColliderOn ();
		}

		Object.SetBool (myValue, true);
		StartCoroutine (punchAnimTime (myValue));
	}

	/// <summary>
	/// The bool stays true for punchAnimDelayTime seconds and then resets, so the same value can
	/// trigger the animation again.
	/// </summary>
	IEnumerator punchAnimTime(string myValue)
	{
		yield return new WaitForSeconds (punchAnimDelayTime);
		Object.SetBool (myValue, false);
	}

	public void ComboColliderOn()
	{
		punchComborightHand.enabled = true;
		kickCombo.enabled = true;
		punchComboleftHand.enabled = true;
		StartCoroutine (collderDisable ());
	}

	IEnumerator collderDisable()
	    {
		// Each call starts its own timer, so when calls overlap, the first timer to finish
		// switches the colliders off.
		yield return new WaitForSeconds (3f);
		punchComborightHand.enabled = false;
		kickCombo.enabled = false;
		punchComboleftHand.enabled = false;
	}

	public void disableMe(GameObject selfRefrence)
	{
		StartCoroutine (delayObjectDisable (selfRefrence));
	}
	IEnumerator delayObjectDisable(GameObject myObj)
	{
		myObj.GetComponent <Button>().interactable = false;
		yield return new WaitForSeconds (6f);
		myObj.GetComponent <Button>().interactable = true;
	}
	public void RocketFired(string val)
	{
		StartCoroutine (RocketFiredRoutine (val));
	}
	IEnumerator RocketFiredRoutine (string value)
	{
		Debug.Log (value);
		// fireBall freezes the character's physics for two seconds and shield hides the shield for
		// two seconds; any other value does nothing.
		if (value == "fireBall") {
			Debug.Log ("Freezed");
			charactor.GetComponent<Rigidbody> ().isKinematic = true;
			yield return new WaitForSeconds (2f);
			charactor.GetComponent<Rigidbody> ().isKinematic = false;
		} else if (value == "shield") {
			shield.SetActive (false);
			yield return new WaitForSeconds (2f);
			shield.SetActive (true);
		} else {
			yield return null;
		}
	}
}
