/*
 * Drives the example's first-person controls end to end: the mobile touch kit in the game scene,
 * axes and mouse on the computer, the agent kit that AgentRig builds in a scene of its own, and
 * the shared on-screen button base. Each test starts from Fresh's reset engine, advances simulated
 * time with Host.Run or Host.Step, and asserts on positions, angles, controller heights,
 * PlayerPrefs counts and log lines. Touches are begun, optionally dragged, then lifted, and
 * several checks depend on how long time runs between those steps.
 */
using UnityEngine;
using Xunit;

public class ControlTests : Fresh
{
	//	--	The touch kit in the example's game scene	--	//
	[Fact]
	public void TouchButtonsMoveTurnJumpCrouchSprintAndSwitch () {
		Play(phone: true);
		Do("touch DPad");
		Do("drag DPad 0 100");
		Host.Run(1f);
		Do("lift DPad");
		// A 100-pixel drag held for one second is expected to carry the player about 6 units
		// forward, matching the maxForwardSpeed of 6 checked further down.
		Assert.InRange(Player().z, 5.9f, 6.3f);
		Do("touch Look");
		Do("drag Look 10 0");
		Do("lift Look");
		// 38.3 is the yaw expected after a 10-pixel drag on Look at the default 960-pixel screen
		// width.
		Assert.Equal(38.3f, Find("FPS Player Mobile").transform.eulerAngles.y, 1);

		// Two tenths of a second into a held jump the player is above 1.5; a second after the lift
		// it is back at 1 to two decimals.
		Do("touch Jump");
		Host.Run(0.2f);
		Assert.True(Player().y > 1.5f);
		Do("lift Jump");
		Host.Run(1f);
		Assert.Equal(1f, Player().y, 2);

		// Assert.Same compares references, so the button must switch to the exact crouchingGraphic
		// or standingGraphic instance.
		Renderer crouchBtn = Find("Crouch").renderer;
		Btn_Crouch crouch = Find<Btn_Crouch>();
		Do("touch Crouch");
		Do("lift Crouch");
		Host.Run(1f);
		// One crouch tap brings the controller from 2 to 1 and the camera to local y 0; the second
		// tap restores height 2.
		Assert.Equal(new[] { 1f, 0f }, new[] { Find<CharacterController>().height, Find("Main Camera").transform.localPosition.y });
		Assert.Same(crouch.crouchBtn.crouchingGraphic, crouchBtn.material);
		Do("touch Crouch");
		Do("lift Crouch");
		Host.Run(1f);
		Assert.Equal(2f, Find<CharacterController>().height);
		Assert.Same(crouch.crouchBtn.standingGraphic, crouchBtn.material);

		M_Agent_Regular agent = Find<M_Agent_Regular>();
		// Sprint holds only while touched: 12 during the touch, 6 again on lift.
		Do("touch Sprint");
		Assert.Equal(12, agent.motor.movement.maxForwardSpeed);
		Do("lift Sprint");
		Assert.Equal(6, agent.motor.movement.maxForwardSpeed);

		// One switch moves to weapon index 1, after which no active object named Gun 1 is found.
		Do("touch SwitchWeapon");
		Do("lift SwitchWeapon");
		Assert.Equal(1, FPS_Weapons.GetCurrentWeapon().index);
		Assert.Null(Find("Gun 1"));

		GameObject vehicle = Scenes.Obj("Vehicle");
		// Placed 10 units ahead of and 2 below the GUI camera, so its collider lies where that
		// camera can hit it.
		vehicle.transform.position = Find("GUI Camera").transform.position + new Vector3(0, -2, 10);
		Btn_EnterVehicle enter = vehicle.AddComponent<Btn_EnterVehicle>();
		enter.btnInfo.guiCam = Find("GUI Camera").GetComponent<Camera>();
		enter.btnInfo.colBtn = vehicle.AddComponent<BoxCollider>();
		Vector3 before = Player();
		Do("touch Vehicle");
		// Once the touch lands, the button's fingerId must no longer be 1111.
		Assert.NotEqual(1111, enter.btnInfo.fingerId);
		Do("lift Vehicle");
		// After the lift the player's position is unchanged.
		Assert.Equal(before, Player());
	}

	[Fact]
	public void AxesAndMouseMoveAndTurnOnTheComputer () {
		// Vertical at 1 for a second gives the same 6 units as the pad; a Mouse X of 0.1 for one
		// step is expected to turn the body 3.5 degrees.
		Play();
		Do("key Vertical 1");
		Host.Run(1f);
		Do("key Vertical 0");
		Do("key Mouse X 0.1");
		Host.Step();
		Do("key Mouse X 0");
		Host.Step();
		Assert.InRange(Player().z, 5.9f, 6.3f);
		Assert.Equal(3.5f, Find("FPS Player Mobile").transform.eulerAngles.y, 1);
	}

