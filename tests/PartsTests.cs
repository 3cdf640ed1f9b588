/*
 * Tests the pooling, impact, self-despawning, laser, mesh and screen-placement components against
 * a simulated Unity scene. Each test builds its objects inside the Rig callback, then drives
 * frames with Host.Step, Host.Run or Host.Press and checks the scene afterwards. GameObject.Find
 * only sees active objects, so a null result means the object was either deactivated or destroyed.
 */
using UnityEngine;
using Xunit;

public class PartsTests : Fresh
{
	/// <summary>
	/// Creates a named object through Scenes.Obj and places it. It returns the object so that setup
	/// code can chain AddComponent calls onto it.
	/// </summary>
	static GameObject Thing (string name, Vector3 at) { GameObject g = Scenes.Obj(name); g.transform.position = at; return g; }

	//	--	Pools and effects	--	//
	[Fact]
	public void PoolsReuseGrowAndClearOnALevelLoad () {
		Rig(() => { });
		Transform spark = Host.Prefab("Spark").transform;
		Transform a = S_ObjectSpawner<Transform>.SpawnObject(spark, Vector3.one, Quaternion.identity);
		Assert.True(a.gameObject.activeSelf);
		Assert.Equal("Spark", a.name);
		Assert.Equal(Vector3.one, a.position);
		// Despawning deactivates the instance and returns it to the pool, so the next spawn hands
		// back the same instance.
		S_ObjectSpawner<Transform>.DespawnObject(a);
		Assert.False(a.gameObject.activeSelf);
		Assert.Same(a, S_ObjectSpawner<Transform>.SpawnObject(spark));
		// While a is checked out, the pool has nothing idle, so a second instance is created.
		Transform b = S_ObjectSpawner<Transform>.SpawnObject(spark);
		Assert.NotSame(a, b);
		Assert.NotNull(GameObject.Find("M_SpawnerHelper"));
		GameObject bullet = Host.Prefab("Bullet");
		bullet.AddComponent<M_GenericBullet>();
		Transform shot = S_ObjectSpawner<Transform, M_GenericBullet>.SpawnObject(bullet.transform);
		Assert.Same(shot.GetComponent<M_GenericBullet>(), S_ObjectSpawner<Transform, M_GenericBullet>.GetSavedComp(shot));
		S_ObjectSpawner<Transform, M_GenericBullet>.DespawnObject(shot);

		// The level load destroys a and b, but the helper object survives and the spawner must
		// still hand out a live instance rather than a destroyed pool entry.
		Application.LoadLevel(9);
		Host.Step();
		Assert.NotNull(GameObject.Find("M_SpawnerHelper"));
		Transform c = S_ObjectSpawner<Transform>.SpawnObject(spark);
		Assert.True(c && !a && !b);
		// This destroys a pooled object without despawning it; the next spawn must still return a
		// live object whose saved component matches.
		Object.Destroy(S_ObjectSpawner<Transform, M_GenericBullet>.SpawnObject(bullet.transform).gameObject);
		Host.Step();
		shot = S_ObjectSpawner<Transform, M_GenericBullet>.SpawnObject(bullet.transform);
		Assert.Same(shot.GetComponent<M_GenericBullet>(), S_ObjectSpawner<Transform, M_GenericBullet>.GetSavedComp(shot));

		GameObject light = Host.Prefab("Light");
		light.AddComponent<Light>();
		light.SetActive(false);
		// Each GetNext activates the returned object. An active object is skipped, so calling
		// again while first is active yields another, and deactivating first makes it the next
		// pick.
		O_ObjectSpawner<Light> lights = new O_ObjectSpawner<Light>(light.transform, 1);
		Transform first = lights.GetNext();
		Assert.True(first.gameObject.activeSelf);
		Assert.Same(first.GetComponent<Light>(), lights.GetComponent());
		Assert.NotSame(first, lights.GetNext());
		first.gameObject.SetActive(false);
		Assert.Same(first, lights.GetNext());
	}

