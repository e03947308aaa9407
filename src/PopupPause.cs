/*
 * Pause menu that shows the current level. Its buttons either reload Main or SelectLevel, or
 * resume by restarting the background audio, hiding the popup and setting Time.timeScale back to
 * 1.
 */
using UnityEngine;

public class PopupPause : MonoBehaviour {

	public UILabel lLevel;

	void Start () {
		lLevel.text = "Level : " + GamePlayerPrefs.GetCurrentLevel();
	}
	
	void Update () {
	
	}
	
	public void ButtonLevel () {
		PriraDor.SoundManager.PlayClickButton();
		Application.LoadLevel("SelectLevel");
	}
	
	public void ButtonResum () {
		
		PriraDor.SoundManager.PlayMainBG();
		PriraDor.SoundManager.PlayChimkeu_Main();
		PriraDor.SoundManager.PlayHomeBG();
		
		PriraDor.SoundManager.PlayClickButton();
		gameObject.SetActive (false);
		Time.timeScale = 1;
		
	}
	
	public void ButtonReset () {
		PriraDor.SoundManager.PlayClickButton();
		Application.LoadLevel("Main");
	}
}
