using UnityEngine;

/// <summary>
/// The gun of both control kits. A shot uses a bullet, casts a ray along the gun's forward, shows
/// the impact for the surface hit and kills a zombie it hits. The motion hooks do nothing here.
/// </summary>
public class M_GenericGun : MonoBehaviour {

	public O_HandleImpact handleImpact = new O_HandleImpact();
	public float range = 100f;

	[HideInInspector]
	public int index;

	public void Fire () {
		FireWeapon();
	}

	public virtual void FireWeapon () {
		if (PlayerPrefs.GetInt("Bullet_Count") == 0)
			return;
		PlayerPrefs.SetInt("Bullet_Count", PlayerPrefs.GetInt("Bullet_Count") - 1);

		RaycastHit hit;
		if (Physics.Raycast(new Ray(transform.position, transform.forward), out hit, range)) {
			handleImpact.Impact(hit);

			// As AutoDestruct does it; a zombie already dying is not counted again.
			DummyScript zombie = hit.transform.GetComponent<DummyScript>();
			if (zombie != null && zombie.int_attack == 0)
				zombie.int_attack = 1;
		}
	}

	// Only this gun of the agent's is shown.
	public virtual void EnableWeapon () {
		foreach (M_GenericGun gun in transform.root.GetComponentsInChildren<M_GenericGun>()) {
			if (gun != this)
				gun.DisableWeapon();
		}
		gameObject.SetActive(true);
	}

	public virtual void DisableWeapon () {
		gameObject.SetActive(false);
	}

	//	--	Motion hooks	--	//
	public virtual void InputVectorMove (Vector3 movement) {
	}

	public virtual void MovementSpeed (float speed) {
	}

	public virtual void InputVectorRot (Vector3 rotation) {
	}

	public virtual void Impact (Vector3 direction) {
	}

	public virtual void MovementVector (Vector3 velocity) {
	}

	public virtual void StringEvent (string message) {
	}
}
