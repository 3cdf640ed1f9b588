using UnityEngine;

/// <summary>
/// The player's camera. Enable and Disable turn it on and off; the other hooks do nothing here.
/// </summary>
public class M_GenericCamera : MonoBehaviour {

	Camera cam;

	void Awake () {
		cam = GetComponent<Camera>();
	}

	// M_AgentControl hands on no camera of its own (null).
	public virtual void EnableCamera (Camera previousCam) {
		cam.enabled = true;
	}

	public virtual void DisableCamera () {
		cam.enabled = false;
	}

	public virtual void FireWeapon () {
	}

	//	--	Motion hooks	--	//
	public virtual void InputVectorMove (Vector3 movement) {
	}

	public virtual void MovementSpeed (float speed) {
	}

	public virtual void InputVectorRot (Vector3 rotation) {
	}

	public virtual void Impact (Vector3 direction) {
	}

	public virtual void MovementVector (Vector3 velocity) {
	}

	public virtual void StringEvent (string message) {
	}
}
