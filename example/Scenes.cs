// The four scenes of the game as the scene files would hold them, built in code for the engine
// stand-in, with blank placeholders for the art. Everything they do is done by src/.
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	public static void Register () {
		Host.AddLevel(0, "Menu", Menu);
		Host.AddLevel(1, "Game", Game);
		Host.AddLevel(2, "GameOver", GameOver);
		Host.AddLevel(3, "Credits", Credits);
	}

	public static GameObject Obj (string name, GameObject parent = null) {
		return parent == null ? new GameObject(name) : Host.Child(parent, name);
	}
	static Image Img (string name, GameObject parent) { return Obj(name, parent).AddComponent<Image>(); }
	static Image[] Imgs (string name, int count, GameObject parent) {
		Image[] images = new Image[count];
		for (int i = 0; i < count; i++) images[i] = Img(name + " " + i, parent);
		return images;
	}
	static GameObject Btn (string name, GameObject parent) { GameObject g = Obj(name, parent); g.AddComponent<Button>(); g.AddComponent<Image>(); return g; }
	static AudioClip Clip (string name, float seconds) { return AudioClip.Create(name, (int)(seconds * 44100), 1, 44100, false); }
	static T Place<T> (GameObject g, Vector3 position) where T : Component { g.transform.position = position; return g.AddComponent<T>(); }

	static void Menu () {
		GameObject canvas = Obj("Canvas");
		canvas.AddComponent<Canvas>();
		MainMenu menu = canvas.AddComponent<MainMenu>();
		menu.loading = Img("Loading", canvas);
		menu.menuImg = Imgs("Story", 6, canvas);
		menu.Btn = Btn("Btn", canvas);
		menu.LevelBtns = Obj("LevelBtns", canvas);
		menu.btns = new[] { Btn("Easy", menu.LevelBtns).GetComponent<Button>(), Btn("Medium", menu.LevelBtns).GetComponent<Button>(), Btn("Hard", menu.LevelBtns).GetComponent<Button>() };
	}

	static void Credits () {
		GameObject canvas = Obj("Canvas");
		canvas.AddComponent<Credits>().creds = Imgs("Credit", 4, canvas);
	}

	static void GameOver () {
		GameObject canvas = Obj("Canvas");
		GameOverScript over = canvas.AddComponent<GameOverScript>();
		over.WinNum = Imgs("WinNum", 6, canvas);
		over.WinNum[5].enabled = false;
		over.WinText = Imgs("WinText", 5, canvas);
		over.GameOverText = new[] { Img("Win Text", canvas), Img("Loss Text", canvas) };
		over.HomeBtn = Btn("Home", canvas);
	}

	// The player stands at the origin facing +z; zombies come up close in front of it, in the line of fire.
	static void Game () {
		Place<BoxCollider>(Obj("Floor"), new Vector3(0, -0.5f, 0)).size = new Vector3(200, 1, 200);

		//	--	Prefabs	--	//
		GameObject impact = Host.Prefab("Impact");
		impact.AddComponent<ParticleSystem>();
		impact.AddComponent<M_ParticleDespawn>();
		GameObject blood = Host.Prefab("ZombieBlood");
		blood.AddComponent<M_DespawnObj>().time = 1f;
		GameObject splat = Host.Prefab("BloodSplat");
		GameObject explosion = Host.Prefab("Explosion");
		explosion.AddComponent<ParticleSystem>();
		explosion.AddComponent<M_ParticleDespawn>();
		GameObject bloodImpact = Host.Prefab("BloodImpact");
		bloodImpact.AddComponent<ParticleSystem>();
		bloodImpact.AddComponent<M_ParticleDespawn>();

		GameObject grenade = Host.Prefab("Grenade");
		grenade.AddComponent<Rigidbody>();
		BoxCollider blast = grenade.AddComponent<BoxCollider>();
		blast.isTrigger = true;
		blast.enabled = false;
		blast.size = new Vector3(40, 10, 50);
		grenade.AddComponent<AudioSource>();
		AutoDestruct fuse = grenade.AddComponent<AutoDestruct>();
		fuse.Explosion = explosion;
		fuse.explode = Clip("explode", 1);
		fuse.gm_mesh_actual = Obj("Mesh", grenade);
		fuse.gm_mesh_actual.AddComponent<MeshRenderer>();

		Material skin = new Material("Zombie Skin");
		GameObject[] zombies = new GameObject[3];
		string[] names = { "Copzombie_Model_A", "Whiteclown_Model_B", "Zombiegirl_Model_C" };
		for (int i = 0; i < 3; i++) {
			GameObject z = zombies[i] = Host.Prefab(names[i]);
			z.AddComponent<NavMeshAgent>();
			z.AddComponent<Animator>();
			z.AddComponent<AudioSource>();
			z.AddComponent<MeshRenderer>().material = skin;
			BoxCollider body = z.AddComponent<BoxCollider>();
			body.isTrigger = true;
			body.center = new Vector3(0, 1, 0);
			body.size = new Vector3(4.5f, 2, 2.1f);
			z.AddComponent<M_Surface>().surfaceProp = M_Surface.Surface.Zombie;
			z.AddComponent<RandomTextureGen>().ZombieTexture = new[] { new Texture2D(1, 1), new Texture2D(1, 1), new Texture2D(1, 1) };
			DummyScript dummy = z.AddComponent<DummyScript>();
			dummy.InstantiateBlood = Obj("BloodPoint", z);
			dummy.ZombieBlood = blood;
			dummy.sounds = new[] { Clip("hit", 0.5f), Clip("die", 1) };
		}

		//	--	Player	--	//
		GameObject player = Obj("FPS Player Mobile");
		player.tag = "FPS Player Mobile";
		player.transform.position = new Vector3(0, 1, 0);
		CharacterController controller = player.AddComponent<CharacterController>();
		M_Agent_Regular agent = player.AddComponent<M_Agent_Regular>();
		agent.camObj = Obj("Main Camera", player).transform;
		agent.camObj.localPosition = new Vector3(0, 0.5f, 0);
		agent.camObj.gameObject.AddComponent<Camera>();
		GameObject grenadeInstant = Obj("GrenadeInstant", agent.camObj.gameObject);
		grenadeInstant.transform.localPosition = new Vector3(0, 0, 0.3f);
		GameObject gunModel = null;
		for (int i = 1; i <= 2; i++) {
			GameObject gun = Obj("Gun " + i, agent.camObj.gameObject);
			gun.transform.localPosition = new Vector3(0, 0, 0.3f);
			O_HandleImpact handle = gun.AddComponent<M_GenericGun>().handleImpact;
			handle.defaultImpact = new O_HandleImpact.DefaultImpact { explosionObj = impact.transform };
			handle.impactObjs = new[] { new O_HandleImpact.ImpactObject { name = "Blood", surfaceType = M_Surface.Surface.Zombie, explosionObj = bloodImpact.transform } };
			if (gunModel == null) {
				gunModel = Obj("Gun Model", gun);
				gunModel.AddComponent<Animation>();
			}
		}
		player.AddComponent<FPS_Weapons>();

		GameObject canvas = Obj("Canvas");
		SplashInstantiator hurt = player.AddComponent<SplashInstantiator>();
		hurt.Player = player;
		hurt.BloodSplat = splat;
		hurt.SplashCan = canvas.AddComponent<Canvas>();
		hurt.SplatterImgs = Imgs("Splatter", 3, canvas);
		hurt.HealthBar = Img("HealthBar", canvas);

		//	--	Waves and grenades	--	//
		GameObject can = Obj("splashcan");
		SplashCanvasScript waves = can.AddComponent<SplashCanvasScript>();
		waves.gm1 = Img("Blood 1", can);
		waves.gm2 = Img("Blood 2", can);
		waves.gm3 = Img("Blood 3", can);
		waves.gm1.enabled = waves.gm2.enabled = waves.gm3.enabled = false;
		waves.BulletCount = Img("BulletCount", can);
		waves.GrenadePrefab = grenade;
		waves.GrenadeInstant = grenadeInstant;
		waves.btn_wave_1 = Btn("Wave 1", can);
		waves.btn_wave_2 = Btn("Wave 2", can);
		waves.btn_wave_3 = Btn("Wave 3", can);
		waves.btn_wave_4 = Btn("Wave 4", can);
		waves.btn_wave_5 = Btn("Wave 5", can);
		waves.GrenadeBtn = Btn("GrenadeBtn", can);
		waves.NoGrenadeBtn = Btn("NoGrenadeBtn", can);
		for (int i = 0; i < 5; i++)
			Place<DummyInstantiator>(Obj("Spawner " + i), new Vector3(-1, 0, 1.5f)).creatThis = zombies;

		//	--	Touch controls, seen through the GUI camera	--	//
		Camera gui = Place<Camera>(Obj("GUI Camera"), new Vector3(0, -1000, 0));
		Obj("FPS Input").AddComponent<FPS_Input>();
		Btn_DPad pad = TouchButton<Btn_DPad>("DPad", gui, 150, 150);
		pad.dPadBtn.radiusForDPad = 100;
		pad.dPadBtn.joystickGraphic = Obj("Joystick", pad.gameObject).transform;
		Btn_RotatePlayer look = TouchButton<Btn_RotatePlayer>("Look", gui, 720, 320, 20);
		look.GetComponent<BoxCollider>().size = new Vector3(4.8f, 6.4f, 0.1f);
		Btn_Fire fire = TouchButton<Btn_Fire>("Fire", gui, 850, 150);
		fire.target = gunModel;
		TouchButton<Btn_Jump>("Jump", gui, 850, 300);
		Btn_Crouch crouch = TouchButton<Btn_Crouch>("Crouch", gui, 700, 150);
		crouch.crouchBtn.crouchingGraphic = new Material("Crouching");
		crouch.crouchBtn.standingGraphic = new Material("Standing");
		crouch.crouchControl.controller = controller;
		crouch.crouchControl.cam = agent.camObj;
		crouch.crouchMotor.movement.maxForwardSpeed = 3;
		Btn_Sprint sprint = TouchButton<Btn_Sprint>("Sprint", gui, 150, 350);
		sprint.agent = agent;
		sprint.newSprintSpeed = 12;
		TouchButton<Btn_SwitchWeapon>("SwitchWeapon", gui, 850, 450);
	}

	// A button is a box of 100 pixels square in front of the GUI camera, at the screen point given;
	// every Btn_* keeps its FPS_Input.Button in btnInfo.
	static T TouchButton<T> (string name, Camera gui, float x, float y, float depth = 10) where T : MonoBehaviour {
		GameObject g = Obj(name);
		g.transform.position = gui.ScreenToWorldPoint(new Vector3(x, y, depth));
		g.AddComponent<MeshRenderer>();
		BoxCollider box = g.AddComponent<BoxCollider>();
		box.size = new Vector3(1, 1, 0.1f);
		T button = g.AddComponent<T>();
		FPS_Input.Button info = (FPS_Input.Button)typeof(T).GetField("btnInfo").GetValue(button);
		info.colBtn = box;
		info.guiCam = gui;
		return button;
	}
}
