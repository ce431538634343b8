// Stands in for the phone's toast and reminder alarms: logs what the phone would do.
using UnityEngine;

public class NativeMgr : MonoBehaviour {

	public void Init() {
		Debug.Log("NativeMgr.Init: native plug-in set up");
	}

	public void ShowToast(string _msg) {
		Debug.Log("NativeMgr.ShowToast: " + _msg);
	}

	// A reminder three days from now.
	public void SetAlarmThreeDays(string _msg) {
		Debug.Log("NativeMgr.SetAlarmThreeDays: reminder in 3 days: " + _msg);
	}

	public void SetAlarm(string _msg, int _reqCode, int _millisecond) {
		Debug.Log("NativeMgr.SetAlarm: reminder " + _reqCode + " in " + _millisecond + " ms: " + _msg);
	}

	public void RemoveAlarm(int _reqCode) {
		Debug.Log("NativeMgr.RemoveAlarm: reminder " + _reqCode);
	}
}
