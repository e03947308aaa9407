using UnityEngine;

/// <summary>
/// Scene controller for the shop. It exposes panels, gun boxes, tab buttons and the coin label to
/// the other shop scripts through Instance, switches to shop music on Start, and returns to
/// SelectLevel when escape is pressed.
/// </summary>
public class ShopScene : MonoBehaviour {

	public UILabel lTotalCoin;

	public GameObject panelBuyGun;
	public GameObject panelBuyCoin;
	public GameObject panelViewEnemy;

	public GameObject boxUse2;
	public GameObject boxUse3;

	public GameObject btn_Gun;
	public GameObject btn_Coin;
	public GameObject btn_Bird;

	static ShopScene _instance = null;
	public static ShopScene Instance
	{
		get
		{	
			if (_instance == null)
			{
				// Looked up once and then cached; FindObjectOfType returns null when no ShopScene
				// exists.
				_instance = FindObjectOfType<ShopScene> ();
			}
			return _instance;
		}
	}

	void Start () 
	{
		PriraDor.SoundManager.StopHomeBG ();
		PriraDor.SoundManager.StopChimkeu_Main();
		PriraDor.SoundManager.StopMainBG ();
		PriraDor.SoundManager.PlayShopBG ();
		PriraDor.SoundManager.StopSelectBG ();
		lTotalCoin.text = "" + GamePlayerPrefs.GetToTalCoin ();
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (Input.GetKey ("escape")) 
		{
			PriraDor.SoundManager.PlayClickButton ();
			Application.LoadLevel ("SelectLevel");
		}
	}



}
