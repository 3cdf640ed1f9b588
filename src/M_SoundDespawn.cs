/*
 * Once its audio source stops playing, detaches its object from any parent and deactivates it.
 */
using UnityEngine;

public class M_SoundDespawn : MonoBehaviour {

    AudioSource aud;
    GameObject obj;
    Transform trans;

    void Awake()
    {
        aud = audio;
        obj = gameObject;
        trans = transform;
    }
    void Update()
    {
        if (!aud.isPlaying)
        {
            // Detached, the object no longer goes down with its former parent when that parent is
            // destroyed.
            trans.parent = null;

            obj.SetActive(false);
        }
    }

    void OnDisable()
    {
        try
        {
        }
        catch
        {

        }
    }
}
