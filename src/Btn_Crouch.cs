/*
 * Toggles crouching from a touch button. A press flips O_CrouchControl, then swaps the active
 * character motor through FPS_Events, either to crouchMotor or back to the motor that was active
 * before, and changes the button's material to match. The standing motor is learned by listening
 * to OnChangeCharacterMotor while the component is enabled. crouchControl.UpdateCrouch runs every
 * frame on every platform.
 */
using UnityEngine;
using System;

public class Btn_Crouch : MonoBehaviour {
	
	O_CharacterMotor previousMotor;
	bool isComputerControlled;

	public CrouchButton crouchBtn = new CrouchButton();
	Renderer rend;

	//	--	Mobile	--	//
    public FPS_Input.Button btnInfo = new FPS_Input.Button();
	
	//	--	Computer  --  //
	
	//	--	Crouch stuff  --	//
	public O_CrouchControl crouchControl = new O_CrouchControl();
	public O_CharacterMotor crouchMotor = new O_CharacterMotor();
	[System.Serializable] public class CrouchButton{
		public Material crouchingGraphic;
		public Material standingGraphic;
	}
	
	/*Graphics for Hold/Click*/

	MeshRenderer meshRend;

	
	void Awake () {
		
		// True on every platform except Android and iPhone player builds.
		isComputerControlled = ((Application.platform == RuntimePlatform.Android) || (Application.platform == RuntimePlatform.IPhonePlayer)) ? false : true;
		
        btnInfo.OnTouchDown = new Action<Touch>(OnTouchDown);
        btnInfo.OnTouchHold = new Action<Touch>(OnTouchHold);
        btnInfo.OnTouchUp = new Action<Touch>(OnTouchUp);
		
		//	--	Button Grapics hook ups	--	//
		rend = gameObject.renderer;

		if(isComputerControlled){ 			//	--	Computer Stuff	--	//	
			
		}
	}
	
	void Update () {
		crouchControl.UpdateCrouch();
		if(isComputerControlled){			//	--	Computer Stuff	--	//	
			
		}
	}
	
	#region - Mobile Functions -
	
	//	--	Inits	--	//
	void OnTouchDown(Touch touch){
		SwitchCrouch();
	}
	
	void OnTouchHold(Touch touch){
	}
	
	void OnTouchUp(Touch touch){
	}
	
	#endregion
	#region - Computer Functions -

	#endregion
	#region - General Functions -

	//	--	Crouching	--	//
	void SwitchCrouch(){
		crouchControl.SwitchCrouch();
		// The flip above runs first, so isCrouching here is the new state: crouching switches to
		// crouchMotor, and standing returns to previousMotor.
		if(crouchControl.isCrouching){
			FPS_Events.ChangeCharacterMotor(crouchMotor);
			// The motor that was just made active has its move input zeroed, so it starts without
			// a leftover direction.
			crouchMotor.inputMoveDirection = Vector3.zero;
			rend.material = crouchBtn.crouchingGraphic;
		}else{
			FPS_Events.ChangeCharacterMotor(previousMotor);
			previousMotor.inputMoveDirection = Vector3.zero;
			rend.material = crouchBtn.standingGraphic;
		}	
	}
	void OnChangeCharacterMotor(O_CharacterMotor motor){
		// Any motor other than crouchMotor is remembered as the one to return to on standing, and
		// crouchMotor itself never overwrites it.
		if(motor != crouchMotor){
			previousMotor = motor;
		}
	}
	#endregion
	#region - Add/Removing Buttons -

	void OnEnable(){
        FPS_Input.AddButton(btnInfo);
		FPS_Events.OnChangeCharacterMotor += OnChangeCharacterMotor;
	}

	void OnDisable(){
        FPS_Input.RemoveButton(btnInfo);
		FPS_Events.OnChangeCharacterMotor -= OnChangeCharacterMotor;
	}
	#endregion
}
