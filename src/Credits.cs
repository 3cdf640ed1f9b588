/*
 * Plays credits: four UI images are hidden at start, then a coroutine shows each in turn and fades
 * it out, and then loads the first scene.
 */
using UnityEngine;
using UnityEngine.UI;

using System.Collections;

public class Credits : MonoBehaviour {
	public Image[] creds;

	void Start () {
		// creds must hold at least four images, or these indexes throw.
		creds [0].enabled = false; 	
		creds [1].enabled = false; 	
		creds [2].enabled = false; 	
		creds [3].enabled = false; 	
		StartCoroutine (Waiter ());
	}

	IEnumerator Waiter()
	{
		yield return new WaitForSeconds (2f);

		creds [0].enabled = true;
		// Each fade lasts 5 s, ignoring time scale, so it overlaps the next image shown 4.5 s
		// later.
		creds [0].CrossFadeAlpha(0f, 5f, true); 

		yield return new WaitForSeconds (4.5f);
		creds [1].enabled = true;
		creds [1].CrossFadeAlpha(0f, 5f, true); 

		yield return new WaitForSeconds (4.5f);
		creds [2].enabled = true;
		creds [2].CrossFadeAlpha(0f, 5f, true); 

		yield return new WaitForSeconds (4.5f);
		creds [3].enabled = true;
		creds [3].CrossFadeAlpha(0f, 5f, true); 

		yield return new WaitForSeconds (6f);
		Application.LoadLevel (0);
	}
}
