using UnityEngine;

/// <summary>
/// Holds a bullet prefab and fire-rate fields. Start and Update do nothing.
/// </summary>
public class bullet_manage : MonoBehaviour {

	public Transform gm_bullet;
	GameObject gm;
	
	float nextFire;
	float fireRate = 0.2f;
	
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
