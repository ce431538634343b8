/*
 * Four plus button sizes, numbered from SIZE_SMALL at zero.
 */
using UnityEngine;

public enum AN_PlusBtnSize
{
	SIZE_SMALL = 0,
	SIZE_MEDIUM,
	SIZE_TALL,
	SIZE_STANDARD,
}
