using UnityEngine;

/// <summary>
/// The agent kit's motor: walks its CharacterController with O_CharacterMotor, or climbs while on a
/// ladder.
/// </summary>
[RequireComponent (typeof(CharacterController))]
public class M_CharacterMotor : MonoBehaviour {

	[System.Serializable]
	public class Ladder {
		public float climbSpeed = 3f;

		// The camera's pitch; below 0 it looks up.
		[HideInInspector]
		public float CamRot;
		[HideInInspector]
		public bool onLadder;

		public void GetOnLadder () {
			onLadder = true;
		}
	}

	public Vector3 inputMoveDirection = Vector3.zero;
	public bool inputJump = false;
	public Ladder ladder = new Ladder();
	public O_CharacterMotor motor = new O_CharacterMotor();

	CharacterController contr;
	Transform trans;

	void Awake () {
		contr = GetComponent<CharacterController>();
		trans = transform;
	}

	void Update () {
		if (ladder.onLadder) {
			// Forward input climbs, up or down by where the camera looks, with no gravity; a jump lets go.
			if (inputJump) {
				ladder.onLadder = false;
			}
			float climb = Vector3.Dot(inputMoveDirection, trans.forward) * ladder.climbSpeed * Time.deltaTime;
			contr.Move(Vector3.up * (ladder.CamRot <= 0 ? climb : -climb));
			return;
		}

		motor.inputMoveDirection = inputMoveDirection;
		motor.inputJump = inputJump;
		motor.UpdateFunction(contr);
	}
}
