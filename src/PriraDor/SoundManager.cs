/*
 * Holds the AudioSources the game plays and exposes static methods that reach them through a
 * lazily loaded single instance. Background tracks play only when neither the SoundValue nor the
 * MusicValue pref equals 1. Each track is paired with a bool flag, so repeated Play calls don't
 * restart a track already started, and the matching Stop methods clear that flag. Effect methods
 * check only SoundValue, and all but SoundBullet6 call Play every time. With the gating pref at 1,
 * a Play method stops its source instead, so the call also silences a clip already running.
 */
using UnityEngine;

namespace PriraDor
{
	public class SoundManager : MonoBehaviour {
		//bg sound
		public AudioSource soundHomeBG;
		public AudioSource soundMainBG;
		public AudioSource soundShopBG;
		public AudioSource soundSelectBG;
		/// <summary>
		/// Each is* flag is true after its Play method started the track and false after a Stop. It
		/// follows these calls only, not the AudioSource's own playing state.
		/// </summary>
		public bool isSoundHomeBG;
		public bool isSoundMainBG;
		public bool isSoundShopBG;
		public bool isSoundSelectBG;
		public bool ischicken_keuBG;
		/// <summary>
		/// Guards bullet6 the way the background flags guard their tracks; StopBullet6 or a
		/// SoundBullet6 call with sound off clears it.
		/// </summary>
		public bool soundIce;
		
		public AudioSource soundClickButton;
		
		public AudioSource soundGameWin;
		public AudioSource soundGameFail;
		public AudioSource soundShowPopup;
		public AudioSource soundCoin;

		public AudioSource soundBuyGun;

		public AudioSource playerDie;
		public AudioSource playerLose;
		public AudioSource playerWin;
		public AudioSource towerFire;
		public AudioSource zeroBullet;
		public AudioSource soundBonusCoin;
		public AudioSource soundTotalCoin;
		public AudioSource changeGun;

		public AudioSource bullet1;
		public AudioSource bullet2;
		public AudioSource bullet3;
		public AudioSource bullet4;
		public AudioSource bullet5;
		public AudioSource bullet6;

		public AudioSource chicken_die;
		public AudioSource chicken_attack;

		public AudioSource chicken_keuBG;

		public AudioSource chicken1keu;
		public AudioSource chicken2keu;
		
		public AudioSource chicken3keu;
		public AudioSource chicken4keu;
		
		public AudioSource chicken5keu;
		public AudioSource chicken6keu;
		
		public AudioSource chicken7keu;
		public AudioSource chicken8keu;
		
		public AudioSource chicken9keu;
		public AudioSource chicken22keu;

		public AudioSource meokeu1;
		public AudioSource meokeu2;
		public AudioSource meokeu3;

		/// <summary>
		/// Set on first use of Instance and kept in this static field from then on.
		/// </summary>
		private static SoundManager mInstance = null;
		//load sound
		public static SoundManager Instance {	
			get {	
				// When no instance is held yet, the field is passed by reference to
				// UIUtils.LoadPrefab with the name SoundManager to fill it. Every static method
				// reaches its sources through this getter.
				if (mInstance == null) {
					UIUtils.LoadPrefab <SoundManager>  (ref mInstance, "SoundManager", true, true);
				}
				return mInstance;
			}
		}

		public static void PlayHomeBG()
		{
			// PlayerPrefs.GetInt returns 0 for a missing key, so with neither pref saved the track
			// plays; a stored 1 in either one turns it off.
			if (PlayerPrefs.GetInt ("SoundValue") != 1 && PlayerPrefs.GetInt ("MusicValue") != 1) {
				// Play is skipped while the flag is set, since AudioSource.Play restarts a clip
				// from its beginning.
				if (!Instance.isSoundHomeBG) {
					Instance.soundHomeBG.Play ();
					Instance.isSoundHomeBG = true;
				}
			} else {
				// Stopping here also clears the flag, so once music is turned back on, the next
				// call starts the track again.
				Instance.soundHomeBG.Stop ();
				Instance.isSoundHomeBG = false;
			}
		}

