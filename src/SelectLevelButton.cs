/*
 * Level-select buttons that play the click sound and load the Home or Shop scene.
 */
using UnityEngine;

public class SelectLevelButton : MonoBehaviour {

	void Start () {
	
	}
	
	void Update () {
	
	}
	
	public void ButtonBack () {
		PriraDor.SoundManager.PlayClickButton();
		Application.LoadLevel ("Home");
	}
	
	public void ButtonShop () {
		PriraDor.SoundManager.PlayClickButton();
		Application.LoadLevel("Shop");
	}
}
