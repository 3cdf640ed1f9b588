using UnityEngine;

/// <summary>
/// The touch kit's agent: follows the movement and rotation vectors of FPS_Events and steps the
/// motor in use, which Btn_Crouch may swap through OnChangeCharacterMotor.
/// </summary>
[RequireComponent (typeof(CharacterController))]
public class M_Agent_Regular : M_GenericAgent {

	public O_CharacterMotor motor = new O_CharacterMotor();
	public Transform camObj;

	public float minimumY = -60F;
	public float maximumY = 60F;

	O_CharacterMotor currentMotor;
	CharacterController contr;
	Transform trans;
	float rotationY = 0;

	void Awake () {
		contr = GetComponent<CharacterController>();
		trans = transform;
		currentMotor = motor;
	}

	void Start () {
		// Announced so that Btn_Jump has a motor and Btn_Crouch can come back to this one.
		FPS_Events.ChangeCharacterMotor(motor);
	}

	void Update () {
		currentMotor.UpdateFunction(contr);
	}

	void OnChangeCharacterMotor (O_CharacterMotor newMotor) {
		currentMotor = newMotor;
	}

	void InputMovementVector (Vector3 movement) {
		// The input is turned into the player's facing.
		currentMotor.inputMoveDirection = trans.rotation * movement;
	}

	void InputRotationVector (Vector3 rotation) {
		// Yaw turns the body; pitch turns only the camera, clamped.
		trans.Rotate(0, rotation.x, 0);

		rotationY = Mathf.Clamp(rotationY + rotation.y, minimumY, maximumY);
		camObj.localEulerAngles = new Vector3(-rotationY, 0, 0);
	}

	void OnEnable () {
		FPS_Events.OnChangeCharacterMotor += OnChangeCharacterMotor;
		FPS_Events.OnInputMovementVector += InputMovementVector;
		FPS_Events.OnInputRotationVector += InputRotationVector;
	}

	void OnDisable () {
		FPS_Events.OnChangeCharacterMotor -= OnChangeCharacterMotor;
		FPS_Events.OnInputMovementVector -= InputMovementVector;
		FPS_Events.OnInputRotationVector -= InputRotationVector;
	}
}