	[Fact]
	public void DPadAndLookScaleAndClamp () {
		Play(phone: true);
		Do("touch DPad");
		// The bounds encode scaling and clamping: about 3 units in the second at a 50-pixel drag,
		// then about 6 in the second at 250 pixels, capped at full speed, for a total near 9.
		Do("drag DPad 50 0");
		Host.Run(1f);
		Do("drag DPad 250 0");
		Host.Run(1f);
		Do("lift DPad");
		Assert.InRange(Player().x, 3f + 5.8f, 3.2f + 6.4f);

		// Halving Screen.width to 480 changes the look scale; a 3-pixel drag is then expected to
		// give 5.5 degrees.
		Screen.width = 480;
		Do("touch Look");
		Do("drag Look 0 0");
		Do("drag Look 3 0");
		Do("lift Look");
		Assert.Equal(5.5f, Find("FPS Player Mobile").transform.eulerAngles.y, 1);
	}

	[Fact]
	public void WeaponSwitchWaitsASecondAndWraps () {
		Play(phone: true);
		int[] seen = new int[3];
		for (int i = 0; i < 3; i++) {
			Do("touch SwitchWeapon");
			Do("lift SwitchWeapon");
			seen[i] = FPS_Weapons.GetCurrentWeapon().index;
			// Only after the second switch does the loop wait a second: the second switch, right
			// after the first, leaves index 1, and the third, a second later, wraps to 0.
			if (i == 1) Host.Run(1f);
		}
		Assert.Equal(new[] { 1, 1, 0 }, seen);
		// Index 0 shows Gun 1 and hides Gun 2.
		Assert.NotNull(Find("Gun 1"));
		Assert.Null(Find("Gun 2"));
	}

	//	--	The agent kit, on a rig as a prefab would hold it	--	//
	static Vector3 OnScreen (GameObject g) { return Find("GUI").GetComponent<Camera>().WorldToScreenPoint(g.transform.position); }

	/// <summary>
	/// Builds the agent scene through Rig: a floor, an agent with camera, crouch control and two
	/// guns, a GUI camera with six button colliders, and a target in front.
	/// </summary>
	static void AgentRig () {
		// Set before the scene loads, so the agent starts with 10 bullets.
		PlayerPrefs.SetInt("Bullet_Count", 10);
		Rig(() => {
			GameObject floor = Scenes.Obj("Floor");
			floor.transform.position = new Vector3(0, -0.5f, 0);
			// A 100 by 1 by 100 box centred at y -0.5 has its top at y 0, under the agent placed
			// at y 1.
			floor.AddComponent<BoxCollider>().size = new Vector3(100, 1, 100);
			GameObject spark = Host.Prefab("Spark");
			spark.AddComponent<ParticleSystem>();

			GameObject agent = Scenes.Obj("Agent");
			agent.transform.position = new Vector3(0, 1, 0);
			M_AgentControl control = agent.AddComponent<M_AgentControl>();
			GameObject cam = Scenes.Obj("Cam", agent);
			cam.transform.localPosition = new Vector3(0, 0.5f, 0);
			cam.AddComponent<Camera>();
			cam.AddComponent<M_GenericCamera>();
			O_CrouchControl crouch = cam.AddComponent<M_CrouchControl>().crouch;
			crouch.controller = agent.GetComponent<CharacterController>();
			crouch.cam = cam.transform;
			for (int i = 1; i <= 2; i++) {
				O_HandleImpact handle = Scenes.Obj("Gun " + i, cam).AddComponent<M_GenericGun>().handleImpact;
				// The Spark prefab is each gun's default impact, which is why a Spark object
				// appears after a hit.
				handle.defaultImpact = new O_HandleImpact.DefaultImpact { explosionObj = spark.transform };
				handle.impactObjs = new O_HandleImpact.ImpactObject[0];
			}
			control.camObj = cam.transform;
			control.mainObj = agent.transform;

			Camera gui = Scenes.Obj("GUI").AddComponent<Camera>();
			// At y -1000, far from the floor and agent.
			gui.transform.position = new Vector3(0, -1000, 0);
			control.guiCam = gui;
			Collider[] buttons = new Collider[6];
			for (int i = 0; i < 6; i++) {
				GameObject b = Scenes.Obj("Button " + i);
				// Buttons sit at offsets (-3 + i, -2, 10) from the GUI camera, one unit apart from
				// x -3 to 2.
				b.transform.position = gui.transform.position + new Vector3(-3 + i, -2, 10);
				buttons[i] = b.AddComponent<BoxCollider>();
			}
			// Order of roles: 0 fire, 1 d-pad, 2 jump, 3 crouch, 4 switch weapons, 5 sprint; the
			// phone test touches buttons 0, 1 and 3 by these roles.
			control.fireBtn = buttons[0]; control.dPad = buttons[1]; control.jumpBtn = buttons[2];
			control.crouchBtn = buttons[3]; control.switchWeaponsBtn = buttons[4]; control.sprintBtn = buttons[5];
			control.joystickGraphic = Scenes.Obj("Joystick").transform;
			control.joystickGraphic.gameObject.AddComponent<MeshRenderer>();

			GameObject target = Scenes.Obj("Target");
			// At height 1.5, the height of the camera (agent at 1 plus local 0.5), and 5 units
			// ahead, so a straight shot hits it.
			target.transform.position = new Vector3(0, 1.5f, 5);
			target.AddComponent<BoxCollider>().isTrigger = true;
			target.AddComponent<M_Surface>().surfaceProp = M_Surface.Surface.Zombie;
			// Added disabled; a hit still reaches its int_attack.
			target.AddComponent<DummyScript>().enabled = false;
		});
	}

