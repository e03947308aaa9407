/*
 * Defines four destroy kinds, numbered 0 to 3 by declaration order.
 */
using UnityEngine;

public enum TypeDestroy{
	IceMinus,
	DefaultMinus,
	AddCoin,
	PlayerMinus
}
