/*
 * Drives the main menu. Awake sets up GoogleMobileAd and keeps an interstitial loading; Start
 * resets the stored run values and shows the first of six menu pages. Next and Back step through
 * the pages, and Next shows an interstitial whenever one has loaded. The difficulty buttons store
 * Play_Mode 1, 2 or 3 and load scene 1 after a short loading screen.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MainMenu : MonoBehaviour {
	public Image loading;
	private int int_ads;
	
	public Image[] menuImg;
	public Button[] btns;
	public GameObject Btn;
	public GameObject LevelBtns;
	AudioSource audio;
	int imgNum;

	void Awake()
	{
		GoogleMobileAd.Init();
		GoogleMobileAd.OnInterstitialLoaded += HandleOnInterstitialLoaded;
		GoogleMobileAd.OnInterstitialFailedLoading += HandleOnInterstitialFailedLoaded;
		GoogleMobileAd.OnInterstitialClosed += HandleOnInterstisialsClosed;
		GoogleMobileAd.OnInterstitialOpened += HandleOnInterstisialsOpen;
		GoogleMobileAd.LoadInterstitialAd();
	}

	void HandleOnInterstitialFailedLoaded ()
	{
		// A failed load immediately requests another, so loading retries until one succeeds.
		GoogleMobileAd.LoadInterstitialAd();
	}

	void HandleOnInterstitialLoaded ()
	{
		// Next reads and clears this flag, so each loaded interstitial is shown at most once.
		int_ads = 1;

	}

	void HandleOnInterstisialsOpen ()
	{
	}

	void HandleOnInterstisialsClosed ()
	{
	}

	void OnDestroy()
	{
		// The events are static, so a destroyed menu lets go of its handlers.
		GoogleMobileAd.OnInterstitialLoaded -= HandleOnInterstitialLoaded;
		GoogleMobileAd.OnInterstitialFailedLoading -= HandleOnInterstitialFailedLoaded;
		GoogleMobileAd.OnInterstitialClosed -= HandleOnInterstisialsClosed;
		GoogleMobileAd.OnInterstitialOpened -= HandleOnInterstisialsOpen;
	}

	// Use this for initialization
	void Start () {
		// Every visit to this scene resets the run to WavePoint 0, Round 0, 150 health, 150
		// bullets and 5 grenades; GameOverScript also reads Round, Max_Health and WavePoint.
		PlayerPrefs.SetInt ("WavePoint", 0);
		PlayerPrefs.SetInt ("ZombieCount", 0);
		PlayerPrefs.SetInt ("ZombieCount_return", 0);
		PlayerPrefs.SetInt ("Round", 0);
		PlayerPrefs.SetInt ("Stop", 0);
		PlayerPrefs.SetInt ("Max_Health", 150);
		PlayerPrefs.SetInt ("Gun_Stop", 0);
		PlayerPrefs.SetInt ("Bullet_Count", 150);
		PlayerPrefs.SetInt("Gernade_Count", 5);

		loading.enabled = false;
		Btn.SetActive (false);
		LevelBtns.SetActive (false);
		menuImg[0].enabled = true;
		menuImg[1].enabled = false;
		menuImg[2].enabled = false;
		menuImg[3].enabled = false;
		menuImg[4].enabled = false;
		menuImg[5].enabled = false;
	}
	
	// Update is called once per frame
	void Update () {
		if (imgNum == 7)
			imgNum = 0;
	}

	public void Easy_Play()
	{
		PlayerPrefs.SetInt ("Play_Mode", 1);
		StartCoroutine (WaitBeforePlay ());
	}

	public void Medium_Play()
	{ 
		PlayerPrefs.SetInt ("Play_Mode", 2);
		StartCoroutine (WaitBeforePlay ());
	}

	public void Hard_Play()
	{
		PlayerPrefs.SetInt ("Play_Mode", 3);
		StartCoroutine (WaitBeforePlay ());
	}

	public void Exit()
	{
		Application.Quit ();
	}

	public void Home()
	{
		Application.LoadLevel (0);
	}

	public void Credits()
	{
		Application.LoadLevel (3);
	}

	public void Next()
	{
		if (imgNum == 5) {
		} else {
			// Page 5 is hidden before the step so the check below is true only when the new page
			// is 5; e.g. Next from page 4 shows page 5 and the level buttons.
			menuImg [5].enabled = false;
			imgNum = imgNum + 1;
			Btn.SetActive (true);
			menuImg [imgNum].enabled = true;
			if (menuImg [5].enabled == true) {
				LevelBtns.SetActive (true);
			}
			if (int_ads == 1) {
				int_ads = 0;
				GoogleMobileAd.ShowInterstitialAd();
			}
		}
	}

	public void Back()
	{
		if (imgNum == 0) {
		} else {
			// Leaving page 5 hides the level buttons that Next showed there.
			if (imgNum == 5) {
				LevelBtns.SetActive (false);
			}
			menuImg [imgNum].enabled = false;
			imgNum = imgNum - 1;
			menuImg [imgNum].enabled = true;
			Btn.SetActive (imgNum != 0);
		}
	}

	IEnumerator WaitBeforePlay()
	{
		loading.enabled = true;
		yield return new WaitForSeconds (4.5f);
		Application.LoadLevel(1);
	}
}