	[Fact]
	public void AgentMovesLooksJumpsFiresCrouchesAndSwitches () {
		AgentRig();
		Transform agent = Find("Agent").transform;
		// On the default WindowsPlayer platform the touch buttons are expected hidden, so Find
		// gives null.
		Assert.Null(Find("Button 0"));
		Host.Press("Mouse0", 1);
		Host.Run(0.2f);
		Host.Press("Mouse0", 0);
		// A 0.2-second press fires once: 10 bullets to 9, int_attack 1 on the target, and a Spark
		// appears.
		Assert.Equal(9, Pref("Bullet_Count"));
		Assert.Equal(1, Find<DummyScript>().int_attack);
		Assert.NotNull(Find("Spark"));

		Host.Press("Horizontal", 0.5f);
		Host.Run(1f);
		Host.Press("Horizontal", 0);
		// Horizontal at 0.5 for a second is expected to move the agent about 1.5 units along x.
		Assert.InRange(agent.position.x, 1.4f, 1.6f);
		Host.Press("Mouse Y", 10);
		Host.Press("Mouse X", 1);
		Host.Step();
		Host.Press("Mouse Y", 0);
		Host.Press("Mouse X", 0);
		// 300 is -60 once the pitch wraps into 0 to 360; one step of Mouse X at 1 turns the body
		// 15 degrees.
		Assert.Equal(300f, Find("Cam").transform.localEulerAngles.x, 1);
		Assert.Equal(15f, agent.eulerAngles.y, 1);

		Host.Press("Jump", 1);
		Host.Run(0.2f);
		Host.Press("Jump", 0);
		Assert.True(agent.position.y > 1.5f);
		Host.Run(1f);

		// C held for a second crouches: height 1 and camera at local y 0.
		Host.Press("C", 1);
		Host.Run(1f);
		Host.Press("C", 0);
		Assert.Equal(1f, agent.GetComponent<CharacterController>().height);
		Assert.Equal(0f, Find("Cam").transform.localPosition.y);

		// SwitchWeapon returns the new index, 1, which shows Gun 2 and hides Gun 1.
		Assert.Equal(1, agent.GetComponent<M_AgentControl>().SwitchWeapon());
		Assert.Null(Find("Gun 1"));
		Assert.NotNull(Find("Gun 2"));
	}

	[Fact]
	public void AgentStandsUpOnlyWithHeadRoom () {
		AgentRig();
		CharacterController body = Find<CharacterController>();
		// A one-step press of C toggles crouch, and each toggle gets a second to settle.
		Host.Press("C", 1); Host.Step(); Host.Press("C", 0);
		Host.Run(1f);
		GameObject ceiling = Scenes.Obj("Ceiling");
		ceiling.transform.position = new Vector3(0, 2f, 0);
		// The ceiling box spans y 1.75 to 2.25 above the crouched agent, so standing up is refused
		// and height stays 1.
		ceiling.AddComponent<BoxCollider>().size = new Vector3(4, 0.5f, 4);
		Host.Press("C", 1); Host.Step(); Host.Press("C", 0);
		Host.Run(1f);
		Assert.Equal(1f, body.height);
		Object.Destroy(ceiling);
		// One step lets the Destroy take effect before the next toggle, which then stands to
		// height 2.
		Host.Step();
		Host.Press("C", 1); Host.Step(); Host.Press("C", 0);
		Host.Run(1f);
		Assert.Equal(2f, body.height);
	}

