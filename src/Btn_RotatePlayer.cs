/*
 * Turns mouse movement on desktop, or the drag of a touch held on btnInfo on mobile, into a
 * rotation vector sent through FPS_Events.InputRotationVector. A zero vector is sent when the
 * touch ends, so rotation stops.
 */
using UnityEngine;

public class Btn_RotatePlayer : MonoBehaviour {

	[System.Serializable]	
	public class RotatePlayerBtn {
		public float rotatePlayerDivider = 3f;
		
		public float mouseSensitivityX = 35f;
		public float mouseSensitivityY = 35f;
	}
	
	public FPS_Input.Button btnInfo = new FPS_Input.Button();
	public RotatePlayerBtn rotatePlayerBtn = new RotatePlayerBtn();
	
	bool isComputerControlled;
	
	public void Reset () {
	}
	
	public void Awake () {
		if (Application.platform == RuntimePlatform.IPhonePlayer
			|| Application.platform == RuntimePlatform.Android) {
			isComputerControlled = false;
		}
		else {
			isComputerControlled = true;
		}
		
		
		btnInfo.OnTouchDown = OnTouchDown;
		btnInfo.OnTouchHold = OnTouchHold;
		btnInfo.OnTouchUp = OnTouchUp;
	}

	void Update () {
		
		if (isComputerControlled) {
			// Mouse axes are scaled by the sensitivities, so with 35 a mouse delta of 0.2 becomes
			// 7.
			float mouseX = Input.GetAxis("Mouse X") * rotatePlayerBtn.mouseSensitivityX;
			float mouseY = Input.GetAxis("Mouse Y") * rotatePlayerBtn.mouseSensitivityY;
			
			FPS_Events.InputRotationVector(new Vector3(mouseX, mouseY, 0));
		}
	}
	
	
	public void OnTouchDown (Touch touch) {
	}
	
	public void OnTouchHold (Touch touch) {
		// Screen.width/(Screen.width*k) reduces to 1/k, so each drag delta is multiplied by
		// k/rotatePlayerDivider. With a divider of 3, screens wider than 600 pixels scale x by
		// about 3.83 and y by about 1.37, and narrower screens scale them by about 1.83 and 1.03.
		if (Screen.width > 600) {
			FPS_Events.InputRotationVector(new Vector3(
				touch.deltaPosition.x / (rotatePlayerBtn.rotatePlayerDivider * (Screen.width/(Screen.width * 11.5f))),
				touch.deltaPosition.y / (rotatePlayerBtn.rotatePlayerDivider * (Screen.height/(Screen.height * 4.1f))), 0));
		}
		else {
			FPS_Events.InputRotationVector(new Vector3(
				touch.deltaPosition.x / (rotatePlayerBtn.rotatePlayerDivider * (Screen.width/(Screen.width * 5.5f))),
				touch.deltaPosition.y / (rotatePlayerBtn.rotatePlayerDivider * (Screen.height/(Screen.height * 3.1f))), 0));
		}
	}
	
	public void OnTouchUp (Touch touch) {
		FPS_Events.InputRotationVector(Vector3.zero);
	}
	
	void OnEnable () {
		FPS_Input.AddButton(btnInfo);
	}
	void OnDisable () {
		FPS_Input.RemoveButton(btnInfo);
	}
}
