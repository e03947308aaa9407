/*
 * Publishes the last press or click in static fields. pos is the ray origin through the touch
 * point on the UI camera, and isClick is set true but is never cleared in this class.
 */
using UnityEngine;

public class PositionTouch : MonoBehaviour {

	public static bool isClick;
	public static Vector3 pos;

	void Start () {
	
	}
	
	void Update () {
	}

	void OnPress () {
		
		isClick = true;
		pos = UICamera.currentCamera.ScreenPointToRay (UICamera.lastTouchPosition).origin;
		
		
	}
	
	void OnClick () {
		
		isClick = true;	
		pos = UICamera.currentCamera.ScreenPointToRay (UICamera.lastTouchPosition).origin;
	}
}
