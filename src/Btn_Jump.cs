/*
 * Feeds jump input to whichever O_CharacterMotor FPS_Events last announced through
 * OnChangeCharacterMotor. Desktop builds copy the "Jump" button state every frame, while a touch
 * on btnInfo holds jump true from touch down until touch up.
 */
using UnityEngine;

public class Btn_Jump : MonoBehaviour {

	[System.Serializable]
	public class JumpButton {
		public MeshRenderer renderer;	
	}
	
	public FPS_Input.Button btnInfo = new FPS_Input.Button();
	public JumpButton jumpBtn = new JumpButton();
	
	
	private O_CharacterMotor currentMotor;

	bool isComputerControlled;
	
	void Awake () {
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
	
	void Start () {
		
	}
	
	void Update () {
		if (isComputerControlled) {
			if (Input.GetButton("Jump")) {
				InputJump(true);
			}
			else {
				InputJump(false);
			}
		}
	}
	
	
	void InputJump (bool jump) {
		currentMotor.inputJump = jump;
	}
	
	
	void OnTouchDown (Touch touch) {
		InputJump(true);
		btnInfo.fingerId = touch.fingerId;
	}
	void OnTouchHold (Touch touch) {
		InputJump(true);
	}
	void OnTouchUp (Touch touch) {
		InputJump(false);
		// 1111 marks the button as owned by no finger.
		btnInfo.fingerId = 1111;
	}
	
	//events
	void OnChangeMotor (O_CharacterMotor motor) {
		currentMotor = motor;
	}
	
	void OnEnable () {
		FPS_Input.AddButton(btnInfo);
		FPS_Events.OnChangeCharacterMotor += OnChangeMotor;
	}
	
	void OnDisable () {
		FPS_Input.RemoveButton(btnInfo);
		// Jump is cleared before unsubscribing, while currentMotor is still set, so the motor is
		// not left in a jumping state once the button goes away.
		InputJump(false);
		FPS_Events.OnChangeCharacterMotor -= OnChangeMotor;
	}
}