		public static void PlaySelectBG()
		{
			if (PlayerPrefs.GetInt ("SoundValue") != 1 && PlayerPrefs.GetInt ("MusicValue") != 1) {
				if (!Instance.isSoundSelectBG) {
					Instance.soundSelectBG.Play ();
					Instance.isSoundSelectBG = true;
				}
			} else {
				Instance.soundSelectBG.Stop ();
				Instance.isSoundSelectBG = false;
			}
		}

		public static void PlayShopBG()
		{
			if (PlayerPrefs.GetInt ("SoundValue") != 1 && PlayerPrefs.GetInt ("MusicValue") != 1) {
				if (!Instance.isSoundShopBG) {
					Instance.soundShopBG.Play ();
					Instance.isSoundShopBG = true;
				}
			} else {
				Instance.soundShopBG.Stop ();
				Instance.isSoundShopBG = false;
			}
		}

		/// <summary>
		/// Same gate and flag pattern as the other background tracks, using chicken_keuBG with
		/// ischicken_keuBG.
		/// </summary>
		public static void PlayChimkeu_Main()
		{
			if (PlayerPrefs.GetInt ("SoundValue") != 1 && PlayerPrefs.GetInt ("MusicValue") != 1) {
				if (!Instance.ischicken_keuBG) {
					Instance.chicken_keuBG.Play ();
					Instance.ischicken_keuBG = true;
				}
			} else {
				Instance.chicken_keuBG.Stop ();
				Instance.ischicken_keuBG = false;
			}
		}



		public static void PlayMainBG()
		{
			if (PlayerPrefs.GetInt ("SoundValue") != 1 && PlayerPrefs.GetInt ("MusicValue") != 1) {
				if (!Instance.isSoundMainBG) {
					Instance.soundMainBG.Play ();
					Instance.isSoundMainBG = true;
				}
			} else {
				Instance.soundMainBG.Stop ();
				Instance.isSoundMainBG = false;
			}
		}

		/// <summary>
		/// Stop methods don't read the prefs; they always stop the source and clear its flag, so a
		/// scene can silence a track whatever the settings.
		/// </summary>
		public static void StopHomeBG()
		{
			Instance.soundHomeBG.Stop ();
			Instance.isSoundHomeBG = false;
		}

		public static void StopChimkeu_Main()
		{
			Instance.chicken_keuBG.Stop ();
			Instance.ischicken_keuBG = false;
		}

		public static void StopSelectBG()
		{
			Instance.soundSelectBG.Stop ();
			Instance.isSoundSelectBG = false;
		}

		public static void StopMainBG()
		{
			Instance.soundMainBG.Stop ();
			Instance.isSoundMainBG = false;
		}

		public static void StopShopBG()
		{
			Instance.soundShopBG.Stop ();
			Instance.isSoundShopBG = false;
		}

		//Sound Play Effect

		public static void PlayClickButton ()
		{
			// Effects read only SoundValue, so MusicValue at 1 on its own leaves them audible.
			if (PlayerPrefs.GetInt ("SoundValue") != 1) {
				// There is no flag here, so rapid repeated clicks restart the clip each time
				// instead of layering it.
				Instance.soundClickButton.Play ();
			} else {
				Instance.soundClickButton.Stop ();
			}
		}

		public static void PlayClickBuyGun ()
		{
			// Called by PanelOneGun when a gun is bought.
			if (PlayerPrefs.GetInt ("SoundValue") != 1) {
				Instance.soundBuyGun.Play ();
			} else {
				Instance.soundBuyGun.Stop ();
			}
		}

		public static void PlayGameWin ()
		{
			if (PlayerPrefs.GetInt ("SoundValue") != 1) {
				Instance.soundGameWin.Play ();
			} else {
				Instance.soundGameWin.Stop ();
			}
		}

		/// <summary>
		/// SoundPlayerLose and SoundPlayerWin use playerLose and playerWin, which are separate
		/// sources from soundGameFail and soundGameWin.
		/// </summary>
		public static void SoundPlayerLose ()
		{
			if (PlayerPrefs.GetInt ("SoundValue") != 1) {
				Instance.playerLose.Play ();
			} else {
				Instance.playerLose.Stop ();
			}
		}

