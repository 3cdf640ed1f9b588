using UnityEngine;

/// <summary>
/// Has no behaviour; its callbacks are empty.
/// </summary>
public class M_SpawnPool : MonoBehaviour {


	// Use this for initialization
	void Start ()
    {
     
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}
}
