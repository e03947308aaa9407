/*
 * Handles a click on a gun sitting in box 2 or 3. It marks the gun as chosen, flags the box as
 * used and stores 0 as the box's gun, which BoxGunUsed reads as empty. It then has PanelBuyGun
 * refresh that gun's buttons and removes the clicked object.
 */
using UnityEngine;

public class GunInBox : MonoBehaviour {

	public int gunIndex;
	public int boxIndex;



	void Start () {

	}
	
	void Update () {
	
	}

	void OnClick () {
		PriraDor.SoundManager.PlayClickButton();
		
		GamePlayerPrefs.SetChooseGunUsed (gunIndex, 1);
		
		Debug.LogError("boxIndex" + boxIndex);
		Debug.LogError("gunIndex" + gunIndex);

		// Any boxIndex other than 2 is handled as box 3.
		if (boxIndex == 2) {
			GamePlayerPrefs.SetBoxGun2Used (1);
			GamePlayerPrefs.SetGunConectBoxUse (2, 0);
			Debug.LogError("GamePlayerPrefs.GetBoxGun2Used " +  GamePlayerPrefs.GetBoxGun2Used());
		} else {
			GamePlayerPrefs.SetBoxGun3Used (1);
			GamePlayerPrefs.SetGunConectBoxUse (3, 0);
			Debug.LogError("GamePlayerPrefs.GetBoxGun3Used " +  GamePlayerPrefs.GetBoxGun3Used());
		}

		ShopScene.Instance.panelBuyGun.GetComponent<PanelBuyGun>().SetShowOneGun (gunIndex);

		Destroy (gameObject);

	}
}
