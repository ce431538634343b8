/*
 * Shows one level entry and starts it. Init stores the zero-based level and the lock state, labels
 * the button with the level plus one, shows the record as a time or blank, and hides the lock when
 * unlocked. BtnLevel, when unlocked, sets the current level and loads Game.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// One level button of MenuLevel: its number, its record and a lock.
/// </summary>
public class ButtonLevel : MonoBehaviour
{
	public Text txtLevel;
	public Text txtRecord;
	public GameObject objLock;

	int miLevel;
	bool mbUnlocked;

	public void Init(int _level, int _record, bool _unlocked)
	{
		miLevel = _level;
		mbUnlocked = _unlocked;
		gameObject.name = "BtnLevel" + _level;

		txtLevel.text = (_level + 1).ToString();
		txtRecord.text = (_record == DataManager.NO_RECORD) ? "" : U.GetStringTime(_record);
		objLock.SetActive(!_unlocked);
	}

	public void BtnLevel()
	{
		if (!mbUnlocked)
			return;

		SoundManager.Instance.PlayButton();
		DataManager.miCurrentLevel = miLevel;
		SceneManager.LoadScene("Game");
	}
}
