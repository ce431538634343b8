// Stands in for the ad service and the publisher's notice: logs what it would show, no network.
using UnityEngine;

public class ADInfo {

	private static ADInfo mInstance = null;

	public static ADInfo Instance {
		get {
			if (null == mInstance) {
				mInstance = new ADInfo();
			}
			return mInstance;
		}
	}

	// An interstitial every miFrequency plays; must not be 0 (callers take the remainder).
	public int miFrequency = 3;

	// Nothing to download here, so both are ready at once.
	public bool GetReadyNotice() {
		return true;
	}

	public bool GetReadyAdSetting() {
		return true;
	}

	/// <summary>
	/// No notice is registered: logs and returns false, so the caller shows the promotion.
	/// </summary>
	public bool ShowNotice() {
		Debug.Log("ADInfo.ShowNotice: no notice registered");
		return false;
	}

	public void Show() {
		Debug.Log("ADInfo.Show: interstitial ad");
	}

	public void FastExit() {
		Debug.Log("ADInfo.FastExit: exit ad, then quit");
		Application.Quit();
	}
}