	[Fact]
	public void ImpactsMatchTheSurfaceOrFallBackToTheDefault () {
		// The targets sit at x = 0, 5 and 10. Only Zombie has an entry in impactObjs, so Wood,
		// despite having M_Surface, and Wall, which has none, both fall back to the default Dust.
		Rig(() => {
			Thing("Zombie", new Vector3(0, 0, 5)).AddComponent<BoxCollider>().gameObject.AddComponent<M_Surface>().surfaceProp = M_Surface.Surface.Zombie;
			Thing("Wood", new Vector3(5, 0, 5)).AddComponent<BoxCollider>().gameObject.AddComponent<M_Surface>().surfaceProp = M_Surface.Surface.Wood;
			Thing("Wall", new Vector3(10, 0, 5)).AddComponent<BoxCollider>();
		});
		O_HandleImpact handle = new O_HandleImpact {
			defaultImpact = new O_HandleImpact.DefaultImpact { explosionObj = Host.Prefab("Dust").transform },
			impactObjs = new[] { new O_HandleImpact.ImpactObject { surfaceType = M_Surface.Surface.Zombie, explosionObj = Host.Prefab("Blood").transform, markObj = Host.Prefab("Stain").transform } }
		};
		string[] seen = new string[3];
		for (int i = 0; i < 3; i++) {
			RaycastHit hit;
			Physics.Raycast(new Ray(new Vector3(i * 5, 0, 0), Vector3.forward), out hit);
			handle.Impact(hit);
			// This records which effect appeared, then removes it. Destroy is deferred to the end
			// of the frame, so the Step is needed before the next raycast looks again.
			seen[i] = (GameObject.Find("Blood") ? "Blood" : "") + (GameObject.Find("Dust") ? "Dust" : "");
			Object.Destroy(GameObject.Find(seen[i]));
			Host.Step();
		}
		Assert.Equal(new[] { "Blood", "Dust", "Dust" }, seen);
		// The Zombie entry also leaves a Stain mark, which gets parented to the object that was
		// hit.
		Assert.Equal("Zombie", GameObject.Find("Stain").transform.parent.name);
	}

	[Fact]
	public void EffectsHideThemselves () {
		M_ParticleDamage damage = null;
		Rig(() => {
			Thing("Timed", Vector3.zero).AddComponent<M_DespawnObj>().time = 1f;
			Thing("Forever", Vector3.zero).AddComponent<M_DespawnObj>();
			Thing("Particles", Vector3.zero).AddComponent<ParticleSystem>().gameObject.AddComponent<M_ParticleDespawn>();
			GameObject sound = Thing("Sound", Vector3.zero);
			sound.transform.parent = Thing("Gun", Vector3.zero).transform;
			// The clip is 22050 samples at 44100 Hz, which is 0.5 s. So Sound is still present at
			// 0.3 s, gone by 0.8 s, and detached from Gun by then.
			sound.AddComponent<AudioSource>().PlayOneShot(AudioClip.Create("bang", 44100 / 2, 1, 44100, false));
			sound.AddComponent<M_SoundDespawn>();
			damage = Thing("Damage", Vector3.zero).AddComponent<M_ParticleDamage>();
			damage.particle = Host.Prefab("Hit");
		});
		GameObject sound0 = GameObject.Find("Sound"), timed = GameObject.Find("Timed");
		Host.Run(0.3f);
		Assert.NotNull(GameObject.Find("Sound"));
		Host.Run(0.5f);
		Assert.Null(GameObject.Find("Sound"));
		Assert.Null(sound0.transform.parent);
		// Timed has time = 1, so it is still present at 0.8 s and gone at 1.3 s. Forever has no
		// time set and stays.
		Assert.NotNull(GameObject.Find("Particles") ?? GameObject.Find("Timed"));
		Host.Run(0.5f);
		Assert.Null(GameObject.Find("Particles") ?? GameObject.Find("Timed"));
		Assert.Null(timed.GetComponent<M_DespawnObj>());
		Assert.NotNull(GameObject.Find("Forever"));

		// Four hits leave only three Hit(Clone) instances, one of them at x = 3, so the particle
		// instances are capped.
		for (int i = 0; i < 4; i++)
			damage.ParticleDamage(new RaycastHit { point = new Vector3(i, 0, 0) });
		Assert.Equal(3, System.Array.FindAll(Object.FindObjectsOfType(typeof(Transform)), t => t.name == "Hit(Clone)").Length);
		Assert.Equal(3f, GameObject.Find("Hit(Clone)").transform.position.x);
	}

