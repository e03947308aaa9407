/*
 * Defines six bullet kinds; later members count up from Bullet1's 0, ending at 5.
 */
using UnityEngine;

public enum BulletType{
	Bullet1=0,
	Bullet2_Luc,
	Bullet3_Doc,
	Bullet4_Fire,
	Bullet5_Bac,
	Bullet6_Ice
}
