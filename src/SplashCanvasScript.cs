/*
 * Drives an in-game canvas. It starts an ad banner and a video ad, and it shows a bullet image
 * once the saved bullet count is zero. It runs a wave cycle stored in PlayerPrefs: when Round
 * reaches WavePoint plus one, after_mins shows that wave's button, hides all buttons later and
 * advances WavePoint. At WavePoint 4 with Round 5, it loads scene 2 instead. It also fades three
 * images and spawns grenades while the saved count lasts.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class SplashCanvasScript : MonoBehaviour {
	public Image gm1;
	public Image gm2;
	public Image gm3;
	public Image BulletCount;
	public GameObject GrenadePrefab;
	public GameObject GrenadeInstant;
	public GameObject btn_wave_1;
	public GameObject btn_wave_2;
	public GameObject btn_wave_3;
	public GameObject btn_wave_4;
	public GameObject btn_wave_5;
	// Grenade Btns
	public GameObject GrenadeBtn;
	public GameObject NoGrenadeBtn;
	/// <summary>
	/// 1 while a wave coroutine is pending. after_mins resets it to 0 at its end so the next round
	/// can trigger again.
	/// </summary>
	int int_chk;
	
	void Awake()
	{
	}
	public static GoogleMobileAdBanner banner;

	/// <summary>
	/// Set to 1 once the banner has been shown, so Show runs only once per instance.
	/// </summary>
	private int int_chks;
	
	public void Start()
	{	
		banner = GoogleMobileAd.CreateAdBanner(TextAnchor.UpperCenter, GADBannerSize.BANNER);
		HeyzapAds.start("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS);
		HZVideoAd.fetch ("default");
		int_chk = 0;
		BulletCount.enabled = false;
		NoGrenadeBtn.SetActive (false);
		btn_wave_1.SetActive (false);
		btn_wave_2.SetActive (false);
		btn_wave_3.SetActive (false);
		btn_wave_4.SetActive (false);
		btn_wave_5.SetActive (false);
		btn_wave_1.GetComponent<Image>().CrossFadeAlpha(100, 1, true);	
		btn_wave_2.GetComponent<Image>().CrossFadeAlpha(100, 1, true);	
		btn_wave_3.GetComponent<Image>().CrossFadeAlpha(100, 1, true);	
		btn_wave_4.GetComponent<Image>().CrossFadeAlpha(100, 1, true);	
		btn_wave_5.GetComponent<Image>().CrossFadeAlpha(100, 1, true);
	}

	public void Enabler()
	{
		// Alpha snaps to 1 before the images are enabled, so each call restarts the fade from
		// fully visible.
		gm1.CrossFadeAlpha(1, 0, true);		
		gm2.CrossFadeAlpha(1, 0, true);		
		gm3.CrossFadeAlpha(1, 0, true);
		gm1.enabled=true;
		gm2.enabled=true;
		gm3.enabled=true;
		StartCoroutine("AlphaHandler");
	}
	public void Update()
	{
		if (int_chks == 0)
		{
			if (banner != null && banner.IsLoaded)
			{
				int_chks = 1;
				banner.Show();
			}
		}

		if (PlayerPrefs.GetInt ("Bullet_Count") == 0) {
			BulletCount.enabled = true;
		}
		// For WavePoint 0 to 3, the trigger needs Round equal to WavePoint plus one; for example,
		// WavePoint 2 fires at Round 3. WavePoint 5 or higher triggers nothing.
		if (PlayerPrefs.GetInt ("WavePoint") == 0) {
			if (PlayerPrefs.GetInt("Round")==1 && int_chk==0) {
				int_chk=1;
				StartCoroutine("after_mins");
			}
		} 
		else if (PlayerPrefs.GetInt ("WavePoint") == 1) {
			if (PlayerPrefs.GetInt("Round")==2 && int_chk==0) {
				int_chk=1;
				StartCoroutine("after_mins");
			}
		}
		else if (PlayerPrefs.GetInt ("WavePoint") == 2) {
			if (PlayerPrefs.GetInt("Round")==3 && int_chk==0) {
				int_chk=1;
				StartCoroutine("after_mins");
			}
		}
		else if (PlayerPrefs.GetInt ("WavePoint") == 3) {
			if (PlayerPrefs.GetInt("Round")==4 && int_chk==0) {
				int_chk=1;
				StartCoroutine("after_mins");
			}
		}
		else if (PlayerPrefs.GetInt ("WavePoint") == 4) {
			if (PlayerPrefs.GetInt("Round")==5 && int_chk==0) {
				int_chk=1;
				// WavePoint becomes 5 at once, so this branch cannot fire again before the level
				// loads.
				PlayerPrefs.SetInt ("WavePoint", 5);
				StartCoroutine("after_load_lever");
			}
		}
	}
	
	private IEnumerator after_mins()
	{
		// The starting wave is kept so the end of the coroutine can compare against it.
		int wave = PlayerPrefs.GetInt ("WavePoint");
		yield return new WaitForSeconds (3.5f);
		if (PlayerPrefs.GetInt ("WavePoint") == 0) {
			btn_wave_1.SetActive(true);
			// The shown button fades out over 4 seconds, ignoring time scale.
			btn_wave_1.GetComponent<Image>().CrossFadeAlpha(0, 4, true);
			btn_wave_2.SetActive(false);
			btn_wave_3.SetActive(false);
			btn_wave_4.SetActive(false);
			btn_wave_5.SetActive(false);
			
		} else if (PlayerPrefs.GetInt ("WavePoint") == 1) {
			btn_wave_1.SetActive(false);
			btn_wave_2.SetActive(true);
			btn_wave_2.GetComponent<Image>().CrossFadeAlpha(0, 4, true);
			btn_wave_3.SetActive(false);
			btn_wave_4.SetActive(false);
			btn_wave_5.SetActive(false);
		} else if (PlayerPrefs.GetInt ("WavePoint") == 2) {
			btn_wave_1.SetActive(false);
			btn_wave_2.SetActive(false);
			btn_wave_3.SetActive(true);
			btn_wave_3.GetComponent<Image>().CrossFadeAlpha(0, 4, true);
			btn_wave_4.SetActive(false);
			btn_wave_5.SetActive(false);
		} else if (PlayerPrefs.GetInt ("WavePoint") == 3) {
			btn_wave_1.SetActive(false);
			btn_wave_2.SetActive(false);
			btn_wave_3.SetActive(false);
			btn_wave_4.SetActive(true);
			btn_wave_4.GetComponent<Image>().CrossFadeAlpha(0, 4, true);
			btn_wave_5.SetActive(false);
		} else if (PlayerPrefs.GetInt ("WavePoint") == 4) {
			btn_wave_1.SetActive(false);
			btn_wave_2.SetActive(false);
			btn_wave_3.SetActive(false);
			btn_wave_4.SetActive(false);
			btn_wave_5.SetActive(true);
			btn_wave_5.GetComponent<Image>().CrossFadeAlpha(0, 4, true);
		}

		// The button stays active through this second wait, so 8.5 seconds pass from trigger to
		// advance.
		yield return new WaitForSeconds (5f);


		call_off ();
		if (PlayerPrefs.GetInt ("WavePoint") != wave) {
			// A get_wave_N tap during the waits has set the wave already.
		} else if (PlayerPrefs.GetInt ("WavePoint") == 0) {
			PlayerPrefs.SetInt ("WavePoint", 1);	
		} else if (PlayerPrefs.GetInt ("WavePoint") == 1) {
			PlayerPrefs.SetInt ("WavePoint", 2);	
		} else if (PlayerPrefs.GetInt ("WavePoint") == 2) {
			PlayerPrefs.SetInt ("WavePoint", 3);
		} else if (PlayerPrefs.GetInt ("WavePoint") == 3) {
			PlayerPrefs.SetInt ("WavePoint", 4);	
		} else if (PlayerPrefs.GetInt ("WavePoint") == 4) {
			PlayerPrefs.SetInt ("WavePoint", 5);	
		}
		// Round goes back to 0, so the trigger for the new WavePoint needs Round to climb again.
		PlayerPrefs.SetInt ("Stop", 0);
		PlayerPrefs.SetInt ("Round", 0);
		int_chk = 0;
	}
	private IEnumerator after_load_lever()
	{
		yield return new WaitForSeconds (5f);
		// banner is static and created in Start; it is hidden before the scene change.
		banner.Hide ();
		Application.LoadLevel(2);
	}
	
	/// <summary>
	/// Button handlers jump straight to a wave, reset Stop and Round, and hide every wave button. A
	/// pending after_mins then sees the changed WavePoint and skips its own advance.
	/// </summary>
	public void get_wave_1()
	{
		PlayerPrefs.SetInt ("Stop", 0);
		PlayerPrefs.SetInt ("Round", 0);
		PlayerPrefs.SetInt ("WavePoint", 1);
		call_off ();
	}
	public void get_wave_2()
	{
		PlayerPrefs.SetInt ("Stop", 0);
		PlayerPrefs.SetInt ("Round", 0);
		PlayerPrefs.SetInt ("WavePoint", 2);
		call_off ();
	}
	public void get_wave_3()
	{
		PlayerPrefs.SetInt ("Stop", 0);
		PlayerPrefs.SetInt ("Round", 0);
		PlayerPrefs.SetInt ("WavePoint", 3);
		call_off ();
	}
	public void get_wave_4()
	{
		PlayerPrefs.SetInt ("Stop", 0);
		PlayerPrefs.SetInt ("Round", 0);
		PlayerPrefs.SetInt ("WavePoint", 4);
		call_off ();
	}
	void call_off()
	{
		btn_wave_1.SetActive (false);
		btn_wave_2.SetActive (false);
		btn_wave_3.SetActive (false);
		btn_wave_4.SetActive (false);
		btn_wave_5.SetActive (false);
	}
	/// <summary>
	/// Holds full alpha for one second, then fades the three images out over 0.7 seconds.
	/// </summary>
	IEnumerator AlphaHandler()
	{
		yield return new WaitForSeconds (1);
		gm1.CrossFadeAlpha(0, 0.7f, true);		
		gm2.CrossFadeAlpha(0, 0.7f, true);		
		gm3.CrossFadeAlpha(0, 0.7f, true);
	}

	public void GrenadeClick()
	{
		// With no grenades left, the button swaps to the empty one and nothing spawns. Otherwise
		// one grenade is spent and the prefab is created at GrenadeInstant's position and
		// rotation.
		if (PlayerPrefs.GetInt ("Gernade_Count") == 0) {
			GrenadeBtn.SetActive (false);
			NoGrenadeBtn.SetActive(true);
		} else {
			GrenadeBtn.SetActive (true);
			NoGrenadeBtn.SetActive(false);
			PlayerPrefs.SetInt ("Gernade_Count", PlayerPrefs.GetInt ("Gernade_Count") - 1);
			Instantiate (GrenadePrefab,GrenadeInstant.transform.position, GrenadeInstant.transform.rotation);
		}
	}
}
