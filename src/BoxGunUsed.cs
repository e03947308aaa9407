/*
 * Restores saved guns into boxes 2 and 3 at startup. For each box it reads the stored gun index,
 * where 0 means empty, and clones the gunIstInBox prefab with that gunIndex under the box. It then
 * sets the clone's boxIndex so its click handler clears the right box.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class BoxGunUsed : MonoBehaviour {

	public GameObject boxgun2;
	public GameObject boxgun3;

	public List<GunInBox> gunIstInBox;


	void Start () {
		SetBox2Start ();
		SetBox3Start ();
	}
	
	void Update () {
	
	}

	/// <summary>
	/// Returns null when no prefab has the index, and SingleOrDefault throws if two prefabs share
	/// one.
	/// </summary>
	public GunInBox  GetGunbyIndex(int index)
	{

		return gunIstInBox.SingleOrDefault(d => d.gunIndex == index);
	}

	public void  SetBox2Start()
	{
		int indexGamePlayerPrefs2 = GamePlayerPrefs.GetGunConectBoxUse (2);

		if (indexGamePlayerPrefs2 != 0) {
		
			GunInBox gunInBox2 = GetGunbyIndex (indexGamePlayerPrefs2);
			GameObject gunW2 = NGUITools.AddChild (boxgun2, gunInBox2.gameObject);
			gunW2.GetComponent<GunInBox>().boxIndex = 2;
		}

	}

	public void  SetBox3Start()
	{
		int indexGamePlayerPrefs3 = GamePlayerPrefs.GetGunConectBoxUse (3);
		if (indexGamePlayerPrefs3 != 0) {
			
			GunInBox gunInBox3 = GetGunbyIndex (indexGamePlayerPrefs3);
			GameObject gunW3 = NGUITools.AddChild (boxgun3, gunInBox3.gameObject);
			gunW3.GetComponent<GunInBox>().boxIndex = 3;
		}
	}
}
