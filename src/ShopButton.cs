using UnityEngine;

/// <summary>
/// Handles the shop's back and tab buttons. Each plays the click sound, then either loads the
/// SelectLevel scene or shows one ShopScene panel and hides the others. A tab is highlighted by
/// giving the first child sprite of the chosen tab bg_button_tab_2 and the other tabs
/// bg_button_tab.
/// </summary>
public class ShopButton : MonoBehaviour {

	public GameObject panelGun;
	public GameObject panelBuyCoin;
	public GameObject panelEnemy;
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	public void ButtonBack()
	{
		PriraDor.SoundManager.PlayClickButton ();
		// Loads the scene by name, so a scene called SelectLevel must be included in the build.
		Application.LoadLevel ("SelectLevel");
	}

	public void ButtonListGun()
	{
		PriraDor.SoundManager.PlayClickButton ();
		ShopScene.Instance.panelBuyGun.SetActive (true);
		ShopScene.Instance.panelBuyCoin.SetActive (false);
		ShopScene.Instance.panelViewEnemy.SetActive (false);
		ShopScene.Instance.btn_Gun.transform.GetChild(0).GetComponent<UISprite>().spriteName = "bg_button_tab_2";
		ShopScene.Instance.btn_Coin.transform.GetChild(0).GetComponent<UISprite>().spriteName = "bg_button_tab";
		ShopScene.Instance.btn_Bird.transform.GetChild(0).GetComponent<UISprite>().spriteName = "bg_button_tab";
		// Runs after the panel is made active, so every gun entry's buttons are rebuilt from the
		// current prefs.
		ShopScene.Instance.panelBuyGun.GetComponent<PanelBuyGun> ().SetAllButtonShow ();
	}

	public void ButtonListCoin()
	{
		PriraDor.SoundManager.PlayClickButton ();
		ShopScene.Instance.panelBuyGun.SetActive (false);
		ShopScene.Instance.panelBuyCoin.SetActive (true);
		ShopScene.Instance.panelViewEnemy.SetActive (false);
		ShopScene.Instance.btn_Gun.transform.GetChild(0).GetComponent<UISprite>().spriteName = "bg_button_tab";
		ShopScene.Instance.btn_Coin.transform.GetChild(0).GetComponent<UISprite>().spriteName = "bg_button_tab_2";
		ShopScene.Instance.btn_Bird.transform.GetChild(0).GetComponent<UISprite>().spriteName = "bg_button_tab";
	}

	public void ButtonListEnemy()
	{
		PriraDor.SoundManager.PlayClickButton ();
		ShopScene.Instance.panelBuyGun.SetActive (false);
		ShopScene.Instance.panelBuyCoin.SetActive (false);
		ShopScene.Instance.panelViewEnemy.SetActive (true);
		ShopScene.Instance.btn_Gun.transform.GetChild(0).GetComponent<UISprite>().spriteName = "bg_button_tab";
		ShopScene.Instance.btn_Coin.transform.GetChild(0).GetComponent<UISprite>().spriteName = "bg_button_tab";
		ShopScene.Instance.btn_Bird.transform.GetChild(0).GetComponent<UISprite>().spriteName = "bg_button_tab_2";
	}

}
