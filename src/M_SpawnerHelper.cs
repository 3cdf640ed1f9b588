/*
 * Supplies one hidden object that carries this component and persists across loads, looked up or
 * created by the spawners. On each level load it empties the shared pools of both spawner classes.
 */
using UnityEngine;

public class M_SpawnerHelper : MonoBehaviour {

    static M_SpawnerHelper helperComp;

    public static M_SpawnerHelper GetHelperComp()
    {
        if (helperComp == null)
        {
            GameObject helperObj = GameObject.Find("M_SpawnerHelper");
            if (helperObj == null)
            {
                // An invisible cube that is kept across scene loads, so this component stays alive
                // to receive OnLevelWasLoaded.
                helperObj = GameObject.CreatePrimitive(PrimitiveType.Cube);
                helperObj.renderer.enabled = false;
                helperObj.name = "M_SpawnerHelper";
                helperComp = helperObj.AddComponent<M_SpawnerHelper>();
                DontDestroyOnLoad(helperObj);
            }
        }

        return helperComp;

    }


    void OnLevelWasLoaded(int num)
    {

        S_ObjectSpawner<Transform,M_GenericBullet>.ClearOutDictionary();
        S_ObjectSpawner<Transform>.ClearOutDictionary();

    }
}
