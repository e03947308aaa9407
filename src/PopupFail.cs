/*
 * Drives the lose popup. Start stops the music, sets stopFly_GameFail so TimeEnemyBar's clock
 * ends, and adds the level's coins to the saved total. OnFinishScale then starts a chain of
 * coroutines, AddCoin, TotalCoin and SoundPlayer. They count the labels up one after another and
 * finally show the banner ad.
 */
using UnityEngine;
using System.Collections;

public class PopupFail : MonoBehaviour {

	
	public UILabel lCoin;

	public UILabel lTotalCoin;
	

	void Start () {
		
		PriraDor.SoundManager.StopHomeBG();
		PriraDor.SoundManager.StopMainBG();
		PriraDor.SoundManager.StopChimkeu_Main();
		
		PriraDor.SoundManager.PlayGameFail ();
		GameContex.stopFly_GameFail = true;
	
	
		lCoin.text = "Coin : 0";
		// The label shows the total before the next line adds this level's coins; TotalCoin later
		// counts up to the new value.
		lTotalCoin.text = "TotalCoin: " + GamePlayerPrefs.GetToTalCoin();
		GamePlayerPrefs.SetToTalCoin(GamePlayerPrefs.GetToTalCoin()  + GameContex.numCoinLevel);
		
	}

	public void ClickButtonResum () {
		PriraDor.SoundManager.PlayClickButton();
		Application.LoadLevel("Main");
	}

	public void ClickButtonLevel () {
		PriraDor.SoundManager.PlayClickButton();
		Application.LoadLevel("SelectLevel");
	}

	public void ClickButtonShop () {
		PriraDor.SoundManager.PlayClickButton();
		Application.LoadLevel("Shop");
	}


	IEnumerator AddCoin () {
		int numCoinStart;
		// Limits the count-up to 40 steps for large amounts: with 100 coins it starts at 60, and
		// at 45 or fewer it starts at 0. With 0 coins the loop still runs once before the label is
		// reset to 0.
		if (GameContex.numCoinLevel > 45) {
			numCoinStart = GameContex.numCoinLevel - 40;
		} else {
			numCoinStart = 0;
		}

		PriraDor.SoundManager.SoundBonusCoin();

		while (true) {
			yield return new WaitForSeconds (0.02f);
			numCoinStart++;
			lCoin.text = "Coin : " + numCoinStart;
			
			
			
			if (numCoinStart >= GameContex.numCoinLevel) {
				
				break;
			} else {
				continue;
			}
			
		}
		lCoin.text = "Coin : " + GameContex.numCoinLevel;
		
		lTotalCoin.gameObject.SetActive (true);
		
		StartCoroutine ("TotalCoin");

		
		
		
		
	}
	
	IEnumerator TotalCoin () {
		PriraDor.SoundManager.SoundTotalCoin();
		int numTotalCoinStart ;
		// Starts from the total before this level, or 50 below the new total when more than 55
		// coins were earned. For example, 30 coins on a saved total of 130 counts 101 to 130.
		if (GameContex.numCoinLevel > 55) {
			numTotalCoinStart =GamePlayerPrefs.GetToTalCoin() - 50;
		} else {
			numTotalCoinStart = GamePlayerPrefs.GetToTalCoin() - GameContex.numCoinLevel;
		}

		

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
		PriraDor.SoundManager.SoundPlayerLose ();
	}
	
	
	
	
	public void OnFinishScale () {
		StartCoroutine ("AddCoin");

		gameObject.transform.localScale = new Vector3 (1, 1, 1);
		lCoin.gameObject.SetActive (true);
	
	
	}
	

}
