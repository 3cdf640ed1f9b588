/*
 * Two static pooling classes share one scheme. A dictionary maps a prefab's name to a pool of
 * inactive clones, and the pool is made on the first spawn. SpawnObject takes a clone through
 * ReturnObj, places it and activates it. DespawnObject deactivates it, which returns it to the
 * pool. The two-type version also caches one S component per clone, read back through
 * GetSavedComp.
 */
using UnityEngine;
using System.Collections.Generic;

public class S_ObjectSpawner<T> where T : Component
{
    public class ObjectSpawner
    {
        public T obj;
        List<T> aList = new List<T>();

        public ObjectSpawner(T gObj, int howMany)
        {
            obj = gObj;

            for (int i = 0; i < howMany; i++)
            {
                AddToList();
            }
        }

        public T Next()
        {
            for (int i = 0; i < aList.Count; i++)
            {
                // Unity's == reports a destroyed clone as null. It is dropped and a fresh clone is
                // returned in its place, so 3 clones with clone 0 destroyed still leave 3.
                if (aList[i] == null)
                {
                    aList.Remove(aList[i]);
                    return AddToList();
                }
                if (!aList[i].gameObject.activeSelf)
                {
                    return aList[i];
                }
            }
            // Every clone is in use, so the pool grows by one. Before that, the helper object is
            // looked up or created so that its level-load clearing is in place.
            M_SpawnerHelper.GetHelperComp();
            return AddToList();
        }

        T AddToList()
        {
            // Clones take the prefab's name, so passing a clone to SpawnObject or GetSavedComp
            // finds the same pool.
            T instance = (T)GameObject.Instantiate(obj);
            instance.gameObject.SetActive(false);
            instance.name = obj.name;
            aList.Add(instance);
            return instance;
        }
    }

    /// <summary>
    /// Keyed by name, not by reference, so two prefabs with the same name share a pool. Each closed
    /// generic type, such as S_ObjectSpawner&lt;Transform&gt;, has its own dictionary.
    /// </summary>
    static Dictionary<string, ObjectSpawner> spawnedObjs = new Dictionary<string, ObjectSpawner>();


    public static T SpawnObject(T obj)
    {
        T spawned = ReturnObj(obj);

        spawned.gameObject.SetActive(true);

        return spawned;
    }


    public static T SpawnObject(T obj, Vector3 position, Quaternion rotation)
    {
        T spawned = ReturnObj(obj);

        // Position and rotation are set before activation, so the clone's OnEnable already sees
        // its new placement.
        spawned.transform.position = position;
        spawned.transform.rotation = rotation;

        spawned.gameObject.SetActive(true);

        return spawned;
    }

    public static void DespawnObject(T obj)
    {
        obj.gameObject.SetActive(false);
    }


    static T ReturnObj(T obj)
    {
        // Both branches return the next clone from the existing pool; the type check only adds a
        // log line.
        if (spawnedObjs.ContainsKey(obj.name))
        {
            // Exact type compare; a subclass stored in the pool takes the logging branch below.
            if (typeof(T) == spawnedObjs[obj.name].obj.GetType())
            {
                return spawnedObjs[obj.name].Next();
            }
            else
            {
                Debug.Log("Wrong Type Called For; " + spawnedObjs[obj.name].obj.GetType() + " :converting now to; " + typeof(T));
                return spawnedObjs[obj.name].Next();
            }
        }
        else
        {
            // An unknown name gets a one-clone pool, and the nested SpawnObject call activates
            // that clone. On a first spawn through the positional overload, placement therefore
            // comes after activation.
            MakeList(obj, 1);
            return SpawnObject(obj);
        }
    }

    public static void MakeList(T obj, int howMany)
    {
        // Zero or negative counts become 1. An existing pool under the same name is kept, and
        // howMany is ignored.
        if (howMany <= 0)
            howMany = 1;

        if (!spawnedObjs.ContainsKey(obj.name))
        {
            spawnedObjs.Add(obj.name, new ObjectSpawner(obj, howMany));
        }
    }

    public static void ClearOutDictionary()
    {
        spawnedObjs.Clear();
    }
}


public class S_ObjectSpawner<T, S> where T : Component where S : Component
{
    public class ObjectSpawner
    {
        public T obj;
        List<T> aList = new List<T>();
        /// <summary>
        /// Parallel to aList: it holds each clone's S component, or null when the clone has none.
        /// </summary>
        List<S> sList = new List<S>();

        public ObjectSpawner(T gObj, int howMany)
        {
            obj = gObj;

            for (int i = 0; i < howMany; i++)
            {
                AddToList();
            }
        }

        public T Next()
        {
            for (int i = 0; i < aList.Count; i++)
            {
                // A destroyed instance is dropped with its saved component and replaced at once.
                if (aList[i] == null)
                {
                    aList.RemoveAt(i);
                    sList.RemoveAt(i);
                    return AddToList();
                }
                if (!aList[i].gameObject.activeSelf)
                {
                    return aList[i];
                }
            }
            M_SpawnerHelper.GetHelperComp();
            return AddToList();
        }

        T AddToList()
        {
            T instance = (T)GameObject.Instantiate(obj);
            instance.gameObject.SetActive(false);
            instance.name = obj.name;
            aList.Add(instance);
            sList.Add(instance.GetComponent<S>());
            return instance;
        }

        /// <summary>
        /// Matches the clone by reference in a linear scan; a clone from outside this pool logs a
        /// message and gives null.
        /// </summary>
        public S GetSavedComp(T obj)
        {
            for (int i = 0; i < aList.Count; i++)
            {
                if (aList[i] == obj)
                    return sList[i];
            }

            Debug.Log("No such saved comp; "+obj.name);

            return null;
        }
    }

    static Dictionary<string, ObjectSpawner> spawnedObjs = new Dictionary<string, ObjectSpawner>();

    public static T SpawnObject(T obj)
    {
        T spawned = ReturnObj(obj);

        spawned.gameObject.SetActive(true);

        return spawned;
    }

    public static T SpawnObject(T obj, Vector3 position, Quaternion rotation)
    {
        T spawned = ReturnObj(obj);

        spawned.transform.position = position;
        spawned.transform.rotation = rotation;

        spawned.gameObject.SetActive(true);

        return spawned;
    }

    public static void DespawnObject(T obj)
    {
        obj.gameObject.SetActive(false);
    }

    public static S GetSavedComp(T obj)
    {
        // Looked up by the clone's name, which AddToList sets to the prefab's name.
        if (spawnedObjs.ContainsKey(obj.name))
        {
            return spawnedObjs[obj.name].GetSavedComp(obj);

        }
        else
        {
            Debug.Log("No such saved object; " + obj.name);
            return null;
        }
    }

    static T ReturnObj(T obj)
    {
        if (spawnedObjs.ContainsKey(obj.name))
        {
            if (typeof(T) == spawnedObjs[obj.name].obj.GetType())
            {
                return spawnedObjs[obj.name].Next();
            }
            else
            {
                Debug.Log("Wrong Type Called For; " + spawnedObjs[obj.name].obj.GetType() + " :converting now to; " + typeof(T));
                return spawnedObjs[obj.name].Next();
            }
        }
        else
        {
            MakeList(obj, 1);
            return SpawnObject(obj);
        }
    }

    public static void MakeList(T obj, int howMany)
    {
        if (howMany <= 0)
            howMany = 1;
        if (!spawnedObjs.ContainsKey(obj.name))
        {
            spawnedObjs.Add(obj.name, new ObjectSpawner(obj, howMany));
        }
    }

    public static void ClearOutDictionary()
    {
        spawnedObjs.Clear();
    }
}
