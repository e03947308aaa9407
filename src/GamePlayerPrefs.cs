using UnityEngine;

/// <summary>
/// Saved progress and settings, one PlayerPrefs key per value.
/// </summary>
public class GamePlayerPrefs {

	public static int GetMaxLevel () {
		return PlayerPrefs.GetInt ("MaxLevel", 1);
	}

	public static void SetMaxLevel (int level) {
		PlayerPrefs.SetInt ("MaxLevel", level);
	}

	public static int GetCurrentLevel () {
		return PlayerPrefs.GetInt ("CurrentLevel", 1);
	}

	public static void SetCurrentLevel (int level) {
		PlayerPrefs.SetInt ("CurrentLevel", level);
	}

	public static int GetToTalCoin () {
		return PlayerPrefs.GetInt ("ToTalCoin");
	}

	public static void SetToTalCoin (int coin) {
		PlayerPrefs.SetInt ("ToTalCoin", coin);
	}

	/// <summary>
	/// "Home" or "Main": where SelectLevel was opened from; the game starts at Home.
	/// </summary>
	public static string GetToSelectScene () {
		return PlayerPrefs.GetString ("ToSelectScene", "Home");
	}

	public static void SetToSelectScene (string scene) {
		PlayerPrefs.SetString ("ToSelectScene", scene);
	}

	public static string GetGunBuyed (int gunSerial) {
		return PlayerPrefs.GetString ("GunBuyed" + gunSerial);
	}

	public static void SetGunBuyed (int gunSerial) {
		PlayerPrefs.SetString ("GunBuyed" + gunSerial, "buyed");
	}

	public static int GetChooseGunUsed (int gunSerial) {
		return PlayerPrefs.GetInt ("ChooseGunUsed" + gunSerial);
	}

	public static void SetChooseGunUsed (int gunSerial, int value) {
		PlayerPrefs.SetInt ("ChooseGunUsed" + gunSerial, value);
	}

	public static int GetBoxGun2Used () {
		return PlayerPrefs.GetInt ("BoxGun2Used");
	}

	public static void SetBoxGun2Used (int value) {
		PlayerPrefs.SetInt ("BoxGun2Used", value);
	}

	public static int GetBoxGun3Used () {
		return PlayerPrefs.GetInt ("BoxGun3Used");
	}

	public static void SetBoxGun3Used (int value) {
		PlayerPrefs.SetInt ("BoxGun3Used", value);
	}

	/// <summary>
	/// The gun serial saved in a loadout slot (2 or 3); 0 is an empty slot.
	/// </summary>
	public static int GetGunConectBoxUse (int box) {
		return PlayerPrefs.GetInt ("GunConectBoxUse" + box);
	}

	public static void SetGunConectBoxUse (int box, int gunSerial) {
		PlayerPrefs.SetInt ("GunConectBoxUse" + box, gunSerial);
	}

	public static int GetInapp () {
		return PlayerPrefs.GetInt ("Inapp");
	}
}
