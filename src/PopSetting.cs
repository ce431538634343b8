/*
 * Settings popup that shows the stored music choice and speed on three toggles and a slider. User
 * changes are written back to DataManager's static fields, and preferences are saved on a speed
 * change or on close.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopSetting : MonoBehaviour
{
	public Toggle togglePlay1;
	public Toggle togglePlay2;
	public Toggle togglePlay3;
	public Slider speedSlider;

	// Use this for initialization
	void Awake ()
	{
		SetToggleValue ();
	}

	/// <summary>
	/// A stored index outside 0 to 2 leaves every toggle as it is.
	/// </summary>
	void SetToggleValue() {
		if (DataManager.miBGMIndex == 0) {
			togglePlay1.isOn = true;
		} else if (DataManager.miBGMIndex == 1) {
			togglePlay2.isOn = true;
		} else if (DataManager.miBGMIndex == 2) {
			togglePlay3.isOn = true;
		}

		speedSlider.value = DataManager.miSpeedIndex;
	}

	/// <summary>
	/// Toggle events fire for the toggle switched off as well as the one switched on. Returning on
	/// the off event, or when the index already matches, avoids restarting the music.
	/// </summary>
	public void ActivateTogglePlay(bool _isOn) {
		if (!_isOn)
			return;

		if (togglePlay1.isOn) {
			if (DataManager.miBGMIndex == 0) {
				return;
			}
			DataManager.miBGMIndex = 0;
		} else if (togglePlay2.isOn) {
			if (DataManager.miBGMIndex == 1) {
				return;
			}
			DataManager.miBGMIndex = 1;
		} else if (togglePlay3.isOn) {
			if (DataManager.miBGMIndex == 2) {
				return;
			}
			DataManager.miBGMIndex = 2;
		}

		SoundManager.Instance.PlayBGM ();
	}

	public void SpeedChanged() {
		// The cast drops any fraction, so a value of 2.7 is stored as 2.
		DataManager.miSpeedIndex = (int)speedSlider.value;
		DataManager.Instance.SavePref ();
	}

	public void ButtonColse()
	{
		DataManager.Instance.SavePref ();
		gameObject.SetActive ( false );
	}

	public void ButtonCredit()
	{
		Application.OpenURL("http://www.jewelbeat.com");
	}
}
