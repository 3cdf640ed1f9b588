/*
 * Fires the current FPS_Weapons weapon and plays the "shotSingle" animation on target. On desktop
 * builds Update does this on every frame the left mouse button is held. On iOS and Android it
 * happens once per touch that btnInfo receives, and btnInfo is registered with FPS_Input only
 * while the component is enabled.
 */
using UnityEngine;

public class Btn_Fire : MonoBehaviour {
	
	public GameObject target;
	
	[System.Serializable]
	public class FireButtonProperties {
		public MeshRenderer meshRend;
		public float dragDivider = 2.5f;
	}
	public FPS_Input.Button btnInfo = new FPS_Input.Button();
	public FireButtonProperties fireBtn = new FireButtonProperties();
	
	bool isComputerControlled;
	
	void Reset () {
		fireBtn.meshRend = gameObject.GetComponent<MeshRenderer>();
	}
	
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
		
	}
	
	void Update () {
		if (isComputerControlled) {
			if (Input.GetMouseButton(0)) {
				try {
				// Firing goes ahead only while the "Gun_Stop" preference is 0, which
				// PlayerPrefs.GetInt also returns when that key has never been set.
				if(PlayerPrefs.GetInt("Gun_Stop")==0){
					FPS_Weapons.GetCurrentWeapon().Fire();
					target.animation.Play("shotSingle");
				}
				}catch(System.Exception e){ Debug.Log(e); }
			}
		}
	}
	
	
	void OnTouchDown (Touch touch) {
		
		try {
		if(PlayerPrefs.GetInt("Gun_Stop")==0){
		FPS_Weapons.GetCurrentWeapon().Fire();
			target.animation.Play("shotSingle");
		}
		}catch(System.Exception e){ Debug.Log(e); }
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
