using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Hands each touch to the registered button whose collider it lands on, seen through that
/// button's guiCam. The scene holds one of these.
/// </summary>
public class FPS_Input : MonoBehaviour {

	[System.Serializable]
	public class Button {
		public Action<Touch> OnTouchDown;
		public Action<Touch> OnTouchHold;
		public Action<Touch> OnTouchUp;

		// 1111 is the "no finger" sentinel.
		[HideInInspector]
		public int fingerId = 1111;
		public Camera guiCam;
		public Collider colBtn;
	}

	static List<Button> buttons = new List<Button>();

	public static void AddButton (Button btn) {
		if (!buttons.Contains(btn))
			buttons.Add(btn);
	}

	public static void RemoveButton (Button btn) {
		buttons.Remove(btn);
	}

	void Update () {
		foreach (Touch touch in Input.touches) {
			foreach (Button btn in buttons.ToArray()) {
				if (touch.phase == TouchPhase.Began) {
					RaycastHit hit;
					// A held button keeps its finger; the nearest collider under the touch wins.
					if (btn.fingerId == 1111 && btn.guiCam != null && Physics.Raycast(btn.guiCam.ScreenPointToRay(touch.position), out hit, btn.guiCam.far) && hit.collider == btn.colBtn) {
						btn.fingerId = touch.fingerId;
						btn.OnTouchDown(touch);
					}
				}
				else if (btn.fingerId == touch.fingerId) {
					if (touch.phase == TouchPhase.Moved || touch.phase == TouchPhase.Stationary) {
						btn.OnTouchHold(touch);
					}
					else {
						btn.OnTouchUp(touch);
						btn.fingerId = 1111;
					}
				}
			}
		}
	}
}
