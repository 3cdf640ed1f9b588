/*
 * Base class for on-screen buttons. ButtonInfo holds the button's collider, owning agent,
 * renderer, enabled flag and the fingerId of the touch that owns it. Each touch, keyboard and
 * mouse hook is an empty virtual method. Awake turns the button off when its agent or collider is
 * missing. SetButtonInfoVariables, run on Reset or from the inspector context menu, fills those
 * fields from the object itself.
 */
using UnityEngine;

public class M_GenericButton : MonoBehaviour {
	
	[System.Serializable]
	public class ButtonInfo {
		public Collider colBtn;
		public M_GenericAgent agent;
		
		[HideInInspector]
		public bool isComputerControlled; 
		
		public string buttonName;
		public MeshRenderer meshRend;
		
		[HideInInspector]
		public int fingerId = 1111;
		
		public bool isEnabled = true;
	}
	
	public ButtonInfo btnInfo = new ButtonInfo();
	O_GeneralInfo info;

	//Default Functions
	public virtual void Reset () {
		SetButtonInfoVariables();
	}
	public virtual void Awake () {
		info = new O_GeneralInfo(this);
		
		//disable button if certain objects are null
		if (btnInfo.agent == null || btnInfo.colBtn == null) {
			btnInfo.isEnabled = false;
			Debug.Log("Button Disabled Because of Invalid Fields: " + info.obj.name);
		}
	}
	
	
	
	//Touch Functions
	public virtual void OnTouchDown (Touch touch) {
		
	}	
	public virtual void OnTouchHold (Touch touch) {
		
	}	
	public virtual void OnTouchUp (Touch touch) {
		
	}
	
	public virtual void DownInformation (Touch touch) {
		
	}
	
	public virtual void HoldInformation (Touch touch) {
		
	}
	
	public virtual void UpInformation (Touch touch) {
		
	}
	
	public virtual void DisableBtn () {
		// Unlike the control-scheme switches below, these two methods use meshRend without a null
		// check, so it must be assigned before they are called.
		btnInfo.isEnabled = false;
		btnInfo.meshRend.enabled = false;
	}
	
	public virtual void EnableBtn () {
		btnInfo.isEnabled = true;
		btnInfo.meshRend.enabled = true;
	}
	
	//Keyboard Functions
	public virtual void OnKeyboardDown () {
		
	}
	
	public virtual void OnKeyboardHold () {
		
	}
	
	public virtual void OnKeyboardUp () {
		
	}
	
	public virtual void KeyboardDownInfo (string buttonName) {
		
	}
	
	public virtual void KeyboardHoldInfo (string buttonName) {
		
	}
	
	public virtual void KeyboardUpInfo (string buttonName) {
		
	}
	
	//Mouse Functions
	public virtual void MouseMoveInfo (Vector3 mouseMovement) {
		
	}
	
	public virtual void MouseClickDown (int mouseClick) {
		
	}
	
	public virtual void MouseClickHold (int mouseClick) {
		
	}
	
	public virtual void MouseClickUp (int mouseClick) {
		
	}
	
	//Other Functions
	public virtual void SwitchToComputerControlled () {
		btnInfo.isComputerControlled = true;
		
		if (btnInfo.meshRend != null) {
			btnInfo.meshRend.enabled = false;	//The button is disabled because you are controlled via the mouse,
												//so there is no need to see the button
		}
	}
	
	public virtual void SwitchToMobileControlled () {
		btnInfo.isComputerControlled = false;
		
		if (btnInfo.meshRend != null) {
			btnInfo.meshRend.enabled = true;	//The button is enabled because you are controlled via a mobile touch
		}
	}
	
	[ContextMenu("Set Button Info Variables")]
	public void SetButtonInfoVariables () {
		// The agent is looked up on the root of the hierarchy rather than on this object, so
		// buttons nested under an agent still find it.
		btnInfo.agent = transform.root.GetComponent<M_GenericAgent>();
		
		if (collider == null) {
			// A BoxCollider is added when none exists, so colBtn below is filled in either way.
			gameObject.AddComponent<BoxCollider>();
		}

		btnInfo.colBtn = collider;
		btnInfo.meshRend = gameObject.GetComponent<MeshRenderer>();
	}
}
