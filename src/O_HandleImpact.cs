/*
 * Spawns impact effects at a raycast hit. It reads the surface tag on the hit object and spawns
 * the explosion and mark of every entry whose surface matches. It falls back to the default pair
 * when nothing matches or the object has no tag. Effects come from the shared
 * S_ObjectSpawner<Transform> pools, keyed by prefab name, and marks are parented to the hit object
 * so they move with it.
 */
using UnityEngine;
using System;

[Serializable]
public class O_HandleImpact
{

    [Serializable]
    public class DefaultImpact
    {
        public Transform explosionObj;
        public Transform markObj;

        [HideInInspector]
        public O_ObjectSpawner<Transform> objsImpacts;
        [HideInInspector]
        public O_ObjectSpawner<Transform> objsMarks;
    }

    [Serializable]
    public class ImpactObject
    {
        public string name;
        public Transform explosionObj;
        public Transform markObj;
        public M_Surface.Surface surfaceType;

        [HideInInspector]
        public O_ObjectSpawner<Transform> objsImpacts;
        [HideInInspector]
        public O_ObjectSpawner<Transform> objsMarks;
    }

    public DefaultImpact defaultImpact;
    public ImpactObject[] impactObjs;

    Transform tTrans;

    /// <summary>
    /// The loop index is a field, so its value carries over between calls.
    /// </summary>
    int i = 0;

    public void Init()
    {
    }

    public void Impact(RaycastHit hitInfo)
    {
        Quaternion rotation = Quaternion.LookRotation(hitInfo.normal);

        M_Surface surface = hitInfo.transform.GetComponent<M_Surface>();
        bool didImpact = false;
        if (surface != null)
        {
            // Every matching entry fires, not only the first: two entries for Rock would spawn
            // both pairs.
            for (i = 0; i < impactObjs.Length; i++)
            {
                if (impactObjs[i].surfaceType == surface.surfaceProp)
                {
                    // An exception while spawning is swallowed, yet the entry still counts as an
                    // impact, so the default pair is skipped.
                    try
                    {
                        if (impactObjs[i].explosionObj != null)
                            S_ObjectSpawner<Transform>.SpawnObject(impactObjs[i].explosionObj,hitInfo.point, rotation);

                        if (impactObjs[i].markObj != null)
                        {
                            tTrans = S_ObjectSpawner<Transform>.SpawnObject(impactObjs[i].markObj, hitInfo.point, rotation);
                            tTrans.parent = hitInfo.transform;
                        }
                    }
                    catch
                    {

                    }
                    didImpact = true;
                }


            }
        }

        // Also reached when the hit object has no M_Surface at all.
        if (!didImpact)
        {
            try
            {
                if (defaultImpact.explosionObj != null)
                    S_ObjectSpawner<Transform>.SpawnObject(defaultImpact.explosionObj,hitInfo.point, rotation);

                if (defaultImpact.markObj != null)
                {
                    tTrans = S_ObjectSpawner<Transform>.SpawnObject(defaultImpact.markObj,hitInfo.point, rotation);
                    tTrans.parent = hitInfo.transform;
                }
            }
            catch
            {

            }

        }
    }
}