		public static void SoundPlayerWin ()
		{
			if (PlayerPrefs.GetInt ("SoundValue") != 1) {
				Instance.playerWin.Play ();
			} else {
				Instance.playerWin.Stop ();
			}
		}

		public static void PlayGameFail ()
		{
			if (PlayerPrefs.GetInt ("SoundValue") != 1) {
				Instance.soundGameFail.Play ();
			} else {
				Instance.soundGameFail.Stop ();
			}
		}

		public static void PlayShowPopup ()
		{
			if (PlayerPrefs.GetInt ("SoundValue") != 1) {
					Instance.soundShowPopup.Play ();
			} else {
				Instance.soundShowPopup.Stop ();
			}
		}

		public static void SoundCoinUp ()
		{
			if (PlayerPrefs.GetInt ("SoundValue") != 1) {
				Instance.soundCoin.Play ();
			} else {
				Instance.soundCoin.Stop ();
			}
		}

		public static void PlayChangeGun ()
		{
			if (PlayerPrefs.GetInt ("SoundValue") != 1) {
				Instance.changeGun.Play ();
			} else {
				Instance.changeGun.Stop ();
			}
		}

		public static void SoundPlayerDie ()
		{
			if (PlayerPrefs.GetInt ("SoundValue") != 1) {
				Instance.playerDie.Play ();
			} else {
				Instance.playerDie.Stop ();
			}
		}

		public static void SoundTowerFire ()
		{
			if (PlayerPrefs.GetInt ("SoundValue") != 1) {
				Instance.towerFire.Play ();
			} else {
				Instance.towerFire.Stop ();
			}
		}

		/// <summary>
		/// The enemy methods play chicken_die here and chicken_attack in SoundEnemyAttack.
		/// </summary>
		public static void SoundEnemyDie ()
		{
			if (PlayerPrefs.GetInt ("SoundValue") != 1) {
				Instance.chicken_die.Play ();
			} else {
				Instance.chicken_die.Stop ();
			}
		}

		public static void SoundEnemyAttack ()
		{
			if (PlayerPrefs.GetInt ("SoundValue") != 1) {
				Instance.chicken_attack.Play ();
			} else {
				Instance.chicken_attack.Stop ();
			}
		}

		public static void SoundZeroBullet ()
		{
			if (PlayerPrefs.GetInt ("SoundValue") != 1) {
				Instance.zeroBullet.Play ();
			} else {
				Instance.zeroBullet.Stop ();
			}
		}

		public static void SoundBonusCoin ()
		{
			if (PlayerPrefs.GetInt ("SoundValue") != 1) {
				Instance.soundBonusCoin.Play ();
			} else {
				Instance.soundBonusCoin.Stop ();
			}
		}

		public static void SoundTotalCoin ()
		{
			if (PlayerPrefs.GetInt ("SoundValue") != 1) {
				Instance.soundTotalCoin.Play ();
			} else {
				Instance.soundTotalCoin.Stop ();
			}
		}
		

		/// <summary>
		/// The six bullet methods share the same SoundValue gate; only SoundBullet6 adds a flag.
		/// </summary>
		public static void SoundBullet1 ()
		{
			if (PlayerPrefs.GetInt ("SoundValue") != 1) {
				Instance.bullet1.Play ();
			} else {
				Instance.bullet1.Stop ();
			}
		}

