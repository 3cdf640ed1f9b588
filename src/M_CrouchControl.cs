using UnityEngine;

/// <summary>
/// Eases the camera's local height and the controller's height toward the values that
/// ChangeVariables last gave.
/// </summary>
public class M_CrouchControl : MonoBehaviour {

	public O_CrouchControl crouch = new O_CrouchControl();

	float camHeight = 0.5f;
	float height = 2f;

	public void ChangeVariables (float newCamHeight, float newHeight) {
		camHeight = newCamHeight;
		height = newHeight;
	}

	void Update () {
		crouch.Ease(camHeight, height);
	}
}
