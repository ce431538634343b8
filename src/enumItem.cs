/*
 * Lists the six item kinds, numbered from SUPER at zero.
 */
using UnityEngine;

public enum enumItem
{
	SUPER 	= 0,
	MAGNET,
	MULTI,
	MISSILE,
	SHIELD,
	NUCLEAR,
}
