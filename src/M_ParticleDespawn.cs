/*
 * Deactivates its object as soon as its particle system stops playing; an object with no particle
 * system is left as it is.
 */
using UnityEngine;

public class M_ParticleDespawn : MonoBehaviour {

    private ParticleSystem partSys;


    void Awake()
    {
        partSys = particleSystem;
        
    }
    void Update()
    {
        if (partSys != null)
        {
            if (!partSys.isPlaying)
            {
                gameObject.SetActive(false);
            }
        }
    }
}
