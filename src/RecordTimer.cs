/*
 * Times a level in milliseconds, adding 10 on each InvokeRepeating tick between StartTimer and
 * PauseTimer, with the stored best shown alongside.
 */
using UnityEngine;
using UnityEngine.UI;

public class RecordTimer : MonoBehaviour {
	/// <summary>
	/// Cap on elapsed time: 3,600,000 ms, one hour.
	/// </summary>
	private const int MAX_TIME = 3600000;

	public Text txtBest;
	public Text txtCurrent;

	int miElapsedTime = 0;

	void Start () {
		DataManager.miCurrentBest = DataManager.playerData.stage [DataManager.miCurrentStage, DataManager.miCurrentLevel];
		txtBest.text = "BEST: " + U.GetStringTime (DataManager.miCurrentBest);
		txtCurrent.text = U.GetStringTime (0);
	}

	public void StartTimer() {
		InvokeRepeating ("UpdateTimer", 0f, 0.01f);
	}

	public void PauseTimer() {
		CancelInvoke ("UpdateTimer");
	}

	public void UpdateTimer() {
		miElapsedTime += 10;
		if (miElapsedTime > MAX_TIME) {
			miElapsedTime = MAX_TIME;
		}
		txtCurrent.text = U.GetStringTime (miElapsedTime);
		// Turns red once the run is slower than the best; a best of 0 never triggers it.
		if (miElapsedTime > DataManager.miCurrentBest && DataManager.miCurrentBest != 0) {
			txtCurrent.color = Color.red;
		}
	}

	public int GetElapsedTime() {
		return miElapsedTime;
	}
}
