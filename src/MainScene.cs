/*
 * Runs the game scene. Start resets the per-level GameContex counters, labels and audio. Update
 * watches for Escape and for the win condition, and AddNumCoin animates the coin label toward
 * GameContex.numCoinLevel. Other scripts reach this component through the lazily cached Instance.
 */
using UnityEngine;
using System.Collections;
using JsonFx.Json;

public class MainScene : MonoBehaviour {

	public PopupFail popupFail;

	public PopupWin popupWin;
	
	public PopupPause popupPause;
	
	public ArchorLeft archorLeft;


	public GameObject effectParent;
	

	
	public GameObject bulletParent;
	
	public GameObject chickenParent;


	public GameObject gunParent;

	public GameObject gunButtonParent;

	public GameObject coinParent;
	public GameObject posCoin;


	
	public GameObject btn_Pause;
	
	public UILabel lNumLevel;
	
	public UILabel lNumCoin;

	public GameObject posLeft;
	public GameObject postRight;
	public GameObject postTop;
	public GameObject postBottom;

	public Animator playerAnimator;




	
	private static MainScene _instance;
	
	/// <summary>
	/// Finds the scene's MainScene on first use and caches it; the result stays null while none
	/// exists.
	/// </summary>
	public static MainScene Instance {
		get {
			if(_instance == null)
			_instance = (MainScene) GameObject.FindObjectOfType(typeof(MainScene));
			return _instance;
		}
	}
	
	void Start () {


		PriraDor.SoundManager.StopBullet6();


		PriraDor.SoundManager.PlayMainBG();
		PriraDor.SoundManager.PlayChimkeu_Main();
		PriraDor.SoundManager.PlayHomeBG();
		PriraDor.SoundManager.Meokeu1();



		GameContex.timePlayer = 0;
		// Time.timeScale persists across scene loads, so a game reloaded while it is 0 would
		// otherwise stay frozen.
		Time.timeScale = 1;
		GameContex.stopFly_GameFail = false;

		GameContex.numCoinLevel = 0;
		GameContex.numCoinLevelOld = 0;
		lNumCoin.text = "" + GameContex.numCoinLevel;

		lNumLevel.text = "Lv: " + GamePlayerPrefs.GetCurrentLevel();
		// GetListLevel reads this to scroll to the current level instead of the max level.
		GamePlayerPrefs.SetToSelectScene("Main");


		ShowAdmob.Instance.RequestShowBigBanner();
	
	}
	
	void Update () {
		if (Input.GetKey(KeyCode.Escape))
		{
			PriraDor.SoundManager.PlayClickButton();
			Application.LoadLevel("SelectLevel");
		}

		// A win needs more than 51 seconds elapsed and no chicken left under chickenParent.
		if (GameContex.timePlayer > 51 && chickenParent.transform.childCount < 1) {
			StartCoroutine ("ShowPopupWin");
		}
	}
	
	

	
	IEnumerator ShowPopupWin () {
		yield return new WaitForSeconds (0.5f);
		if (archorLeft.numHpPlayer > 0) {
			popupWin.gameObject.transform.parent.gameObject.SetActive (true);
		}
	}
	

	
	public void AddNumCoin () {
		PriraDor.SoundManager.SoundCoinUp ();
		StartCoroutine ("AddCoin");
	}

	/// <summary>
	/// Raises the shown count numCoinLevelOld every 0.05 s, by 5 while the gap is 7 or more and by
	/// 1 after that. Going from 0 to 20 it shows 5, 10, 15, 16 … 20, then sets old equal to the
	/// real count.
	/// </summary>
	IEnumerator AddCoin () {
		while (true) {
			yield return new WaitForSeconds (0.05f);
			if (GameContex.numCoinLevel - GameContex.numCoinLevelOld >= 7) {
				GameContex.numCoinLevelOld += 5;
			} else {
				GameContex.numCoinLevelOld++;
			}
			lNumCoin.text = "" + GameContex.numCoinLevelOld;

			if (GameContex.numCoinLevel > GameContex.numCoinLevelOld) {
				continue;	
			} else {
				GameContex.numCoinLevelOld = GameContex.numCoinLevel;
				break;
			}
		}

		lNumCoin.text = "" + GameContex.numCoinLevel;
	}

	public void FinishScaleNumCoin () {
		lNumCoin.GetComponent<TweenScale>().enabled = false;
		lNumCoin.gameObject.GetComponent <TweenScale>().ResetToBeginning();
		lNumCoin.gameObject.transform.localScale = new Vector3 (1, 1, 1);
	}



}
