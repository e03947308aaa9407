/*
 * Drives the win popup. Start computes the bonus, unlocks the next level when the current one was
 * the newest, and saves the total plus this level's coins and bonus. OnFinishScale starts the
 * count-up chain CoinBonus, Coin, TotalCoin and SoundPlayer. The Level and Reset buttons, and Next
 * below level 68, become clickable only once the bonus count ends.
 */
using UnityEngine;
using System.Collections;
using JsonFx.Json;

public class PopupWin : MonoBehaviour {
	
	
	public UILabel lCoinbonus;
	public UILabel lCoin;
	public UILabel lTotalCoin;
	
	private int coinBonus;
	private int coin;
	private int totalCoin;
	
	
	public GameObject btn_Level;
	public GameObject btn_Reset;
	public GameObject btn_Next;

	public GameObject sCup;
	public GameObject sLight;
	public GameObject lMaxLevel;
	
	void Start () {
		
		Debug.LogError("TimeMore" + GameContex.timePlayerMore);
		
		
		
		PriraDor.SoundManager.StopHomeBG();
		PriraDor.SoundManager.StopMainBG();
		PriraDor.SoundManager.StopChimkeu_Main();
		
		PriraDor.SoundManager.PlayGameWin ();
		
		
		
		// The bonus is half the remaining hp, plus 80 minus 2 per overtime second counted by
		// TimeEnemyBar, plus 5 per level. With hp 10, 5 overtime seconds and level 3 it is 5 + 70
		// + 15 = 90.
		coinBonus = (int)(MainScene.Instance.archorLeft.numHpPlayer / 2) + (80 - GameContex.timePlayerMore  * 2) + GamePlayerPrefs.GetCurrentLevel() * 5;

		// Only clearing the newest level, and only below 68, raises the max level. A replay, or
		// level 68 and above, halves the bonus instead, so the 90 above becomes 45.
		if (GamePlayerPrefs.GetCurrentLevel() >= GamePlayerPrefs.GetMaxLevel() && GamePlayerPrefs.GetCurrentLevel() < 68) {
			GamePlayerPrefs.SetMaxLevel(GamePlayerPrefs.GetMaxLevel() + 1);


		} else {
			coinBonus = coinBonus / 2;
		}


		lCoin.text = "Coin : " + GameContex.numCoinLevel ;
		
		
		coin = GameContex.numCoinLevel + coinBonus;
		
		
		
		
		
		
		// Shows the old total; TotalCoin later counts up from 40 below the new one.
		lTotalCoin.text = "TotalCoin: " + GamePlayerPrefs.GetToTalCoin();
		GamePlayerPrefs.SetToTalCoin(GamePlayerPrefs.GetToTalCoin()  + coin);
		
	}
	

	
	void Update () {
	
	}
	
	public void ClickButtonNext () {
		PriraDor.SoundManager.PlayClickButton();
		GamePlayerPrefs.SetCurrentLevel(GamePlayerPrefs.GetCurrentLevel() + 1);
		
		Application.LoadLevel("Main");
	}
	
	public void ClickButtonReset () {
		PriraDor.SoundManager.PlayClickButton();
		Application.LoadLevel("Main");
	}
	
	public void ClickButtonLevel () {
		PriraDor.SoundManager.PlayClickButton();
		Application.LoadLevel("SelectLevel");
	}
	
	
	

	
	IEnumerator CoinBonus () {
		int coinBonusStart;
		
		// A bonus above 35 counts only its last 30 steps; smaller bonuses count up from 0.
		if (coinBonus > 35) {
			coinBonusStart = coinBonus - 30;
		} else {
			coinBonusStart = 0;
		}
		
		PriraDor.SoundManager.SoundBonusCoin();
		
		while (true) {
			yield return new WaitForSeconds (0.01f);
			coinBonusStart++;
			lCoinbonus.text = "Bonus : " + coinBonusStart;
			
			
			
			if (coinBonusStart >= coinBonus) {
				coinBonusStart = coinBonus;
				break;
			} else {
				continue;
			}
			
		}
		lCoinbonus.text = "Bonus : " + coinBonus;
		
		lCoin.gameObject.SetActive (true);
		btn_Level.GetComponent<BoxCollider>().enabled = true;
		btn_Reset.GetComponent<BoxCollider>().enabled = true;

		if (GamePlayerPrefs.GetCurrentLevel() < 68) {
			btn_Next.GetComponent<BoxCollider>().enabled = true;
		}



		StartCoroutine ("Coin");
		
		
		
		
	}
	
	IEnumerator Coin () {


		// Always counts the last 40 steps up to coin, whatever its size.
		int numCoinWinStart = coin - 40;


		PriraDor.SoundManager.SoundBonusCoin();
	
		while (true) {
			yield return new WaitForSeconds (0.01f);
			numCoinWinStart++;
			lCoin.text = "Coin : " + numCoinWinStart;
			
			
			
			if (numCoinWinStart >= coin) {
				numCoinWinStart = coin;
				break;
			} else {
				continue;
			}
			
		}
		lTotalCoin.gameObject.SetActive (true);
		lCoin.text = "Coin : " + coin;
		
		StartCoroutine ("TotalCoin");
		
		
		
		
	}
	
	IEnumerator TotalCoin () {
		
		int numTotalCoinStart = GamePlayerPrefs.GetToTalCoin() - 40;

		PriraDor.SoundManager.SoundTotalCoin();
		
		while (true) {
			yield return new WaitForSeconds (0.01f);
			numTotalCoinStart++;
			
			lTotalCoin.text = "TotalCoin : " + numTotalCoinStart;
			
			
			if (numTotalCoinStart >= GamePlayerPrefs.GetToTalCoin()) {
				numTotalCoinStart = GamePlayerPrefs.GetToTalCoin();
				break;	
			} else {
				continue;
			}
		}
		lTotalCoin.text = "TotalCoin : " + numTotalCoinStart;
		
		StartCoroutine ("SoundPlayer");
		ShowAdmob.Instance.ShowBigBanner();
		
		
		
		
	}
	
	IEnumerator SoundPlayer () {
		yield return new WaitForSeconds(1f);
		PriraDor.SoundManager.SoundPlayerWin ();
	}
	
	
	
	/// <summary>
	/// At level 68, where Next stays disabled, the max-level label is shown.
	/// </summary>
	public void OnFinishScale () {
		if(GamePlayerPrefs.GetCurrentLevel() == 68)
		{
				lMaxLevel.SetActive(true);
		}

		gameObject.transform.localScale = new Vector3 (1, 1, 1);
		
		lCoinbonus.gameObject.SetActive (true);

		sCup.SetActive (true);
		sLight.SetActive (true);
		
		StartCoroutine ("CoinBonus");
		
	}
	
	
}
