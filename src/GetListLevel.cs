/*
 * Builds the level-select grid and sets its scroll bar. Start first picks the scroll position: it
 * uses the highest unlocked level when the player came from the Home scene, and the last played
 * level otherwise, since MainScene.Start records "Main". It then fills every slot under listLevel
 * with a numbered LevelItemObj. Both scroll methods map a level onto the same fixed table of
 * values, so later levels scroll further down.
 */
using UnityEngine;

public class GetListLevel : MonoBehaviour {

	
	public GameObject listLevel;
	public GameObject levelItem;
	public UIScrollBar scrollBar;
	
	void Start () {

		if (GamePlayerPrefs.GetToSelectScene() == "Home") {
			ScrollBarFromHome ();
		} else {
			ScrollBarFromMain();
		}
		SetNumLevel ();
	}
	
	void Update () {
	
	}
	
	/// <summary>
	/// Numbers follow child order from 1, so the first slot gets level 1 and the fifth gets level
	/// 5. Each slot's own sprite is hidden so only the added item shows, and SetLevel locks any
	/// item above the max level.
	/// </summary>
	public void SetNumLevel () {
		int num = 0;
		foreach(Transform trans in listLevel.transform) {
			num++;		
			trans.gameObject.GetComponent<UISprite>().enabled = false;
	
			GameObject itemObj = NGUITools.AddChild (trans.gameObject, levelItem);
			itemObj.name = "LevelIns " + num;
			itemObj.gameObject.GetComponent<LevelItemObj>().SetLevel(num);
			
		}
	}

	/// <summary>
	/// Buckets are tested top to bottom and the first bound that holds wins. For max level 12 the
	/// tests for 7 and 10 fail and the test for 14 sets 0.876. Above 70 no branch matches and the
	/// bar keeps its current value.
	/// </summary>
	public void ScrollBarFromHome () {
		if (GamePlayerPrefs.GetMaxLevel() <= 7) {
			scrollBar.value = 1;
		} else if (GamePlayerPrefs.GetMaxLevel() <= 10) {
			scrollBar.value = .942f;
		} else if (GamePlayerPrefs.GetMaxLevel() <= 14) {
			scrollBar.value = .876f;
		} else if (GamePlayerPrefs.GetMaxLevel() <= 18) {
			scrollBar.value = .804f;
		} else if (GamePlayerPrefs.GetMaxLevel() <= 22) {
			scrollBar.value = .74f;
		} else if (GamePlayerPrefs.GetMaxLevel() <= 26) {
			scrollBar.value = .68f;
		} else if (GamePlayerPrefs.GetMaxLevel() <= 30) {
			scrollBar.value = .617f;
		} else if (GamePlayerPrefs.GetMaxLevel() <= 33) {
			scrollBar.value = .553f;
		} else if (GamePlayerPrefs.GetMaxLevel() <= 36) {
			scrollBar.value = .501f;
		} else if (GamePlayerPrefs.GetMaxLevel() <= 39) {
			scrollBar.value = .437f;
		} else if (GamePlayerPrefs.GetMaxLevel() <= 43) {
			scrollBar.value = .377f;
		} else if (GamePlayerPrefs.GetMaxLevel() <= 47) {
			scrollBar.value = .312f;
		} else if (GamePlayerPrefs.GetMaxLevel() <= 51) {
			scrollBar.value = .256f;
		} else if (GamePlayerPrefs.GetMaxLevel() <= 56) {
			scrollBar.value = .187f;
		} else if (GamePlayerPrefs.GetMaxLevel() <= 60) {
			scrollBar.value = .122f;
		} else if (GamePlayerPrefs.GetMaxLevel() <= 64) {
			scrollBar.value = .066f;
		} else if (GamePlayerPrefs.GetMaxLevel() <= 70) {
			scrollBar.value = .001f;
		}

	}

	/// <summary>
	/// Uses the same table as ScrollBarFromHome, keyed by the current level instead, so returning
	/// from a game lands near the level just played.
	/// </summary>
	public void ScrollBarFromMain () {
		if (GamePlayerPrefs.GetCurrentLevel() <= 7) {
			scrollBar.value = 1;
		} else if (GamePlayerPrefs.GetCurrentLevel() <= 10) {
			scrollBar.value = .942f;
		} else if (GamePlayerPrefs.GetCurrentLevel() <= 14) {
			scrollBar.value = .876f;
		} else if (GamePlayerPrefs.GetCurrentLevel() <= 18) {
			scrollBar.value = .804f;
		} else if (GamePlayerPrefs.GetCurrentLevel() <= 22) {
			scrollBar.value = .74f;
		} else if (GamePlayerPrefs.GetCurrentLevel() <= 26) {
			scrollBar.value = .68f;
		} else if (GamePlayerPrefs.GetCurrentLevel() <= 30) {
			scrollBar.value = .617f;
		} else if (GamePlayerPrefs.GetCurrentLevel() <= 33) {
			scrollBar.value = .553f;
		} else if (GamePlayerPrefs.GetCurrentLevel() <= 36) {
			scrollBar.value = .501f;
		} else if (GamePlayerPrefs.GetCurrentLevel() <= 39) {
			scrollBar.value = .437f;
		} else if (GamePlayerPrefs.GetCurrentLevel() <= 43) {
			scrollBar.value = .377f;
		} else if (GamePlayerPrefs.GetCurrentLevel() <= 47) {
			scrollBar.value = .312f;
		} else if (GamePlayerPrefs.GetCurrentLevel() <= 51) {
			scrollBar.value = .256f;
		} else if (GamePlayerPrefs.GetCurrentLevel() <= 56) {
			scrollBar.value = .187f;
		} else if (GamePlayerPrefs.GetCurrentLevel() <= 60) {
			scrollBar.value = .122f;
		} else if (GamePlayerPrefs.GetCurrentLevel() <= 64) {
			scrollBar.value = .066f;
		} else if (GamePlayerPrefs.GetCurrentLevel() <= 70) {
			scrollBar.value = .001f;
		}
		
	}
}
