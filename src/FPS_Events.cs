using UnityEngine;
using System;

/// <summary>
/// Events between the touch buttons and the agent they steer.
/// </summary>
public static class FPS_Events {

	public static event Action<O_CharacterMotor> OnChangeCharacterMotor;
	public static event Action<Vector3> OnInputMovementVector;
	public static event Action<Vector3> OnInputRotationVector;

	public static void ChangeCharacterMotor (O_CharacterMotor motor) {
		if (OnChangeCharacterMotor != null)
			OnChangeCharacterMotor(motor);
	}

	public static void InputMovementVector (Vector3 movement) {
		if (OnInputMovementVector != null)
			OnInputMovementVector(movement);
	}

	public static void InputRotationVector (Vector3 rotation) {
		if (OnInputRotationVector != null)
			OnInputRotationVector(rotation);
	}
}
