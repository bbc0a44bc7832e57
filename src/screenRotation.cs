using UnityEngine;
using System;

/// <summary>
/// Orbits the camera around the player on a horizontal touch axis.
/// </summary>
public class screenRotation : MonoBehaviour
{

	public Transform player;
	public float angleH;
	public float angleV;

	Transform cam; // The transform of the camera
	Vector3 relCameraPos;
	float relCameraPosMag; // Current position of the camera relative to target
	
	Vector3 smoothPivotOffset; // Camera current pivot offset on interpolation
	Vector3 smoothCamOffset; // Camera current offset on interpolation
	Vector3 targetPivotOffset; // Camera pivot offset target to iterpolate
	Vector3 targetCamOffset; // Camera offset target to interpolate
	
	float defaultFOV; // Default camera Field of View
	float targetFOV; // Targeted camera Field of View

	public Vector3 pivotOffset = new Vector3 (0f, 1f, 0f); // Offset to repoint the camera
	public Vector3 camOffset = new Vector3 (0f, 0.7f, -3f); // Offset to relocate the camera related to the player position
	public float smooth = 10f; // Speed of camera responsiveness
	public Vector3 aimPivotOffset = new Vector3 (0f, 1.7f, -0.3f);
	public Vector3 aimCamOffset = new Vector3 (0.8f, 0f, -1f);
	public float horizontalAimingSpeed = 40f; // Horizontal turn speed
	public float verticalAimingSpeed = 40f; // Vertical turn speed
	public float maxVerticalAngle = 30f; // Camera max clamp angle
    public float flyMaxVerticalAngle = 60f;
	public float minVerticalAngle = -60f; // Camera min clamp angle
	public float mouseSensitivity = 0.3f;
	public float sprintFOV = 100f;
	public float horizontalMovementValue;

	void Awake ()
	{
		cam = transform;
		
		relCameraPos = transform.position - player.position;
		// Raycast length is the starting distance to the player minus 0.5, so checks stop just
		// short of the camera.
		relCameraPosMag = relCameraPos.magnitude - 0.5f;
		
		smoothPivotOffset = pivotOffset;
		smoothCamOffset = camOffset;
	}
	
	void LateUpdate ()
	{
		// Clamped so a stronger axis value cannot rotate faster than horizontalAimingSpeed degrees
		// per second.
		horizontalMovementValue = Mathf.Clamp (CnControls.CnInputManager.GetAxis ("Horizontal_Touch"), -1f, 1f);
		angleH += horizontalMovementValue * horizontalAimingSpeed * Time.deltaTime;
		// The camera uses -angleH while offsets use +angleH, so the two turn in opposite
		// directions.
		Quaternion horiRot = Quaternion.Euler (0, -angleH, 0);
		
		Quaternion camYRotation = Quaternion.Euler (0, angleH, 0);
		cam.rotation = horiRot;
		
		// Set camera offsets to custom values
		targetPivotOffset = pivotOffset;
		targetCamOffset = camOffset;
		
		Vector3 playerPos = player.position + camYRotation * (targetPivotOffset);
		Vector3 modifiedCamOffset = targetCamOffset;
		
		// Steps z from camOffset.z up toward zero in 0.5 steps; with z -3 the last value is 0.
		for (float i = targetCamOffset.z; i <= 0.0f; i += 0.5f)
		{
			modifiedCamOffset.z = i;
		}
		
		// Transition from normal to aim view (smooth results)
		smoothPivotOffset = Vector3.Lerp (smoothPivotOffset, targetPivotOffset, smooth * Time.deltaTime);
		smoothCamOffset = Vector3.Lerp (smoothCamOffset, targetCamOffset, smooth * Time.deltaTime);
		cam.position = player.position + camYRotation * smoothPivotOffset + horiRot * smoothCamOffset;
	}
	
	//Double check for smoothness
	bool DoubleViewingPosCheck (Vector3 checkPos)
	{
		float playerFocusHeight = player.GetComponent<CapsuleCollider> ().height * 0.5f;
		return ViewingPosCheck (checkPos, playerFocusHeight) && ReverseViewingPosCheck (checkPos, playerFocusHeight);
	}       
	
	// Check for collision from camera to player
	bool ViewingPosCheck (Vector3 checkPos, float deltaPlayerHeight)
	{
		RaycastHit hit;
		
		// If a raycast from the check position to the player hits something...
		if (Physics.Raycast (checkPos, player.position + (Vector3.up * deltaPlayerHeight) - checkPos, out hit, relCameraPosMag))
			// ... if it is not the player...
			if (hit.transform != player && !hit.transform.GetComponent<Collider> ().isTrigger) {
			// This position isn't appropriate.
			return false;
			}
		// If we haven't any problem, this is an appropriate position.
		return true;
	}
	
	
	// Check for collision from player to camera.
	bool ReverseViewingPosCheck (Vector3 checkPos, float deltaPlayerHeight)
	{
		RaycastHit hit;
		
		if (Physics.Raycast (player.position + (Vector3.up * deltaPlayerHeight), checkPos - player.position, out hit, relCameraPosMag))
			if (hit.transform != player && hit.transform != transform && !hit.transform.GetComponent<Collider> ().isTrigger) {
			return false;
			}
		return true;
	}
	
	
	void OnGUI ()
	{
	}
	
}
