/*
 * Registers a touch button with FPS_Input while the component is enabled and hooks its down, hold
 * and up callbacks in Awake. All three handlers and Update are empty, so a touch on it has no
 * effect.
 */
using UnityEngine;
using System;

public class Btn_EnterVehicle : MonoBehaviour {

	//	--	Mobile	--	//
    public FPS_Input.Button btnInfo = new FPS_Input.Button();
	
	//	--	Computer  --  //
		
	void Awake () {
        btnInfo.OnTouchDown = new Action<Touch>(OnTouchDown);
        btnInfo.OnTouchHold = new Action<Touch>(OnTouchHold);
        btnInfo.OnTouchUp = new Action<Touch>(OnTouchUp);	
	}
	
	void Update () {

	}
	
	#region - Mobile Functions -
	
	//	--	Inits	--	//
	void OnTouchDown(Touch touch){
	}
	
	void OnTouchHold(Touch touch){
	}
	
	void OnTouchUp(Touch touch){

	}
	
	#endregion
	#region - Computer Functions -

	#endregion
	#region - General Functions -

	#endregion
	#region - Add/Removing Buttons -

	void OnEnable(){
        FPS_Input.AddButton(btnInfo);
	}

	void OnDisable(){
        FPS_Input.RemoveButton(btnInfo);
	}
	#endregion
}
