using UnityEngine;

public class Main : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Build-settings scene indices; reordering scenes changes where these buttons lead.
	/// </summary>
	public void Relaod()
	{
		Application.LoadLevel(Application.loadedLevel);
	}
	
	public void Admob()
	{
		Application.LoadLevel(1);
	}

	public void ShareAndroid()
	{
		Application.LoadLevel(2);
	}

	public void HyzApp()
	{
		Application.LoadLevel(3);
	}
}
