using UnityEngine;

/// <summary>
/// Marks a pooled bullet; the two-type pool keeps one per instance.
/// </summary>
public class M_GenericBullet : MonoBehaviour {
	
}
