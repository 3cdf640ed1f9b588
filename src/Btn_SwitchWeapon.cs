/*
 * Cycles weapons when btnInfo is touched. Each request passes through SwitchWeaponBtn, which drops
 * requests that arrive within timeBeforeTouchAgain seconds of the last accepted one and records
 * the weapon index that results.
 */
using UnityEngine;

public class Btn_SwitchWeapon : MonoBehaviour {
	
	[System.Serializable]
	public class SwitchWeaponBtn {
		
		public float timeBeforeTouchAgain = 1f;
		
		public Material standingMat;
		public Material crouchMat;
		
		int weaponIndex = 0;
		float timeBeforeTouchCounter = 0f;
		
		public int WeaponIndex {
			get { return weaponIndex; }
		}
		
		public void SwitchWeapon (int index) {
			// timeBeforeTouchCounter starts at 0, so with the default of 1 second no switch is
			// accepted until the game clock passes 1. After that, a switch accepted at 5.0 blocks
			// any other until just after 6.0.
			if (Time.time - timeBeforeTouchCounter > timeBeforeTouchAgain) {
				FPS_Weapons.SwitchWeapon(index);
				weaponIndex = index;
				timeBeforeTouchCounter = Time.time;
			}
		}
		
		public void SwitchWeapon () {
			if (Time.time - timeBeforeTouchCounter > timeBeforeTouchAgain) {
				FPS_Weapons.SwitchWeapon();
				weaponIndex = FPS_Weapons.GetCurrentWeapon().index;
				timeBeforeTouchCounter = Time.time;
			}
		}
	}
	
	public FPS_Input.Button btnInfo = new FPS_Input.Button();
	public SwitchWeaponBtn switchBtn = new SwitchWeaponBtn();
	
	bool isComputerControlled = false;
	
	public void Awake () {
		if (Application.platform == RuntimePlatform.IPhonePlayer
			|| Application.platform == RuntimePlatform.Android) {
			isComputerControlled = false;
		}
		else {
			isComputerControlled = true;
		}
		
		
		btnInfo.OnTouchDown = OnTouchDown;
		btnInfo.OnTouchHold = OnTouchHold;
		btnInfo.OnTouchUp = OnTouchUp;
	}
	
	void Start () {
		// Weapon 0 is selected here directly through FPS_Weapons, outside the cooldown, and
		// weaponIndex keeps its initial 0 to match.
		FPS_Weapons.ForceSwitchWeapon(0);
	}
	
	public void Update () {
		
	}
	
	
	void OnTouchDown (Touch touch) {
		switchBtn.SwitchWeapon();
	}
	void OnTouchHold (Touch touch) {
		
	}
	void OnTouchUp (Touch touch) {
		
	}
	
	
	void OnEnable () {
		FPS_Input.AddButton(btnInfo);
	}
	void OnDisable () {
		FPS_Input.RemoveButton(btnInfo);
	}
}
