/*
 * Keeps a fixed ring of pre-made, inactive copies of one particle prefab. On each hit it moves the
 * next copy to the hit point, turns it to face the surface normal and re-enables it.
 */
using UnityEngine;

public class M_ParticleDamage : MonoBehaviour
{

    public GameObject particle;
    GameObject[] particles;
    int counter = 0;
    public int count = 3;
	// Use this for initialization
	void Start () 
    {

        particles = new GameObject[count];

        for (int i = 0; i < particles.Length; i++)
        {
            particles[i] = (GameObject)Instantiate(particle);
            particles[i].SetActive(false);
        }
	}
	
	// Update is called once per frame
	void Update () 
    {
	    
	}

    public void ParticleDamage(RaycastHit hitInfo)
    {
        // Wraps the ring index. With count 3, hits use copies 0, 1, 2, 0 and so on, so the oldest
        // effect is reused.
        if (counter >= count)
            counter = 0;
        if (particles[counter].activeSelf)
            particles[counter].SetActive(false);

        particles[counter].transform.position = hitInfo.point;
        // The effect faces along the surface normal.
        particles[counter].transform.rotation = Quaternion.LookRotation(hitInfo.normal);
        particles[counter].SetActive(true);
        counter++;
    }
}
