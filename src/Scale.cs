/*
 * Stretches the object sideways against a 480x320 reference. On a 1136x640 screen the ratio is
 * 1.18; it scales the x position, and the y scale times it becomes the x scale.
 */
using UnityEngine;

public class Scale : MonoBehaviour {

	void Start () {

		float scaleY = (320f * Screen.width) / (480f * Screen.height);


		float scaleXUI = transform.localScale.y * scaleY;
		float scaleXpos = transform.localPosition.x * scaleY;

		transform.localScale = new Vector3 (scaleXUI, transform.localScale.y, 0);
		transform.localPosition = new Vector3 (scaleXpos, transform.localPosition.y, 0);
		
	}
	
	
	void Update () {
	
	}
}
