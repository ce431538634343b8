/*
 * Each frame, a Home or Escape press calls ADInfo's FastExit.
 */
using UnityEngine;

public class BackKeyManager : MonoBehaviour {

	void Update () {

		if (Input.GetKeyDown(KeyCode.Home) || Input.GetKeyDown(KeyCode.Escape))	{

			ADInfo.Instance.FastExit();
			return;
		}
	}
}
