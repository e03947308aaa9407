/*
 * Runs the level clock. Each second, Add increments GameContex.timePlayer, fills the bar by 1/55
 * and slides the enemy left by a fixed step; every 10 s it also plays a sound. At 55 s, or once
 * PopupFail sets stopFly_GameFail, the Add loop ends and AddTimeMore starts counting overtime
 * seconds with no end. PopupWin takes 2 off the bonus for each of those seconds.
 */
using UnityEngine;
using System.Collections;

public class TimeEnemyBar : MonoBehaviour {

	private float time = 0;
	public GameObject fillAmountBar;
	public GameObject enemy;
	public float posEnemy;

	public UILabel lTime;

	void Start () {
		GameContex.timePlayer = 0;
		GameContex.timePlayerMore = 0;
		posEnemy = enemy.transform.localPosition.x;

		AddfillAmount ();
	
	}
	
	void Update () {

		
	}

	public void AddfillAmount () {
	
		StartCoroutine ("Add");
	
	}

	IEnumerator Add () {
		while (true) {
			

			yield return new WaitForSeconds (1f);

			GameContex.timePlayer++;
			float time = GameContex.timePlayer;

		
			
			lTime.text = "Time" + time;
			
			fillAmountBar.GetComponent<UISprite>().fillAmount = time / 55;
			posEnemy -= 2.5636363f ;
			enemy.transform.localPosition = new Vector3 (posEnemy, enemy.transform.localPosition.y, 0);

			if(GameContex.timePlayer % 10 == 0)
			{
				PriraDor.SoundManager.Meokeu2();
			}
			

			if (GameContex.timePlayer >= 55 || GameContex.stopFly_GameFail == true) {
				StartCoroutine ("AddTimeMore");
				break;	
			} else {
				continue;
			}
		}
	}

	IEnumerator AddTimeMore () {
		while (true) {
			yield return new WaitForSeconds(1f);
			GameContex.timePlayerMore++;
		}
	}
}