		public static void SoundBullet2 ()
		{
			if (PlayerPrefs.GetInt ("SoundValue") != 1) {
				Instance.bullet2.Play ();
			} else {
				Instance.bullet2.Stop ();
			}
		}
		public static void SoundBullet3 ()
		{
			if (PlayerPrefs.GetInt ("SoundValue") != 1) {
				Instance.bullet3.Play ();
			} else {
				Instance.bullet3.Stop ();
			}
		}
		public static void SoundBullet4 ()
		{
			if (PlayerPrefs.GetInt ("SoundValue") != 1) {
				Instance.bullet4.Play ();
			} else {
				Instance.bullet4.Stop ();
			}
		}
		public static void SoundBullet5 ()
		{
			if (PlayerPrefs.GetInt ("SoundValue") != 1) {
				Instance.bullet5.Play ();
			} else {
				Instance.bullet5.Stop ();
			}
		}
		public static void SoundBullet6 ()
		{
			if (PlayerPrefs.GetInt ("SoundValue") != 1) {
				// While soundIce is set, repeat calls leave bullet6 running instead of restarting
				// it, until StopBullet6 or a sound-off call clears the flag.
				if(!Instance.soundIce){
				Instance.bullet6.Play ();
				Instance.soundIce = true;
				}
			} else {
				Instance.bullet6.Stop ();
				Instance.soundIce = false;
			}
		}
		/// <summary>
		/// Stops without reading the prefs and clears soundIce, so the next SoundBullet6 call with
		/// sound on plays again.
		/// </summary>
		public static void StopBullet6 ()
		{
			Instance.bullet6.Stop ();
			Instance.soundIce = false;
		}
		/// <summary>
		/// Each ChickenNKeu method plays its own source under the same SoundValue rule, with the
		/// numbers matching the field names.
		/// </summary>
		public static void Chicken1Keu ()
		{
			if (PlayerPrefs.GetInt ("SoundValue") != 1) {
				Instance.chicken1keu.Play ();
			} else {
				Instance.chicken1keu.Stop ();
			}
		}
		public static void Chicken2Keu ()
		{
			if (PlayerPrefs.GetInt ("SoundValue") != 1) {
				Instance.chicken2keu.Play ();
			} else {
				Instance.chicken2keu.Stop ();
			}
		}
		public static void Chicken3Keu ()
		{
			if (PlayerPrefs.GetInt ("SoundValue") != 1) {
				Instance.chicken3keu.Play ();
			} else {
				Instance.chicken3keu.Stop ();
			}
		}
		public static void Chicken4Keu ()
		{
			if (PlayerPrefs.GetInt ("SoundValue") != 1) {
				Instance.chicken4keu.Play ();
			} else {
				Instance.chicken4keu.Stop ();
			}
		}
		public static void Chicken5Keu ()
		{
			if (PlayerPrefs.GetInt ("SoundValue") != 1) {
				Instance.chicken5keu.Play ();
			} else {
				Instance.chicken5keu.Stop ();
			}
		}
		public static void Chicken6Keu ()
		{
			if (PlayerPrefs.GetInt ("SoundValue") != 1) {
				Instance.chicken6keu.Play ();
			} else {
				Instance.chicken6keu.Stop ();
			}
		}
		public static void Chicken7Keu ()
		{
			if (PlayerPrefs.GetInt ("SoundValue") != 1) {
				Instance.chicken7keu.Play ();
			} else {
				Instance.chicken7keu.Stop ();
			}
		}
		public static void Chicken8Keu ()
		{
			if (PlayerPrefs.GetInt ("SoundValue") != 1) {
				Instance.chicken8keu.Play ();
			} else {
				Instance.chicken8keu.Stop ();
			}
		}
		public static void Chicken9Keu ()
		{
			if (PlayerPrefs.GetInt ("SoundValue") != 1) {
				Instance.chicken9keu.Play ();
			} else {
				Instance.chicken9keu.Stop ();
			}
		}
		public static void Chicken22Keu ()
		{
			if (PlayerPrefs.GetInt ("SoundValue") != 1) {
				Instance.chicken22keu.Play ();
			} else {
				Instance.chicken22keu.Stop ();
			}
		}

		/// <summary>
		/// The three Meokeu methods follow the same pattern with meokeu1 to meokeu3.
		/// </summary>
		public static void Meokeu1 ()
		{
			if (PlayerPrefs.GetInt ("SoundValue") != 1) {
				Instance.meokeu1.Play ();
			} else {
				Instance.meokeu1.Stop ();
			}
		}

		public static void Meokeu2 ()
		{
			if (PlayerPrefs.GetInt ("SoundValue") != 1) {
				Instance.meokeu2.Play ();
			} else {
				Instance.meokeu2.Stop ();
			}
		}

		public static void Meokeu3 ()
		{
			if (PlayerPrefs.GetInt ("SoundValue") != 1) {
				Instance.meokeu3.Play ();
			} else {
				Instance.meokeu3.Stop ();
			}
		}
	}
}
