/*
 * Hides itself if the saved Tutorial_Done flag is 1; otherwise a collider whose root is tagged
 * PlayerCar freezes the car's physics and enables the transform button's animator.
 */
using UnityEngine;

public class Tutorial_Show_Enabler : MonoBehaviour {

	public GameObject transformButton;
	public GameObject car;
	void Start ()
	{
		if (PlayerPrefs.GetInt ("Tutorial_Done", 0) == 1)
		{
			gameObject.SetActive (false);
		}
	}
	void OnTriggerEnter(Collider col)
	{
		if (col.transform.root.CompareTag ("PlayerCar"))
		{
			car.GetComponent<Rigidbody>().isKinematic = true;
			transformButton.GetComponent<Animator> ().enabled = true;
		}
	}
}
