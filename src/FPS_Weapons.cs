using UnityEngine;

/// <summary>
/// The player's guns, for the touch buttons. It sits on the player, and a gun's index is its place
/// among the player's guns; only the current one is shown.
/// </summary>
public class FPS_Weapons : MonoBehaviour {

	static M_GenericGun[] weapons = new M_GenericGun[0];
	static int currentWeapon = 0;

	void Awake () {
		weapons = GetComponentsInChildren<M_GenericGun>();
		for (int i = 0; i < weapons.Length; i++) {
			weapons[i].index = i;
		}
		currentWeapon = 0;
	}

	public static M_GenericGun GetCurrentWeapon () {
		return weapons[currentWeapon];
	}

	// Steps to the next gun and wraps to 0 past the end.
	public static void SwitchWeapon () {
		ForceSwitchWeapon((currentWeapon + 1) % weapons.Length);
	}

	public static void SwitchWeapon (int index) {
		if (index != currentWeapon)
			ForceSwitchWeapon(index);
	}

	// Enables the gun even when it is already the current one.
	public static void ForceSwitchWeapon (int index) {
		currentWeapon = index;
		weapons[currentWeapon].EnableWeapon();
	}
}