	[Fact]
	public void AgentClimbsLaddersAndPushesBodies () {
		AgentRig();
		// Removed so the target stands in neither the box test nor the ladder test.
		Object.Destroy(Find("Target"));
		GameObject box = Scenes.Obj("Box");
		box.transform.position = new Vector3(0, 1, -2);
		box.AddComponent<BoxCollider>();
		box.AddComponent<Rigidbody>();
		Host.Press("Vertical", -1);
		Host.Run(0.5f);
		// Walking backward into the box for half a second leaves it moving at about -1.9 along z,
		// so the agent pushes rigidbodies.
		Assert.InRange(box.GetComponent<Rigidbody>().velocity.z, -2f, -1.8f);

		GameObject ladder = Scenes.Obj("Ladder");
		ladder.transform.position = new Vector3(0, 1, 2);
		ladder.AddComponent<BoxCollider>();
		// Forward with Mouse Y at 1 into the ladder 2 units ahead puts the motor on the ladder and
		// lifts the agent above y 2.
		Host.Press("Vertical", 1);
		Host.Press("Mouse Y", 1);
		Host.Run(1f);
		Assert.True(Find<M_CharacterMotor>().ladder.onLadder);
		Assert.True(Find("Agent").transform.position.y > 2f);
	}

	[Fact]
	public void AgentOnThePhoneTakesTouchesOnItsGuiColliders () {
		// Set before the rig loads so the agent starts in touch mode on Android.
		Application.platform = RuntimePlatform.Android;
		AgentRig();
		Transform agent = Find("Agent").transform;
		Host.Touch(1, OnScreen(Find("Button 0")));
		Host.Run(0.1f);
		Host.Lift(1);
		Host.Step();
		// A fire touch held for 0.1 seconds costs two bullets, 10 down to 8.
		Assert.Equal(8, Pref("Bullet_Count"));

		Vector2 pad = OnScreen(Find("Button 1"));
		Host.Touch(2, pad);
		Host.Step();
		Host.Touch(2, pad + new Vector2(0, 100));
		Host.Run(1f);
		// The joystick graphic shows while the pad is held and hides after the lift; the 100-pixel
		// drag for a second gives about 6 units along z.
		Assert.True(Find("Joystick").renderer.enabled);
		Host.Lift(2);
		Host.Step();
		Assert.InRange(agent.position.z, 5.8f, 6.4f);
		Assert.False(Find("Joystick").renderer.enabled);

		// A touch on no button acts as look: 30 pixels to the right turn the body 10 degrees.
		Host.Touch(3, new Vector2(400, 300));
		Host.Step();
		Host.Touch(3, new Vector2(430, 300));
		Host.Step();
		Host.Lift(3);
		Host.Step();
		Assert.Equal(10f, agent.eulerAngles.y, 1);

		// Button 3 is crouch, so a tap leaves the controller at height 1 after a second.
		Host.Touch(4, OnScreen(Find("Button 3")));
		Host.Step();
		Host.Lift(4);
		Host.Run(1f);
		Assert.Equal(1f, Find<CharacterController>().height);
	}

	//	--	The on-screen button base	--	//
	[Fact]
	public void ButtonsFindTheirAgentAndSwitchWithThePlatform () {
		M_GenericButton button = null;
		Btn_BlankSheet blank = null;
		Rig(() => {
			GameObject agent = Scenes.Obj("Agent");
			agent.AddComponent<M_GenericAgent>();
			button = Scenes.Obj("Button", agent).AddComponent<M_GenericButton>();
			button.gameObject.AddComponent<MeshRenderer>();
			// Called inside the build, where the button is a child of the agent.
			button.SetButtonInfoVariables();
			blank = Scenes.Obj("Lonely").AddComponent<Btn_BlankSheet>();
		});
		// The button finds the agent above it and is given a BoxCollider as colBtn.
		Assert.Same(Find<M_GenericAgent>(), button.btnInfo.agent);
		Assert.Same(button.GetComponent<BoxCollider>(), button.btnInfo.colBtn);
		Assert.True(button.btnInfo.isEnabled);
		// A button with no agent above it disables itself and logs a line naming its object.
		Assert.False(blank.btnInfo.isEnabled);
		Assert.Contains("Button Disabled Because of Invalid Fields: Lonely", log);

		// Switching to computer control hides the mesh; mobile control shows it, and enabling or
		// disabling sets both isEnabled and the mesh.
		button.SwitchToComputerControlled();
		Assert.False(button.btnInfo.meshRend.enabled);
		button.SwitchToMobileControlled();
		Assert.True(button.btnInfo.meshRend.enabled);
		button.DisableBtn();
		Assert.False(button.btnInfo.isEnabled || button.btnInfo.meshRend.enabled);
		button.EnableBtn();
		Assert.True(button.btnInfo.isEnabled && button.btnInfo.meshRend.enabled);
	}
}
