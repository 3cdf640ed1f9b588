/*
 * A thrown object that flies forward, blows up on a timer and marks three enemy clone types caught
 * by its trigger as attacked. Start sets the velocity and starts the timer coroutine, which spawns
 * Explosion, hides the mesh, enables the box collider and plays the blast sound, then destroys
 * both objects.
 */
using UnityEngine;
using System.Collections;

public class AutoDestruct : MonoBehaviour {
	public GameObject Explosion;

	DummyScript zombie;
	BoxCollider bxC;
	AudioSource audio; 
	public AudioClip explode;

	public GameObject gm_mesh_actual;
	MeshRenderer gm_mesh;

	void Start () {
		// TransformDirection turns local forward into world space, so the object moves at 5 units
		// per second along its own facing.
		gameObject.rigidbody.velocity = transform.TransformDirection (Vector3.forward * 5);
		StartCoroutine (ExplosionInstant ());

		bxC = gameObject.GetComponent ("BoxCollider") as BoxCollider;
		audio = GetComponent<AudioSource> ();
		gm_mesh = gm_mesh_actual.GetComponent ("MeshRenderer") as MeshRenderer;
	}

	void Update () {
	
	}

	IEnumerator ExplosionInstant()
	{
		yield return new WaitForSeconds (4f);
		Instantiate(Explosion, gameObject.transform.position, gameObject.transform.rotation);
		gm_mesh.enabled = false;

		yield return new WaitForSeconds (0.2f);
		// Triggers from this collider reach OnTriggerEnter only while it is enabled, and the
		// destroy calls below leave it about 0.3 s.
		bxC.enabled = true;
		audio.PlayOneShot (explode);

		Destroy (gm_mesh_actual, 0.3f);
		Destroy (gameObject, 0.3f);
	}

	void OnTriggerEnter(Collider hitInfo)
	{
		// Setting int_attack to 1 makes that enemy's DummyScript.Update run its death sequence on
		// its next frame.
		if (hitInfo.transform.name.Equals ("Copzombie_Model_A(Clone)")) {
			zombie = hitInfo.transform.gameObject.GetComponent ("DummyScript") as DummyScript;
			zombie.int_attack = 1;
		} else if (hitInfo.transform.name.Equals ("Whiteclown_Model_B(Clone)")) {
			zombie = hitInfo.transform.gameObject.GetComponent ("DummyScript") as DummyScript;
			zombie.int_attack = 1;
		} else if (hitInfo.transform.name.Equals ("Zombiegirl_Model_C(Clone)")) {
			zombie = hitInfo.transform.gameObject.GetComponent ("DummyScript") as DummyScript;
			zombie.int_attack = 1;
		}
	}
}
