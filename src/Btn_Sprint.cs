/*
 * Raises the agent motor's maxForwardSpeed to newSprintSpeed while a touch is held on btnInfo, and
 * on touch up restores the speed read in Awake.
 */
using UnityEngine;

public class Btn_Sprint : MonoBehaviour {

	public FPS_Input.Button btnInfo = new FPS_Input.Button();
	public M_Agent_Regular agent;
	
	public float newSprintSpeed;
	
	float oldSpeed;
	
	void Awake () {
		btnInfo.OnTouchDown = OnTouchDown;
		btnInfo.OnTouchHold = OnTouchHold;
		btnInfo.OnTouchUp = OnTouchUp;
		
		// agent must already be assigned when Awake runs, since the normal speed is read from it
		// here.
		oldSpeed = agent.motor.movement.maxForwardSpeed;
	}

	void Update () {
		
	}
	
	
	void OnTouchDown (Touch touch) {
		agent.motor.movement.maxForwardSpeed = newSprintSpeed;
	}
	
	void OnTouchHold (Touch touch) {
		
	}
	
	void OnTouchUp (Touch touch) {
		agent.motor.movement.maxForwardSpeed = oldSpeed;
	}
	
	void OnEnable () {
		FPS_Input.AddButton(btnInfo);
	}
	void OnDisable () {
		FPS_Input.RemoveButton(btnInfo);
	}
}
