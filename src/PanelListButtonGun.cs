/*
 * Shows in-game buttons for the guns stored in boxes 2 and 3. Start reads both stored gun indices,
 * where 0 means empty, and clones the matching ButtonGun prefab from listButtonIst under this
 * object.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class PanelListButtonGun : MonoBehaviour {

	public List<ButtonGun> listButtonIst;

	void Start () {
		Set_btn_Gun ();
	}
	
	void Update () {
	
	}

	/// <summary>
	/// Returns null when no button matches; throws if two buttons share a btnGun_Index.
	/// </summary>
	public ButtonGun  GetGunbyIndex(int index)
	{
		
		return listButtonIst.SingleOrDefault(d => d.btnGun_Index == index);
	}

	public void Set_btn_Gun () {


		int indexGamePlayerPrefs2 = GamePlayerPrefs.GetGunConectBoxUse (2);
		int indexGamePlayerPrefs3 = GamePlayerPrefs.GetGunConectBoxUse (3);
	

		// When both boxes are set, box 2's button goes at y -5 and box 3's below it at -85. With
		// only one set, that button takes the top slot at -5, and with neither set nothing is
		// added.
		if (indexGamePlayerPrefs2 != 0 && indexGamePlayerPrefs3 != 0) {

			ButtonGun buttonGun2 = GetGunbyIndex (indexGamePlayerPrefs2);
			ButtonGun buttonGun3 = GetGunbyIndex (indexGamePlayerPrefs3);
			GameObject buttonGunIns2 = NGUITools.AddChild (gameObject, buttonGun2.gameObject);
			GameObject buttonGunIns3 = NGUITools.AddChild (gameObject, buttonGun3.gameObject);
			buttonGunIns2.transform.localPosition = new Vector3 (0, -5, 0);
			buttonGunIns3.transform.localPosition = new Vector3 (0, -85, 0);
		} else if (indexGamePlayerPrefs2 != 0 && indexGamePlayerPrefs3 == 0) {

			ButtonGun buttonGun2 = GetGunbyIndex (indexGamePlayerPrefs2);
			GameObject buttonGunIns2 = NGUITools.AddChild (gameObject, buttonGun2.gameObject);

			buttonGunIns2.transform.localPosition = new Vector3 (0, -5, 0);
		} else if (indexGamePlayerPrefs3 != 0 && indexGamePlayerPrefs2 == 0) {
			
			ButtonGun buttonGun3 = GetGunbyIndex (indexGamePlayerPrefs3);
			GameObject buttonGunIns3 = NGUITools.AddChild (gameObject, buttonGun3.gameObject);
			
			
			buttonGunIns3.transform.localPosition = new Vector3 (0, -5, 0);
		}
		


	}

	/// <summary>
	/// Adds box 3's button alone and leaves it at the prefab's own local position.
	/// </summary>
	public void Set_btn_Gun3 () {
		int indexGamePlayerPrefs3 = GamePlayerPrefs.GetGunConectBoxUse (3);

		if (indexGamePlayerPrefs3 != 0) {
			ButtonGun buttonGun3 = GetGunbyIndex (indexGamePlayerPrefs3);
			NGUITools.AddChild (gameObject, buttonGun3.gameObject);
		}
	
	}
}
