using UnityEngine;

/// <summary>
/// What a component keeps of itself.
/// </summary>
public class O_GeneralInfo {

	public GameObject obj;

	public O_GeneralInfo (Component comp) {
		obj = comp.gameObject;
	}
}
