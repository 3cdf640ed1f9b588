/*
 * A placeholder button built on M_GenericButton: every touch, keyboard, mouse and enable/disable
 * hook is overridden with an empty body, so input reaching it does nothing, while Reset, Awake and
 * the two control-mode switches still run the base class versions.
 */
using UnityEngine;

public class Btn_BlankSheet : M_GenericButton
{
	
	public override void Reset(){
		base.Reset();
	}
	
	public override void Awake()
	{
		base.Awake();				//Base Class
	}
	
	/// <summary>
	/// These empty overrides replace whatever the base class would do for these events, so
	/// behaviour for this button has to be added here.
	/// </summary>
	public override void OnTouchDown(Touch touch){}
	public override void OnTouchHold(Touch touch){}
	public override void OnTouchUp(Touch touch){}
	
	public override void DownInformation(Touch touch) {}
	public override void HoldInformation(Touch touch) {}
	public override void UpInformation(Touch touch) {}

	public override void DisableBtn(){}
	public override void EnableBtn(){}
	

	public override void OnKeyboardDown(){}
	public override void OnKeyboardHold(){}
	public override void OnKeyboardUp(){}
	
	public override void KeyboardDownInfo(string buttonName) {}
	public override void KeyboardHoldInfo(string buttonName) {}
	public override void KeyboardUpInfo(string buttonName) {}
	
	public override void MouseMoveInfo(Vector3 mouseMovement) {}
	
	public override void MouseClickDown(int mouseClick){}
	public override void MouseClickHold(int mouseClick){}
	public override void MouseClickUp(int mouseClick){}

	public override void SwitchToComputerControlled(){base.SwitchToComputerControlled();}
	public override void SwitchToMobileControlled(){base.SwitchToMobileControlled();}
}
