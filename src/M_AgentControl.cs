/*
 * Drives a first-person agent from either keyboard and mouse or on-screen touch controls, chosen
 * by controls, which EnableFPS forces to Mobile on iOS and Android. Both input paths end in the
 * same calls: MoveCharacter sets the motor's world move direction, CameraControls yaws the body
 * and pitches camObj, and FireWeapon fires the current gun. The current M_GenericGun and the child
 * M_GenericCamera receive each movement, rotation, velocity and impact update. Awake caches the
 * components that Start then uses when it calls EnableFPS, which selects gun 0.
 */
using UnityEngine;


[RequireComponent (typeof(M_CharacterMotor))]
[RequireComponent (typeof(CharacterController))]
public class M_AgentControl : MonoBehaviour {
	
	public enum StateOfAgent {Playable, Disabled, Dead};
	public enum ControlType {Computer, Mobile};
	
	//Control Scheme
	public ControlType controls = ControlType.Computer;
	
	//GUI
	public Collider fireBtn;
	public Collider dPad;
	public Transform joystickGraphic;
	public Collider switchWeaponsBtn;
	public Collider jumpBtn;
	public Collider sprintBtn;
	public Collider crouchBtn;
	
	public Camera guiCam;
	
	//Gun Objects
	public Transform camObj;		
	public Transform mainObj;
	
	float rotationY = 0;
	
	//clamp variables for camera
	public float radiusForDPad = 100f;
	public float rotatePlayerDivider = 3f;
	public float sensitivityX = 15F;
	public float sensitivityY = 15F;

	public float minimumX = -360F;
	public float maximumX = 360F;

	public float minimumY = -60F;
	public float maximumY = 60F;
	
	//finger ID's
	int finger_dPad = 1111;
	int finger_fireBtn = 1111;
	int finger_rotateControls = 1111;
	int finger_jumpBtn = 1111;
	
	//Components
	CharacterController contr;
	GameObject obj;
	Transform trans;
	
	M_CharacterMotor motor;
	
	M_GenericGun[] gunsList;
	M_GenericGun currentGun;
	int currentGunNum = 0;
	
	M_GenericCamera camComp;
	
	Vector2 dPadDown;
	Vector2 firePadDown;
	
	bool isCrouching = false;
	M_CrouchControl crouchComp;
	
	void Awake () {
		obj = gameObject;
		trans = transform;
		
		contr = obj.GetComponent<CharacterController>();
		// The weapon-switching code indexes gunsList directly, so the agent needs at least one
		// M_GenericGun among its children.
		gunsList = obj.GetComponentsInChildren<M_GenericGun>();
		
		motor = obj.GetComponent<M_CharacterMotor>();
		
		camComp = obj.GetComponentInChildren<M_GenericCamera>();
		crouchComp = obj.GetComponentInChildren<M_CrouchControl>();
	}
	
	void Start () {
		EnableFPS();
	}
	
	void Update () {
		
		if (controls == ControlType.Computer)
			KeyboardInput();
		else
			FingerInput();
		
		ControllerVelocityUpdate();
	}
	
