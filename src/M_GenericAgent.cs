using UnityEngine;

/// <summary>
/// Base of the agents that on-screen buttons steer; M_GenericButton finds it at the root.
/// </summary>
public class M_GenericAgent : MonoBehaviour {
	
}