	//	--	Laser, mesh and screen placement	--	//
	[Fact]
	public void LaserDrawsToTheHitAndPushes () {
		Rig(() => {
			GameObject laser = Thing("Laser", new Vector3(0, 1, 0));
			laser.AddComponent<LineRenderer>();
			laser.AddComponent<Light>();
			laser.AddComponent<LaserScript>();
			Thing("Box", new Vector3(0, 1, 10)).AddComponent<BoxCollider>().gameObject.AddComponent<Rigidbody>();
		});
		LineRenderer line = GameObject.Find("Laser").GetComponent<LineRenderer>();
		// LaserScript locks the cursor as soon as the scene starts.
		Assert.True(Screen.lockCursor);
		Host.Press("Mouse0", 1);
		Host.Step();
		Assert.True(line.enabled && line.GetComponent<Light>().enabled);
		// The box centre is at z = 10 and its default collider is one unit deep, so the beam ends
		// on the front face at z = 9.5.
		Assert.Equal(new Vector3(0, 1, 9.5f), line.GetPosition(1));
		Assert.True(GameObject.Find("Box").rigidbody.velocity.z > 0);
		Object.Destroy(GameObject.Find("Box"));
		Host.Step();
		// One step lets the deferred Destroy happen and the next one recomputes the beam. With
		// nothing hit, the beam ends 50 units ahead of the origin.
		Host.Step();
		Assert.Equal(new Vector3(0, 1, 50), line.GetPosition(1));
		Host.Press("Mouse0", 0);
		Host.Step();
		Assert.False(line.enabled || line.GetComponent<Light>().enabled);
	}

	[Fact]
	public void CustomMeshTakesItsData () {
		Vector3[] points = { Vector3.zero, Vector3.up, Vector3.right };
		Rig(() => {
			GameObject g = Thing("Mesh", Vector3.zero);
			g.AddComponent<MeshFilter>();
			GUI_Implementation gui = g.AddComponent<GUI_Implementation>();
			gui.points = points;
			gui.triangles = new[] { 0, 1, 2 };
			gui.uvs = new[] { Vector2.zero, new Vector2(0, 1), new Vector2(1, 0) };
			gui.normals = new[] { -Vector3.forward, -Vector3.forward, -Vector3.forward };
		});
		// The mesh is built from the arrays that were assigned during Rig.
		Mesh mesh = GameObject.Find("Mesh").GetComponent<MeshFilter>().mesh;
		Assert.Equal(points, mesh.vertices);
		Assert.Equal(new[] { 0, 1, 2 }, mesh.triangles);
		Assert.Equal(new Vector2(1, 0), mesh.uv[2]);
		Assert.Equal(-Vector3.forward, mesh.normals[1]);
	}

	[Fact]
	public void ScreenPlacementFollowsTheResolution () {
		Rig(() => {
			J_OrganizeOnScreen place = Thing("Badge", Vector3.zero).AddComponent<J_OrganizeOnScreen>();
			place.cam = Thing("Cam", new Vector3(0, 0, -10)).AddComponent<Camera>();
			place.xPercent = 0.25f;
			place.yPercent = 0.75f;
			place.length = 10;
		});
		Transform badge = GameObject.Find("Badge").transform;
		// The camera sits at z = -10 and length is 10, so the badge lands at z = 0. The 0.25 and
		// 0.75 percentages give x = -2.4 and y = 1.6.
		Assert.Equal(new Vector3(-2.4f, 1.6f, 0), badge.position);
		badge.position = Vector3.one;
		Host.Step();
		// The moved position is kept, so placement is not reapplied every frame while the
		// resolution stays the same.
		Assert.Equal(Vector3.one, badge.position);
		Screen.width = 480;
		Host.Step();
		// Changing the width triggers placement again, and this width halves x from -2.4 to -1.2.
		Assert.Equal(new Vector3(-1.2f, 1.6f, 0), badge.position);
	}
}
