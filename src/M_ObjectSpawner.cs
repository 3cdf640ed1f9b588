/*
 * Holds inspector-set spawn entries, each pairing a transform with a dontDestroyOnLoad flag. It
 * also declares a nested pool type that keeps game objects with component arrays and an index
 * counter.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class M_ObjectSpawner : MonoBehaviour {

    [Serializable]
    public class SpawnedObjectInfo
    {
        public Transform trans;
        public bool dontDestroyOnLoad;
    }

    public List<SpawnedObjectInfo> objectsToSpawn;

    /// <summary>
    /// Static, so every instance of this component shares it.
    /// </summary>
    static Dictionary<string, ObjectPool> spawnedObjs;


    public class ObjectPool
    {
        List<Pool> pool;

        public class Pool
        {
            public GameObject obj;
            public Component[] comps;
        }

        int indexCounter = 0;

        public T GetNext<T>() where T : Component
        {
            return null;
        }
    }

	// Use this for initialization
	void Start () 
    {
	    
	}
}
