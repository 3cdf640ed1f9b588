/*
 * Runs the game-over screen. Start hides every text, every number and the home button; Update
 * shows a video ad once it is available and starts a new FillAmountInc coroutine every frame. Each
 * coroutine may reveal a win or loss message from the stored Round and Max_Health values. After
 * timed waits it adds one fill step to the WinText images, then swaps them for the WinNum image
 * chosen by WavePoint and shows the home button.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GameOverScript : MonoBehaviour {
	//	--  Game over screen stuff  --	//
	public Image[] WinNum;
	public Image[] WinText;
	public Image[] GameOverText;
	public GameObject HomeBtn;
	private int int_chk;
	private int int_chks;
	private int int_start;
	
	// Use this for initialization
	void Start () {
		int_chk = 0;
		int_chks = 0;
		int_start = 0;

		GameOverText[0].enabled = false;
		GameOverText[1].enabled = false;
		WinNum[0].enabled = false;
		WinNum[1].enabled = false;
		WinNum[2].enabled = false;
		WinNum[3].enabled = false;
		WinNum[4].enabled = false;
		WinText[0].fillAmount = 0;
		WinText[1].fillAmount = 0;
		WinText[2].fillAmount = 0;
		WinText[3].fillAmount = 0;
		WinText[4].fillAmount = 0;
		HomeBtn.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
		if (int_start == 0) {
			if(HZVideoAd.isAvailable("default")){
				int_start = 1;
				HZVideoAd.show("default");
			}
		}
		// Because one coroutine starts per frame, their steps overlap: after a 7 second lag each
		// frame brings one more 0.005 fill step, so about 200 frames fill one image.
		StartCoroutine(FillAmountInc());
	}
	
	public void Home(){
		Application.LoadLevel(0);
	}
	
	IEnumerator FillAmountInc(){
		if (PlayerPrefs.GetInt ("Round") == 5) {
			if (int_chk == 0) {
				int_chk = 1;
				GameOverText[0].enabled = true;
			}
		} else if (PlayerPrefs.GetInt ("Max_Health") <= 0 && int_chks == 0) {
			int_chks = 1;
			GameOverText[1].enabled = true;
		} 
		yield return new WaitForSeconds (5);
		GameOverText[0].enabled = false;
		GameOverText[1].enabled = false;
		yield return new WaitForSeconds (1);
		GameOverText[0].enabled = false;
		GameOverText[1].enabled = false;
		yield return new WaitForSeconds (1);
		WinText[0].fillAmount += 0.005f;
		if (WinText [0].fillAmount == 1) {
			WinText[1].fillAmount += 0.005f;
		}
		if (WinText [1].fillAmount == 1) {
			WinText[2].fillAmount += 0.005f;
		}
		if (WinText [2].fillAmount == 1) {
			WinText[3].fillAmount += 0.005f;
		}
		if (WinText [3].fillAmount == 1) {
			WinText[4].fillAmount += 0.005f;
		}
		yield return new WaitForSeconds (25);
		WinText[0].enabled = false;
		WinText[1].enabled = false;
		WinText[2].enabled = false;
		WinText[3].enabled = false;
		WinText[4].enabled = false;
		// WavePoint indexes WinNum, so it must lie within 0..4 for the five images set up in
		// Start.
		WinNum[PlayerPrefs.GetInt("WavePoint")].enabled = true;
		HomeBtn.SetActive(true);
	}
}
