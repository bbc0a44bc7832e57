/*
 * Runs a staged movement-then-flight tutorial through outside calls and timed coroutines. On start
 * the screen fades to black, the player is moved to StartPosition, and the joystick lesson
 * appears. JoyStickTutorialEnd repeats that fade and then shows the touch pad lesson and the fly
 * button. The first fly press runs the flight lesson and reveals the map route. FinalPointReached
 * reopens the fly button, and the second press raises LevelCompleteHandler and switches the
 * tutorial off. Every fade shares the temp colour and the black overlay, so only one fade should
 * run at a time.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using DG.Tweening;

public class TutorialHandler : MonoBehaviour
{
	public string[] tutorialTexts;
	public GameObject joyStickButton;
	public GameObject FlyButton;
	public GameObject[] touchDetails;
	public Text tutorialTextField;
	public GameObject tutorialHeading;
	public Transform StartPosition;
	public Image blackImage;
	/// <summary>
	/// Starts as the default Color with every channel zero, so the first overlay colour written is
	/// transparent black; later fades read the image colour back before changing alpha.
	/// </summary>
	Color temp;
	public float fadeDelay;
	public float fadeAmount;
	public Transform myPlayer;
	public GameObject pointerToFly;
	public GameObject playerPoint;
	public GameObject mapData;
	public GameObject secondPosition;
	public GameObject joyStick;
	/// <summary>
	/// isFlying separates the first fly press, which teaches flying, from the second, which ends
	/// the level; StartedFlying ignores repeat presses until FinalPointReached clears it.
	/// </summary>
	bool isFlying = false;
	bool StartedFlying = false;

	public delegate void JoyStickManager ();

	public static event JoyStickManager DisableJoyStick;

	public delegate void LevelComplete ();

	public static event LevelComplete LevelCompleteHandler;

	void Start ()
	{
		StartCoroutine (StartTutorial ());
	}

	void JoyStickTutorial (bool check)
	{
		tutorialHeading.SetActive (check);
		// Text 0 is written even when hiding; later steps read up to index 6, so tutorialTexts
		// needs at least seven entries.
		tutorialTextField.text = tutorialTexts[0];
		joyStickButton.SetActive (check);
	}

	void ResetPosition ()
	{
		myPlayer.position = StartPosition.position;
		myPlayer.rotation = StartPosition.rotation;
	}

	public void JoyStickTutorialEnd ()
	{
		playerPoint.SetActive (false);
		JoyStickTutorial (false);
		// Forcing a pointer-up with no event data lets go of the stick before the player is moved
		// back.
		joyStickButton.GetComponent<CnControls.SimpleJoystick>().OnPointerUp(null);
		if (DisableJoyStick != null) 
		{
			DisableJoyStick ();
		}
		StartCoroutine (FadeInOut ());
	}

	public void FlyButtonClicked ()
	{
		if (!StartedFlying) {
			StartedFlying = true;

			FlyButton.SetActive (false);
			if (!isFlying) {
				isFlying = true;
				tutorialTextField.text = tutorialTexts[4];
				pointerToFly.SetActive (false);
				joyStickButton.SetActive (true);
				StartCoroutine (PointerToFlyHandler ());
			} else {

				tutorialHeading.SetActive (false);
				StartCoroutine (CompleteLevel ());
			}
		}
	}

	public void FinalPointReached ()
	{
		StartedFlying = false;

		mapData.SetActive (false);
		secondPosition.SetActive (false);
		JoyStickTutorial (false);
		joyStickButton.GetComponent<CnControls.SimpleJoystick>().OnPointerUp(null);
		if (DisableJoyStick != null) 
		{
			DisableJoyStick ();
		}
		tutorialHeading.SetActive (true);
		tutorialTextField.text = tutorialTexts [6];
		FlyButton.SetActive (false);
		// Switching the button off and then on makes Unity run its disable and enable callbacks
		// even when it was already active.
		FlyButton.SetActive (true);
	}

	IEnumerator StartTutorial ()
	{
		blackImage.gameObject.SetActive (true);
		temp.a = 0;
		blackImage.color = temp;
		blackImage.gameObject.SetActive (true);
		yield return new WaitForSeconds (0.5f);
		// Raises alpha by fadeAmount every fadeDelay seconds until it reaches 1; 0.1 every 0.05 s
		// takes about ten steps, roughly half a second. A fadeAmount of zero or less never ends
		// this loop.
		while (temp.a < 1) {
			temp = blackImage.color;
			temp.a += fadeAmount;
			blackImage.color = temp;
			yield return new WaitForSeconds (fadeDelay);
		}
		yield return new WaitForSeconds (0.5f);
		ResetPosition ();
		yield return new WaitForSeconds (0.5f);
		// Stops once alpha is below 0.01 rather than at exactly zero, since repeated float
		// subtraction need not land on zero.
		while (temp.a >= 0.01f) {
			temp = blackImage.color;
			temp.a -= fadeAmount;
			blackImage.color = temp;
			yield return new WaitForSeconds (fadeDelay);
		}
		blackImage.gameObject.SetActive (false);
		JoyStickTutorial (true);
	}

	IEnumerator CompleteLevel ()
	{
		// Four seconds after the second fly press, listeners are told the level is complete, and
		// one second later this object switches off.
		yield return new WaitForSeconds (4f);
		if (LevelCompleteHandler != null) {
			LevelCompleteHandler ();
		}
		yield return new WaitForSeconds (1f);
		gameObject.SetActive (false);
	}

	IEnumerator PointerToFlyHandler ()
	{
		yield return new WaitForSeconds (6f);
		tutorialTextField.text = tutorialTexts[3];
		// touchDetails needs at least one element here.
		touchDetails [0].SetActive (true);
		pointerToFly.SetActive (true);
		yield return new WaitForSeconds (6f);
		pointerToFly.SetActive (false);
		temp.a = 0;
		blackImage.color = temp;
		blackImage.gameObject.SetActive (true);
		yield return new WaitForSeconds (0.5f);
		while (temp.a < 1) {
			temp = blackImage.color;
			temp.a += fadeAmount;
			blackImage.color = temp;
			yield return new WaitForSeconds (fadeDelay);
		}
		yield return new WaitForSeconds (0.5f);
		ResetPosition ();
		joyStickButton.GetComponent<CnControls.SimpleJoystick>().OnPointerUp(null);
		if (DisableJoyStick != null) 
		{
			DisableJoyStick ();
		}
		FlyButton.transform.localScale = Vector3.one;
		joyStick.GetComponent<Animation> ().Stop ();
		FlyButton.SetActive (true);
		FlyButton.GetComponent<Animation> ().Stop ();
		yield return new WaitForSeconds (0.5f);
		while (temp.a >= 0.01f) {
			temp = blackImage.color;
			temp.a -= fadeAmount;
			blackImage.color = temp;
			yield return new WaitForSeconds (fadeDelay);
		}
		blackImage.gameObject.SetActive (false);
		tutorialTextField.text = tutorialTexts[5];
		mapData.SetActive (true);
		secondPosition.SetActive (true);
	}

	IEnumerator TouchPadTutorial ()
	{
		tutorialHeading.SetActive (true);
		tutorialTextField.text = tutorialTexts[1];
		for(int i=0; i<touchDetails.Length; i++)
		{
			touchDetails[i].SetActive(true);
		}
		yield return new WaitForSeconds (6f);
		for(int i=0; i<touchDetails.Length; i++)
		{
			touchDetails[i].SetActive(false);
		}
		tutorialTextField.text = tutorialTexts[2];
		FlyButton.SetActive (true);
	}

	IEnumerator FadeInOut ()
	{
		temp.a = 0;
		blackImage.color = temp;
		blackImage.gameObject.SetActive (true);
		yield return new WaitForSeconds (0.5f);
		while (temp.a < 1) {
			temp = blackImage.color;
			temp.a += fadeAmount;
			blackImage.color = temp;
			yield return new WaitForSeconds (fadeDelay);
		}
		yield return new WaitForSeconds (0.5f);
		ResetPosition ();
		yield return new WaitForSeconds (0.5f);
		while (temp.a >= 0.01f) {
			temp = blackImage.color;
			temp.a -= fadeAmount;
			blackImage.color = temp;
			yield return new WaitForSeconds (fadeDelay);
		}
		blackImage.gameObject.SetActive (false);
		StartCoroutine (TouchPadTutorial ());
	}
}
