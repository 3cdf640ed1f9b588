using UnityEngine;

public class Adz : MonoBehaviour {

	// Use this for initialization

	int int_adz;
	/// <summary>
	/// The int_adz flag makes Update request both ads on the first frame only, not on every frame.
	/// </summary>
	void Start () 
	{
		int_adz = 0;
		HeyzapAds.start ("YOUR_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS);
		
		HZVideoAd.fetch ("default");
	}

	// Update is called once per frame
	void Update () 
	{
		if(int_adz == 0)
		{
			int_adz = 1;
		HZInterstitialAd.show ("default"); // show video interstitial ad to user!
			HZVideoAd.show("default");
		}
	
	}
}
