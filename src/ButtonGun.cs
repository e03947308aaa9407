using UnityEngine;

/// <summary>
/// An in-game gun button; btnGun_Index is the serial of its gun.
/// </summary>
public class ButtonGun : MonoBehaviour {

	public int btnGun_Index;
}
