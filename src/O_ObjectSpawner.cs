/*
 * A per-instance pool of clones of one prefab. GetNext activates and returns the first inactive
 * clone, or instantiates a new one. counter records the clone most recently handed out or added.
 * GetComponent, GetGameObject and GetTransform return parts of that clone, so they refer to
 * whichever clone the last GetNext produced.
 */
using UnityEngine;
using System.Collections.Generic;

public class O_ObjectSpawner<S> where S:Component
{
    int counter = 0;

    Transform prefab;
    List<Transform> list = new List<Transform>();
    List<GameObject> gList = new List<GameObject>();
    /// <summary>
    /// The three lists stay parallel: index i in each refers to the same clone.
    /// </summary>
    List<S> altList = new List<S>();

    public O_ObjectSpawner(Transform obj, int howMany)
    {
        if (obj == null)
            return;

        prefab = obj;

        for (int i = 0; i < howMany; i++)
        {
            AddToList();
        }

        counter = 0;
    }

    public Transform GetNext()
    {
        for (int i = 0; i < list.Count; i++)
        {
            if (!gList[i].activeSelf)
            {
                gList[i].SetActive(true);
                counter = i;
                return list[i];
            }
        }

        return AddToList();
    }

    public S GetComponent()
    {
        return altList[counter];
    }

    public GameObject GetGameObject()
    {
        return gList[counter];
    }

    public Transform GetTransform()
    {
        return list[counter];
    }

    Transform AddToList()
    {
        // Clones keep the prefab's active state; this method does not deactivate them, so an
        // active clone counts as in use.
        list.Add((Transform)GameObject.Instantiate(prefab));
        gList.Add(list[list.Count - 1].gameObject);
        altList.Add(list[list.Count - 1].GetComponent<S>());

        counter = list.Count - 1;

        return list[list.Count - 1];
    }

    public void FillPrefab(Transform prefab)
    {
        this.prefab = prefab;
    }



    public void Despawn(float secs)
    {
    }
    void Despawn(Transform tranT)
    {
        tranT.gameObject.SetActive(false);
    }

    public static class SuperDespawner
    {
        static void Update()
        {
            Debug.Log("update static");
        }
    }
}
