using UnityEngine;

/// <summary>
/// Values run 0 to 2 in declaration order; inserting a member renumbers the ones after it.
/// </summary>
public enum ADV
{
	unity,      		// 0  사용중..
	vungle,				// 1  사용중..

	tnk,				// 2  사용중..
}
