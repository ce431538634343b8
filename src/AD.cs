using UnityEngine;

/// <summary>
/// These ordinals differ from the Caramel IDX_ values: cauly is 0 here, but IDX_CAULY is 2.
/// </summary>
public enum AD
{
	cauly     = 0,      // 0  사용중..
	admob,				// 1  사용중..
	inmobi,				// 2  사용중..
	
	tnk,				// 3  사용중..
}
