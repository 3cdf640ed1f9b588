using UnityEngine;
using System;

/// <summary>
/// Walks a CharacterController one frame at a time: maxForwardSpeed along inputMoveDirection, with
/// gravity, and a jump while grounded.
/// </summary>
[Serializable]
public class O_CharacterMotor {

	[Serializable]
	public class CharacterMotorMovement {
		public float maxForwardSpeed = 6f;
		public float gravity = 20f;
	}

	public Vector3 inputMoveDirection = Vector3.zero;
	public bool inputJump = false;
	public CharacterMotorMovement movement = new CharacterMotorMovement();
	public float jumpSpeed = 8f;

	float verticalSpeed = 0f;

	public void UpdateFunction (CharacterController contr) {
		// A small downward speed keeps a grounded controller on the ground.
		if (contr.isGrounded) {
			verticalSpeed = inputJump ? jumpSpeed : -1f;
		}
		verticalSpeed -= movement.gravity * Time.deltaTime;

		Vector3 velocity = inputMoveDirection * movement.maxForwardSpeed;
		velocity.y = verticalSpeed;
		contr.Move(velocity * Time.deltaTime);
	}
}
