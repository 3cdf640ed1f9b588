/*
 * Produces the movement vector sent through FPS_Events.InputMovementVector. On desktop it comes
 * from the Horizontal and Vertical axes each frame; on mobile it comes from how far a touch has
 * dragged from where it went down. The touch path shows a joystick graphic under the finger while
 * held and sends a zero vector on release.
 */
using UnityEngine;
using System;

public class Btn_DPad : MonoBehaviour {
	
	Vector3 fingerDown;
	bool isComputerControlled;
	Vector3 inputVec;
	
	//	--	Mobile	--	//
    public FPS_Input.Button btnInfo = new FPS_Input.Button();
	
	public DPadBtn dPadBtn = new DPadBtn();
	[System.Serializable] public class DPadBtn{
		public Transform joystickGraphic;
		public float radiusForDPad;
	}
	
	//	--	Computer  --  //
	
	public void Reset() {
	}

	public void Awake() {
		isComputerControlled = ((Application.platform == RuntimePlatform.Android) || (Application.platform == RuntimePlatform.IPhonePlayer)) ? false : true;
		
    	btnInfo.OnTouchDown = new Action<Touch>(OnTouchDown);
    	btnInfo.OnTouchHold = new Action<Touch>(OnTouchHold);
		btnInfo.OnTouchUp = new Action<Touch>(OnTouchUp);	
		
		if(isComputerControlled){
			try{
			
			}catch{}
		}
	}
	
	void Start () {

	}
	
	void Update () {
		if(isComputerControlled){
			inputVec = new Vector3(Input.GetAxis("Horizontal"), 0, Input.GetAxis("Vertical"));
			FPS_Events.InputMovementVector(inputVec);
		}
	}
	
	void OnEnable(){
		FPS_Input.AddButton(btnInfo);
	}
	
	void OnDisable(){
		FPS_Input.RemoveButton(btnInfo);
	}
	
	#region - Mobile -
	
	public void OnTouchDown(Touch touch){
		btnInfo.fingerId = touch.fingerId;
		
		fingerDown = new Vector3(touch.position.x, touch.position.y, 0.0f);
		dPadBtn.joystickGraphic.gameObject.SetActive(true);
	}
	
	public void OnTouchHold(Touch touch){
		// Each axis is the drag distance divided by radiusForDPad, clamped to -1..1, with screen y
		// feeding z; e.g. with radius 100, a drag of +50 x and -150 y gives (0.5, 0, -1).
		FPS_Events.InputMovementVector(new Vector3(Mathf.Clamp((touch.position.x-fingerDown.x)/dPadBtn.radiusForDPad, -1, 1), 0, Mathf.Clamp((touch.position.y-fingerDown.y)/dPadBtn.radiusForDPad, -1, 1)));
		dPadBtn.joystickGraphic.position = btnInfo.guiCam.ScreenToWorldPoint(new Vector3(touch.position.x, touch.position.y, 50.0f));
	}
	
	public void OnTouchUp(Touch touch){
		// Sending zero on release keeps the movement input from staying at the last drag value.
		FPS_Events.InputMovementVector(Vector3.zero);
		btnInfo.fingerId = 1111;
		dPadBtn.joystickGraphic.gameObject.SetActive(false);
	}
	
	#endregion
}
