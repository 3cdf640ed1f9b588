/*
 * Spawns timed waves of enemies, with wave state kept in PlayerPrefs and shared with DummyScript.
 * Each frame while Stop is 0, Update reads WavePoint to pick the wave, sets ZombieCount and clears
 * ZombieCount_return once, and starts calling coroutines whose delays depend on Play_Mode. Each
 * coroutine picks a random prefab and CreatThis instantiates it near this spawner. Enemies raise
 * ZombieCount_return as they die; when it equals the wave's count, Update sets Stop to 1 and Round
 * to the finished wave number, and Update then does nothing while Stop stays 1.
 */
using UnityEngine;
using System.Collections;

public class DummyInstantiator : MonoBehaviour {

	public GameObject[] creatThis;
	float InstantiateTimer = 3f;
	int rndNumber;

	/// <summary>
	/// int_chk counts waves started by this instance; wave N starts only while int_chk is below
	/// N+1. After wave 0, int_chk is 1; when WavePoint becomes 1, 1 &lt; 2 starts wave 1 and makes
	/// it 2, so later frames fall through to the completion check instead of restarting the wave.
	/// </summary>
	int int_chk;
	int int_stop;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame

	void Update () {
		// A nonzero Stop pauses both spawning and the completion check.
		if(PlayerPrefs.GetInt("Stop") == 0)
		{
			if(PlayerPrefs.GetInt("WavePoint") == 0)
			{
			if(int_chk <1)
			{
				int_chk++;
				// The kill tally is reset before any spawn so this wave's deaths count from zero.
				PlayerPrefs.SetInt("ZombieCount",5); PlayerPrefs.SetInt("ZombieCount_return",0);

					// Play_Mode picks the spawn delays; a value other than 1, 2 or 3 starts no
					// coroutine, so this spawner creates no enemies for the wave.
					if(PlayerPrefs.GetInt("Play_Mode") == 1)
					{
						// Each calling coroutine instantiates exactly one prefab after its delay.
						StartCoroutine (calling (4f));

					}else if(PlayerPrefs.GetInt("Play_Mode") == 2)
					{
						StartCoroutine (calling (3f));
					
					}else if(PlayerPrefs.GetInt("Play_Mode") == 3)
					{
						StartCoroutine (calling (2f));
					
					}

			}
				else if(PlayerPrefs.GetInt("ZombieCount_return") == 5)
				{

					// Completion needs an exact match with the count set above; Round stores the
					// wave index plus one.
					PlayerPrefs.SetInt("Stop",1);
					PlayerPrefs.SetInt("Round",1);
				}
			}else if(PlayerPrefs.GetInt("WavePoint") == 1)
			{
				if(int_chk <2)
				{
					int_chk++;
					PlayerPrefs.SetInt("ZombieCount",10); PlayerPrefs.SetInt("ZombieCount_return",0);

					if(PlayerPrefs.GetInt("Play_Mode") == 1)
					{
						StartCoroutine (calling (4f));
						// All coroutines start in the same frame, so each delay counts from the
						// wave's start, not from the previous spawn; here spawns land at 4 s and
						// 19 s.
						StartCoroutine (calling (19f));
						
					}else if(PlayerPrefs.GetInt("Play_Mode") == 2)
					{
						StartCoroutine (calling (3f));
						StartCoroutine (calling (15f));
						
					}else if(PlayerPrefs.GetInt("Play_Mode") == 3)
					{
						StartCoroutine (calling (2f));
						StartCoroutine (calling (8f));
						
					}

			
				}else if(PlayerPrefs.GetInt("ZombieCount_return") == 10)
				{
					PlayerPrefs.SetInt("Stop",1);
					PlayerPrefs.SetInt("Round",2);
				
				}
			}else if(PlayerPrefs.GetInt("WavePoint") == 2)
			{
				if(int_chk < 3)
				{
					int_chk++;
					PlayerPrefs.SetInt("ZombieCount",20); PlayerPrefs.SetInt("ZombieCount_return",0);

					if(PlayerPrefs.GetInt("Play_Mode") == 1)
					{
						StartCoroutine (calling (4f));
						StartCoroutine (calling (19f));
						StartCoroutine (calling (34f));
						StartCoroutine (calling (49f));
						
					}else if(PlayerPrefs.GetInt("Play_Mode") == 2)
					{
						StartCoroutine (calling (3f));
						StartCoroutine (calling (10f));
						StartCoroutine (calling (17f));
						StartCoroutine (calling (24f));
						
					}else if(PlayerPrefs.GetInt("Play_Mode") == 3)
					{
						StartCoroutine (calling (2f));
						StartCoroutine (calling (8f));
						StartCoroutine (calling (14f));
						StartCoroutine (calling (20f));
						
					}

		
				}else if(PlayerPrefs.GetInt("ZombieCount_return") == 20)
				{
					PlayerPrefs.SetInt("Stop",1);
					PlayerPrefs.SetInt("Round",3);
				}
			}else if(PlayerPrefs.GetInt("WavePoint") == 3)
			{
				if(int_chk < 4)
				{
					int_chk++;
					PlayerPrefs.SetInt("ZombieCount",35); PlayerPrefs.SetInt("ZombieCount_return",0);

					if(PlayerPrefs.GetInt("Play_Mode") == 1)
					{
						StartCoroutine (calling (4f));
						StartCoroutine (calling (19f));
						StartCoroutine (calling (34f));
						StartCoroutine (calling (49f));
						StartCoroutine (calling (64f));
						StartCoroutine (calling (79f));
						StartCoroutine (calling (94f));
						
					}else if(PlayerPrefs.GetInt("Play_Mode") == 2)
					{
						StartCoroutine (calling (3f));
						StartCoroutine (calling (9f));
						StartCoroutine (calling (15f));
						StartCoroutine (calling (21f));
						StartCoroutine (calling (27f));
						StartCoroutine (calling (33f));
						StartCoroutine (calling (39f));
						
					}else if(PlayerPrefs.GetInt("Play_Mode") == 3)
					{
						StartCoroutine (calling (2f));
						StartCoroutine (calling (6f));
						// This mode's gaps are 4 s, then 8 s, then 6 s each.
						StartCoroutine (calling (14f));
						StartCoroutine (calling (20f));
						StartCoroutine (calling (26f));
						StartCoroutine (calling (32f));
						StartCoroutine (calling (38f));
					}

				}else if(PlayerPrefs.GetInt("ZombieCount_return") == 35)
				{
					PlayerPrefs.SetInt("Stop",1);
					PlayerPrefs.SetInt("Round",4);
				}
			}else if(PlayerPrefs.GetInt("WavePoint") == 4)
			{
				if(int_chk < 5)
				{
					int_chk++;
					PlayerPrefs.SetInt("ZombieCount",50); PlayerPrefs.SetInt("ZombieCount_return",0);

					if(PlayerPrefs.GetInt("Play_Mode") == 1)
					{
						StartCoroutine (calling (4f));
						StartCoroutine (calling (19f));
						StartCoroutine (calling (34f));
						StartCoroutine (calling (49f));
						StartCoroutine (calling (64f));
						StartCoroutine (calling (79f));
						StartCoroutine (calling (94f));
						StartCoroutine (calling (109f));
						StartCoroutine (calling (124f));
						StartCoroutine (calling (139f));

					}else if(PlayerPrefs.GetInt("Play_Mode") == 2)
					{
						StartCoroutine (calling (3f));
						StartCoroutine (calling (8f));
						StartCoroutine (calling (13f));
						StartCoroutine (calling (18f));
						StartCoroutine (calling (23f));
						StartCoroutine (calling (28f));
						StartCoroutine (calling (33f));
						StartCoroutine (calling (38f));
						StartCoroutine (calling (43f));
						StartCoroutine (calling (48f));
						
					}else if(PlayerPrefs.GetInt("Play_Mode") == 3)
					{
						StartCoroutine (calling (2f));
						StartCoroutine (calling (8f));
						StartCoroutine (calling (14f));
						StartCoroutine (calling (20f));
						StartCoroutine (calling (26f));
						StartCoroutine (calling (32f));
						StartCoroutine (calling (38f));
						StartCoroutine (calling (44f));
						StartCoroutine (calling (50f));
						StartCoroutine (calling (56f));
						
					}

				}else if(PlayerPrefs.GetInt("ZombieCount_return") == 50)
				{
					PlayerPrefs.SetInt("Stop",1);
					PlayerPrefs.SetInt("Round",5);
				}
			}
		}
			
	
	
	}

IEnumerator calling(float waiting)
{
	// The delay is in scaled game time from the moment the coroutine starts.
	yield return new WaitForSeconds (waiting);

	// The int overload excludes the maximum, so the index is 0 to Length-1. creatThis must be
	// non-empty.
	// rndNumber is a shared field, but it is set and used with no yield in between, so parallel
	// coroutines cannot mix values.
	rndNumber = Random.Range(0, creatThis.Length);

	CreatThis();
}

void CreatThis() {
		// The int overload gives an x offset of 0, 1 or 2 units; y, z and rotation come from this
		// spawner.
		Instantiate(creatThis[rndNumber], new Vector3(gameObject.transform.position.x + Random.Range(0, 3), gameObject.transform.position.y, gameObject.transform.position.z), gameObject.transform.rotation);
}

	public void OnClickWave()
	{
	
	}
}
