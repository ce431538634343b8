// Stands in for Play Games sign-in and leaderboards: logs what it would do, no network.
using UnityEngine;

public class MyGoogle {

	private static MyGoogle mInstance = null;

	public static MyGoogle Instance {
		get {
			if (null == mInstance) {
				mInstance = new MyGoogle();
			}
			return mInstance;
		}
	}

	public void Init() {
		Debug.Log("MyGoogle.Init: Play Games client set up");
	}

	public void StartLogin() {
		Debug.Log("MyGoogle.StartLogin: Play Games sign-in");
	}

	// All leaderboards.
	public void OpenLeaderBoard() {
		Debug.Log("MyGoogle.OpenLeaderBoard: all leaderboards");
	}

	public void OpenLeaderBoard(string _id) {
		Debug.Log("MyGoogle.OpenLeaderBoard: leaderboard " + _id);
	}
}
