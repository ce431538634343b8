/*
 * Runs the title screen. Awake loads saved preferences and the translation table. Start keeps the
 * screen awake and begins background music. Each public button handler plays a click sound, then
 * loads the stage, opens the leaderboard, a store page or the share sheet, or shows or hides the
 * settings popup.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Intro : MonoBehaviour {
	public GameObject popSetting;

	/// <summary>
	/// Loading here rather than in Start means stored settings such as the music choice are already
	/// set when Start calls PlayBGM.
	/// </summary>
	void Awake()
	{
		DataManager.Instance.LoadPref ();
		TransLoader.Instance ().Load ();
	}

	// Use this for initialization
	void Start () {
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		SoundManager.Instance.PlayBGM ();
	}
	
	public void BtnPlay()
	{
		SoundManager.Instance.PlayButton();
		SceneManager.LoadScene( "Stage" );
	}

	public void BtnRanking()
	{
		SoundManager.Instance.PlayButton();
		MyGoogle.Instance.OpenLeaderBoard( "LEADERBOARD_ID_PLACEHOLDER" );
	}

	public void BtnRate()
	{
		SoundManager.Instance.PlayButton();
		Application.OpenURL( "market://details?id=" + "kr.lannonia.brickbreaker3" );
	}

	public void BtnShare()
	{
		SoundManager.Instance.PlayButton ();
		UModule.instance.SendShare ("Brick Breaker 3", TransLoader.Instance ().GetStringAtIndex (11) + " https://play.google.com/store/apps/details?id=kr.lannonia.brickbreaker3");
	}

	public void BtnOtherGames()
	{
		SoundManager.Instance.PlayButton();
		Application.OpenURL( "market://search?q=pub:LannoNia" );
	}

	public void BtnSetting()
	{
		SoundManager.Instance.PlayButton();
		popSetting.SetActive ( true );
	}

	public void BtnSettingHide()
	{
		SoundManager.Instance.PlayButton();
		popSetting.SetActive ( false );
	}

	void Update () {
		// An open settings popup is closed first, so one press never both hides it and exits.
		if( Input.GetKeyDown(KeyCode.Escape)) {
			if ( popSetting.activeSelf == true) {
				popSetting.SetActive ( false );
			} else {
				// Schedules a reminder using translated string 12, then leaves the app.
				UModule.instance.SetAlarmThreeDays (TransLoader.Instance().GetStringAtIndex(12));
				ADInfo.Instance.FastExit ();
			}
		}
	}
}
