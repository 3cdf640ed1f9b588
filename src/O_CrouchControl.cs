using UnityEngine;
using System;

/// <summary>
/// Eases the controller's height and the camera's local height toward crouching or standing.
/// </summary>
[Serializable]
public class O_CrouchControl {

	public CharacterController controller;
	public Transform cam;

	public float standingHeight = 2f;
	public float crouchingHeight = 1f;
	public float standingCamHeight = 0.5f;
	public float crouchingCamHeight = 0f;
	public float speed = 4f;

	public bool isCrouching = false;

	public void SwitchCrouch () {
		isCrouching = !isCrouching;
	}

	public void UpdateCrouch () {
		if (isCrouching)
			Ease(crouchingCamHeight, crouchingHeight);
		else
			Ease(standingCamHeight, standingHeight);
	}

	public void Ease (float camHeight, float height) {
		float step = speed * Time.deltaTime;
		controller.height = Mathf.MoveTowards(controller.height, height, step);
		Vector3 camPos = cam.localPosition;
		camPos.y = Mathf.MoveTowards(camPos.y, camHeight, step);
		cam.localPosition = camPos;
	}
}
