/*
 * Deactivates its object once `time` seconds have passed since it was last enabled, then removes
 * itself unless dontDestroyThis is set. Despawn attaches one of these with a given delay.
 */
using UnityEngine;

public class M_DespawnObj : MonoBehaviour {

    public float time = 0f;
    public bool dontDestroyThis = false;

    float counter = 0f;
	// Use this for initialization
    void OnEnable()
    {
        counter = Time.time;
    }
	// Update is called once per frame
	void Update () 
    {

        // A time of zero turns the timer off.
        if (Time.time - counter > time && time != 0)
        {
            gameObject.SetActive(false);

            if (!dontDestroyThis)
                Destroy(this);
        }
	}

    public static void Despawn(GameObject obj, float time)
    {
        M_DespawnObj despawner = obj.AddComponent<M_DespawnObj>();
        despawner.time = time;
    }
}
