using UnityEngine;

/// <summary>
/// The player; no HP left means no win.
/// </summary>
public class ArchorLeft : MonoBehaviour {

	public float numHpPlayer;
}