	//Unity Input Handling
	void KeyboardInput () {
		
		Vector3 movement = new Vector3(Input.GetAxis("Horizontal"), 0, Input.GetAxis("Vertical"));
		MoveCharacter(movement);

		motor.inputJump = Input.GetButton("Jump");
		
		
		float mouseX = Input.GetAxis("Mouse X") * sensitivityX;
		float mouseY = Input.GetAxis("Mouse Y") * sensitivityY;
		
		CameraControls(mouseX, mouseY);
		
		// On desktop a shot is fired once per click, whereas on touch FireWeapon runs on every
		// frame the fire finger stays down.
		if (Input.GetMouseButtonDown(0)) {
			FireWeapon();
		}
		
		if (Input.GetKeyDown(KeyCode.C)) {
			Crouch();
		}
	}
	//Finger Input Handling
	void FingerInput () {
		foreach (Touch touch in Input.touches) {

			if (touch.phase == TouchPhase.Began) {
				// A new touch is raycast from guiCam. Hitting a control claims that control if no
				// finger owns it, and a touch that hits no collider becomes the look finger.
				Ray ray = guiCam.ScreenPointToRay(new Vector3(touch.position.x, touch.position.y, 0));
				RaycastHit hit;
				if (Physics.Raycast(ray, out hit, guiCam.far)) {

					if (hit.collider == fireBtn && finger_fireBtn == 1111) {
						finger_fireBtn = touch.fingerId;
					}
					if (hit.collider == dPad && finger_dPad == 1111) {
						finger_dPad = touch.fingerId;
						
						dPadDown = touch.position;
						
						//move joystick graphic
						joystickGraphic.position = guiCam.ScreenToWorldPoint(new Vector3(touch.position.x, touch.position.y, 50f));
						joystickGraphic.renderer.enabled = true;
					}
					if (hit.collider == jumpBtn && finger_jumpBtn == 1111) {
						finger_jumpBtn = touch.fingerId;
						
						motor.inputJump = true;
					}
					if (hit.collider == crouchBtn) {
						Crouch();
					}
					
				}
				else {
					if (finger_rotateControls == 1111) {
						finger_rotateControls = touch.fingerId;
					}
				}
			}
			
			
			
			if (touch.phase == TouchPhase.Moved || touch.phase == TouchPhase.Stationary) {
				if (touch.fingerId == finger_fireBtn) {
					FireWeapon();
				}
				
				if (touch.fingerId == finger_dPad) {
					// The offset from where the touch began is divided by radiusForDPad and
					// clamped on each axis, so 50 pixels right with a radius of 100 gives x 0.5,
					// and 150 pixels gives 1.
					MoveCharacter(new Vector3(Mathf.Clamp((touch.position.x - dPadDown.x)/radiusForDPad, -1f, 1f), 0, Mathf.Clamp((touch.position.y - dPadDown.y)/radiusForDPad, -1f, 1f)));
					joystickGraphic.position = guiCam.ScreenToWorldPoint(new Vector3(touch.position.x, touch.position.y, 50f));
				}
				
				if (touch.fingerId == finger_rotateControls) {
					// Drag deltas are scaled against a 960 by 640 screen. On a screen 1920 pixels
					// wide with a divider of 3, a 12-pixel drag yaws 12/(3*2) = 2 degrees.
					CameraControls(touch.deltaPosition.x / (rotatePlayerDivider * (Screen.width/960f)), touch.deltaPosition.y / (rotatePlayerDivider *(Screen.height/640f)));
				}
				
				if (touch.fingerId == finger_jumpBtn) {
					motor.inputJump = true;
				}
			}


			// Touches that end or are cancelled free their controls so the next touch can claim
			// them, and they stop the movement, look or jump input that control was giving.
			if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled) {
				if (touch.fingerId == finger_fireBtn) {
					finger_fireBtn = 1111;
				}
				
				if (touch.fingerId == finger_dPad) {
					finger_dPad = 1111;
					
					MoveCharacter(Vector3.zero);
					dPadDown = Vector3.zero;
					
					joystickGraphic.gameObject.renderer.enabled = false;
				}
				
				if (touch.fingerId == finger_rotateControls) {
					finger_rotateControls = 1111;
					CameraControls(0,0);
				}
				
				if (touch.fingerId == finger_jumpBtn) {
					finger_jumpBtn = 1111;
					
					motor.inputJump = false;
				}
			}
		}
	}
	
	/// <summary>
	/// currentGun is set by SwitchWeapon, which is first reached from Start through EnableFPS, so
	/// this depends on Start having run.
	/// </summary>
	public void FireWeapon () {
		currentGun.FireWeapon();
		camComp.FireWeapon();
	}
	
	
	//Control System Functions
	public int SwitchWeapon () {
		currentGunNum++;
		
		// The index wraps to the first gun: with three guns, index 2 moves on to 0.
		if (currentGunNum >= gunsList.Length) {
			currentGunNum = 0;
		}
		
		currentGun = gunsList[currentGunNum];
		currentGun.EnableWeapon();
		
		return currentGunNum;
	}
	public int SwitchWeapon (int weaponNum) {
		// An out-of-range number keeps the current index, so the current gun is simply enabled
		// again.
		if (weaponNum < gunsList.Length && weaponNum >= 0)
			currentGunNum = weaponNum;
		
		currentGun = gunsList[currentGunNum];
		currentGun.EnableWeapon();
		
		return currentGunNum;
	}
	
	public void MoveCharacter (Vector3 movement) {
		
		Vector3 relMovement = movement;
		float coefficient = 0f;
		// The input is normalised and its length, capped at 1, is squared. For example, (0.5,0,0)
		// becomes (0.25,0,0) with coefficient 0.25, while (1,0,1) has length 1.41, is capped to 1,
		// and gives (0.71,0,0.71). A zero vector skips this step, which avoids dividing by zero.
		if (relMovement != Vector3.zero) {
		     coefficient = relMovement.magnitude;

		     relMovement /= coefficient;
		     coefficient = Mathf.Min(1,coefficient);
   	         coefficient *= coefficient;
		     relMovement *= coefficient;
		} 
		
		motor.inputMoveDirection = trans.rotation * relMovement;
		
		if (currentGun != null) {
			currentGun.InputVectorMove(relMovement);
			currentGun.MovementSpeed(coefficient);
		}
		
		if (camComp != null) {
			camComp.InputVectorMove(relMovement);
			camComp.MovementSpeed(coefficient);
		}
	}
	
	
	public void CameraControls (float xRot, float yRot) {
		trans.Rotate(0,xRot,0);
		
		rotationY += yRot;
		// Pitch accumulates and is then clamped. With the defaults, 55 plus a yRot of 10 becomes
		// 60, and the camera's local x angle is set to the negated value, -60.
		rotationY = Mathf.Clamp(rotationY, minimumY, maximumY);
		
		Vector3 camRotVector = new Vector3(yRot, xRot, 0);
		camObj.transform.localEulerAngles = new Vector3(-rotationY, 0, 0);
		
		if (currentGun != null) {
			currentGun.InputVectorRot(camRotVector);
		}
		
		if (camComp != null) {
			camComp.InputVectorRot(camRotVector);
		}
		
		//for ladder movement
		motor.ladder.CamRot = -rotationY;
	}
	
	
	public void DisableFPS () {
		if (currentGun != null) {
			currentGun.DisableWeapon();
		}
		if (camComp != null) {
			camComp.DisableCamera();
		}
	}
	
	public void EnableFPS () {
		SwitchWeapon(currentGunNum);
		
		if (currentGun != null) {
			currentGun.EnableWeapon();
		}
		
		if (camComp != null) {
			camComp.EnableCamera(null);
		}		
		
		
		//Default Settings for Control System
		if (Application.platform == RuntimePlatform.IPhonePlayer
			|| Application.platform == RuntimePlatform.Android) {
			// Mobile platforms override the value set in the inspector, so touch controls are
			// always used there.
			controls = ControlType.Mobile;
		}
		
		if (controls == ControlType.Computer) {
			controls = ControlType.Computer;
			//controls are set to a computer control scheme
			
			fireBtn.gameObject.SetActive(false);
			dPad.gameObject.SetActive(false);
			joystickGraphic.gameObject.SetActive(false);
			switchWeaponsBtn.gameObject.SetActive(false);
			jumpBtn.gameObject.SetActive(false);
			sprintBtn.gameObject.SetActive(false);
			crouchBtn.gameObject.SetActive(false);
		}
		else {
			controls = ControlType.Mobile;
			//controls are set to a mobile touch control scheme
			
			fireBtn.gameObject.SetActive(true);
			dPad.gameObject.SetActive(true);
			joystickGraphic.renderer.enabled = false;
			switchWeaponsBtn.gameObject.SetActive(true);
			jumpBtn.gameObject.SetActive(true);
			sprintBtn.gameObject.SetActive(true);
			crouchBtn.gameObject.SetActive(true);
		}
	}
	
	void OnControllerColliderHit (ControllerColliderHit hit) {
		if (currentGun != null) {
			currentGun.Impact(hit.moveDirection);
		}
		if (camComp != null) {
			camComp.Impact(hit.moveDirection);
		}
		
		if (hit.collider.name == "Ladder") {
			motor.ladder.GetOnLadder();
		}
		
		Rigidbody body = hit.collider.attachedRigidbody;
		// Colliders with no rigidbody or a kinematic one are not pushed. Neither is anything the
		// agent comes down onto, where the move direction points down more steeply than -0.3.
		if (body == null || body.isKinematic)
			return;
		if (hit.moveDirection.y < -0.3F) 
			return;
	
		float pushPower = 2.0f;
		Vector3 pushDir = new Vector3(hit.moveDirection.x, 0, hit.moveDirection.z);
		// Velocity is set, not added, from the horizontal move direction, so moving along (1,0,0)
		// sets the body's velocity to (2,0,0).
		body.velocity = pushDir * pushPower;
	}
	
	void ControllerVelocityUpdate () {
		if (currentGun != null) {
			currentGun.MovementVector(contr.velocity);
		}
		if (camComp != null) {	
			camComp.MovementVector(contr.velocity);
		}
	}
	
	public void Interact (string interact) {
		if (currentGun != null) {
			currentGun.StringEvent(interact);
		}
		if (camComp != null) {
			camComp.StringEvent(interact);
		}
	}
	
	void Crouch () {
		if (isCrouching) {
			Ray ray = new Ray (trans.position, Vector3.up);
			// Standing back up happens only when a sphere the size of the controller's radius,
			// cast upward over its height, hits nothing; otherwise the agent stays crouched.
			if (!Physics.SphereCast (ray, contr.radius, contr.height)) {
				crouchComp.ChangeVariables(0.5f, 2f);
				isCrouching = false;
			}
		}
		else {
			crouchComp.ChangeVariables(0f, 1f);
			isCrouching = true;
		}
	}
}
