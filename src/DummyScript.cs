/*
 * Drives one enemy: it faces the player until four seconds after touching them, attacks on a
 * repeating timer once stopped beside the player, and dies after another script sets int_attack to
 * 1. Death adds one to ZombieCount_return in PlayerPrefs, which the spawner compares with the wave
 * size, then spawns blood, plays a sound and the death animation and destroys the object.
 */
using UnityEngine;
using System.Collections;

public class DummyScript : MonoBehaviour {

	Animator MyAnim;
	NavMeshAgent MyNav;

	int attack01 = Animator.StringToHash("Attack"); 
	int die01 = Animator.StringToHash("BackwardDead"); 
	int idle = Animator.StringToHash("Scream"); 

	int RandNum; 

	int RndNumber02;

	public GameObject InstantiateBlood;
	public GameObject ZombieBlood;
	GameObject playa;
	public int int_attack;
	int checker;
	int int_play;
	GameObject gm_can;
	public GameObject gm_can_other;
	SplashCanvasScript sCan;

	SplashInstantiator sInstant;

	public AudioClip[] sounds;
	AudioSource audio; 

	RaycastHit hitt;
	void Start () {
		gm_can = GameObject.Find ("splashcan");
		sCan = gm_can.GetComponent ("SplashCanvasScript") as SplashCanvasScript;

		sInstant = GameObject.Find ("FPS Player Mobile").GetComponent ("SplashInstantiator") as SplashInstantiator;

		checker = 0;
		playa = GameObject.FindGameObjectWithTag("FPS Player Mobile");
		MyNav = gameObject.GetComponent<NavMeshAgent>();
		MyAnim = gameObject.GetComponent<Animator>();
		audio = GetComponent<AudioSource> ();
	}

	void Update () {
		if(checker == 0)
		{
			gameObject.transform.LookAt(playa.transform);
		}
	
		RandNum = Random.Range(0, 1);

		RndNumber02 = Random.Range(0, 2);

		if(int_attack == 1)
		{
			// Moving int_attack to 2 first makes this block run once; 2 also blocks AttackWaiter's
			// damage, which applies only at 0.
			int_attack = 2;
			PlayerPrefs.SetInt("ZombieCount_return",PlayerPrefs.GetInt("ZombieCount_return") + 1);
			Debug.Log (" --------------------- "+PlayerPrefs.GetInt("ZombieCount_return"));

			MyNav.Stop();
			Instantiate(ZombieBlood, InstantiateBlood.transform.position, InstantiateBlood.transform.rotation);

			MyAnim.SetBool("BackwardDead",true); 

			audio.PlayOneShot(sounds[1]);
			MyAnim.Play(die01);
			Destroy(transform.gameObject,0.2f);



		}
	}


	void OnTriggerEnter (Collider other) {
	// The agent stops on any trigger entry, not only the player's.
	MyNav.Stop();

		if(other.tag == "FPS Player Mobile")
		{
			StartCoroutine (go_simple ());
		}
		}

	IEnumerator go_simple()
	{
		yield return new WaitForSeconds (4f);
		checker = 1;
	}
	void OnTriggerStay (Collider other) {
	
		if(other.tag == "FPS Player Mobile")
		{

		}

		if (other.tag == "FPS Player Mobile" && !MyNav.pathPending)
		{
			if (MyNav.remainingDistance <= MyNav.stoppingDistance)
			{
				// The agent counts as arrived when it has no path or has stopped moving.
				if (!MyNav.hasPath || MyNav.velocity.sqrMagnitude == 0f)
				{

					MyNav.Stop();

					StartCoroutine(AttackWaiter());
				}
			}
		}
	}

	void OnTriggerExit () {

		
	
	}

	IEnumerator AttackWaiter()
	{
		// int_play keeps OnTriggerStay, which calls this every physics step in range, from
		// starting a second loop; the single loop deals damage every 5.2 s (2.2 + 3) while
		// int_attack is 0.
		if(int_play == 0)
		{
			int_play = 1;
			MyAnim.SetBool("Attack", true); 

			MyAnim.Play(attack01);

			while(true)
			{
				yield return new WaitForSeconds (2.2f);

				if(int_attack == 0)
				{
					sInstant.Health();
					Debug.Log (PlayerPrefs.GetInt("Max_Health"));
					sCan.Enabler();

					audio.PlayOneShot(sounds[0]);
				}

				yield return new WaitForSeconds (3f);

				}

			}

		}



}
