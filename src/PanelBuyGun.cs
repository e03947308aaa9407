/*
 * Refreshes the buy buttons of the shop's gun panels. It either updates every PanelOneGun under
 * listGun or only the one in gunInList whose gunSerial matches; GunInBox calls the latter after a
 * gun leaves its box.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class PanelBuyGun : MonoBehaviour {

	public GameObject listGun;

	public List<PanelOneGun> gunInList;

	void Start () {
	
	}
	
	void Update () {
	
	}

	public void SetAllButtonShow () {

		foreach(Transform trans in listGun.transform) {
			trans.gameObject.GetComponent<PanelOneGun>().SetButtonShow(); 
		}
	}

	public PanelOneGun  GetGunbyIndex(int index)
	{

		return gunInList.SingleOrDefault(d => d.gunSerial == index);
	}

	public void  SetShowOneGun(int index)
	{
		GetGunbyIndex (index).SetButtonShow();
	}


}
