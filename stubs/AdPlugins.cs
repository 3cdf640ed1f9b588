// Stand-ins for the ad and push plug-ins, which can't be had here: no ad network is reached. A
// load succeeds at once, and each ad or banner shown prints one line saying so.
using System;
using UnityEngine;

public static class GoogleMobileAd
{
	public static event Action OnInterstitialLoaded, OnInterstitialFailedLoading, OnInterstitialOpened, OnInterstitialClosed;
	static GoogleMobileAd () { Host.onReset += () => OnInterstitialLoaded = OnInterstitialFailedLoading = OnInterstitialOpened = OnInterstitialClosed = null; }
	public static void Init () { }
	public static void LoadInterstitialAd () { if (OnInterstitialLoaded != null) OnInterstitialLoaded(); }
	public static void ShowInterstitialAd () {
		Host.log("[ad] interstitial shown");
		if (OnInterstitialOpened != null) OnInterstitialOpened();
		if (OnInterstitialClosed != null) OnInterstitialClosed();
	}
	public static GoogleMobileAdBanner CreateAdBanner (TextAnchor anchor, GADBannerSize size) { return new GoogleMobileAdBanner(); }
}

public class GoogleMobileAdBanner
{
	public bool IsLoaded { get { return true; } }
	public bool IsOnScreen { get; private set; }
	public void Show () { IsOnScreen = true; Host.log("[ad] banner shown"); }
	public void Hide () { IsOnScreen = false; Host.log("[ad] banner hidden"); }
}

public static class HeyzapAds
{
	public const int FLAG_NO_OPTIONS = 0;
	public static void start (string publisherId, int options) { }
}

public static class HZVideoAd
{
	static bool available;
	static HZVideoAd () { Host.onReset += () => available = false; }
	public static void fetch (string tag) { available = true; }
	public static bool isAvailable (string tag) { return available; }
	public static void show (string tag) { available = false; Host.log("[ad] video shown"); }
}

public static class HZInterstitialAd
{
	public static void show (string tag) { Host.log("[ad] interstitial shown"); }
}

// Stand-in for the push plug-in: only the names that OneSignalPlatform uses.
public class OneSignal
{
	public enum LOG_LEVEL { NONE, FATAL, ERROR, WARN, INFO, DEBUG, VERBOSE }
	public delegate void NotificationReceived (string message);
}

// Stand-in for the native preview plug-in's behaviour base.
public class WPNFeaturePreview : MonoBehaviour { }
