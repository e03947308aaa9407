/*
 * Drives one gun entry in the shop list. Start writes the price label, then SetButtonShow reads
 * the saved prefs to tint the entry and pick which of the buy, get-coin and use buttons to show.
 * The button handlers write GamePlayerPrefs first and then redraw from those saved values through
 * SetButtonShow or the PanelBuyGun refresh. A purchase also runs two chained coroutines that count
 * the ShopScene coin label down to the new total.
 */
using UnityEngine;
using System.Collections;

public class PanelOneGun : MonoBehaviour {

	public int gunSerial;
	public int numCoinBuy;
	public UILabel lSpriteBuy;

	public GameObject btn_BuyGun;
	public GameObject btn_GetCoin;
	public GameObject btn_UseGun;

	public GameObject gunInsToBox;

	void Start () 
	{
		lSpriteBuy.text = "" + numCoinBuy;
		SetButtonShow ();
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	public void SetButtonShow()
	{
		// Serial 1 is skipped entirely, so that entry keeps whatever button states and tint the
		// scene gives it.
		if (gunSerial != 1) {
			if (GamePlayerPrefs.GetGunBuyed (gunSerial) == "buyed") {
				gameObject.GetComponent<UISprite> ().color = Color.white;
				btn_BuyGun.SetActive (false);
				btn_GetCoin.SetActive (false);
				// A chosen-gun value of 2 means the gun already sits in a box, so the use button
				// is hidden.
				if (GamePlayerPrefs.GetChooseGunUsed (gunSerial) != 2) {
					btn_UseGun.SetActive (true);
				} else {
					btn_UseGun.SetActive (false);
				}
			} else {
				// Equal coins count as enough: with 100 coins and a price of 100, the buy button
				// shows.
				if (GamePlayerPrefs.GetToTalCoin () >= numCoinBuy) {
					gameObject.GetComponent<UISprite> ().color = Color.gray;
					btn_BuyGun.SetActive (true);
					btn_GetCoin.SetActive (false);
					btn_UseGun.SetActive (false);
				} else {
					gameObject.GetComponent<UISprite> ().color = Color.gray;
					btn_BuyGun.SetActive (false);
					btn_GetCoin.SetActive (true);
					btn_UseGun.SetActive (false);
				}
			}
		}
		
	}

	public void ButtonBuyGun()
	{
		PriraDor.SoundManager.PlayClickBuyGun ();
		GamePlayerPrefs.SetGunBuyed (gunSerial);
		// A coroutine runs up to its first yield inside StartCoroutine, so the reduced coin total
		// is already saved when SetAllButtonShow redraws the other entries against it.
		StartCoroutine ("StartMinusCoin1");
		ShopScene.Instance.panelBuyGun.GetComponent<PanelBuyGun> ().SetAllButtonShow ();
	}

	public void ButtonGetCoin()
	{
		PriraDor.SoundManager.PlayClickButton ();
		ShopScene.Instance.panelBuyCoin.SetActive (true);
		ShopScene.Instance.panelBuyGun.SetActive (false);
		ShopScene.Instance.btn_Gun.transform.GetChild(0).GetComponent<UISprite>().spriteName = "bg_button_tab";
		ShopScene.Instance.btn_Coin.transform.GetChild(0).GetComponent<UISprite>().spriteName = "bg_button_tab_2";
		ShopScene.Instance.btn_Bird.transform.GetChild(0).GetComponent<UISprite>().spriteName = "bg_button_tab";
	}

	public void ButtonUseGun() 
	{
		PriraDor.SoundManager.PlayClickButton ();
		// Box 2 is filled before box 3. When both are marked 2, the click only plays the sound and
		// changes nothing.
		if (GamePlayerPrefs.GetBoxGun2Used() != 2) {
			GameObject newGunInBox2 = NGUITools.AddChild(ShopScene.Instance.boxUse2, gunInsToBox);
			newGunInBox2.GetComponent<GunInBox>().boxIndex = 2;
			GamePlayerPrefs.SetGunConectBoxUse(2, gunSerial);
			GamePlayerPrefs.SetBoxGun2Used(2);
			GamePlayerPrefs.SetChooseGunUsed(gunSerial, 2);
			SetButtonShow();
		} else if (GamePlayerPrefs.GetBoxGun2Used() == 2 && GamePlayerPrefs.GetBoxGun3Used() != 2) {
			GameObject newGunInBox3 = NGUITools.AddChild(ShopScene.Instance.boxUse3, gunInsToBox);
			newGunInBox3.GetComponent<GunInBox>().boxIndex = 3;
			GamePlayerPrefs.SetGunConectBoxUse(3, gunSerial);
			GamePlayerPrefs.SetBoxGun3Used(2);
			GamePlayerPrefs.SetChooseGunUsed(gunSerial, 2);
			SetButtonShow();
		}
	}

	IEnumerator StartMinusCoin1()
	{
		int totalCoinNew = GamePlayerPrefs.GetToTalCoin () - numCoinBuy;

		Debug.LogError("coin new"+ totalCoinNew);

		GamePlayerPrefs.SetToTalCoin (totalCoinNew);
		
		// The count starts 300 above the new total and falls by 5 per tick. Because 285 is a
		// multiple of 5, it stops exactly 15 above the new total. For a price of 100 from 500
		// coins, the new total is 400: the label runs 700, 695 … 415 in 57 ticks, then
		// StartMinusCoin2 runs 414 … 400.
		int totalCoinOldStart = totalCoinNew + 300;
		
		while (true) {
			
			yield return new WaitForSeconds(0.01f);
			
			totalCoinOldStart -= 5;
			ShopScene.Instance.lTotalCoin.text = "" + totalCoinOldStart;
			if (totalCoinOldStart <= totalCoinNew + 15) {
				break;
			}
		}
		
		StartCoroutine (StartMinusCoin2 (totalCoinOldStart, totalCoinNew));
		
	}

	IEnumerator StartMinusCoin2(int totalCoinOldStart, int totalCoinNew)
	{
		while (true) {
			
			yield return new WaitForSeconds(0.01f);
			
			totalCoinOldStart -= 1;
			ShopScene.Instance.lTotalCoin.text = "" + totalCoinOldStart;
			if (totalCoinOldStart <= totalCoinNew) {
				break;
			}
		}
	}

}
