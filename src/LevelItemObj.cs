/*
 * One level button in the select grid. SetLevel labels it and disables it when it is above the
 * highest unlocked level; clicking it saves that level as current and loads Main.
 */
using UnityEngine;

public class LevelItemObj : MonoBehaviour {

	public int numLevel;

	public GameObject lockItem;

	public UILabel lNumLevel;

	void Start () {
	}

	public void SetLevel (int num) {
		numLevel = num;
		lNumLevel.text = "" + num;
		if (num > GamePlayerPrefs.GetMaxLevel ()) {
			gameObject.GetComponent<BoxCollider>().enabled = false;
			gameObject.transform.GetChild(0).GetComponent<UISprite>().spriteName = "bg_lv_dis";
		}
	}
	
	void Update () {
	
	}

	void OnClick () {
		PriraDor.SoundManager.PlayClickButton();
		GamePlayerPrefs.SetCurrentLevel (numLevel);
		Application.LoadLevel ("Main");
	}
}
