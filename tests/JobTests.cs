/*
 * Plays the game through text commands, as a player would, and checks what each screen shows, logs
 * and saves. Each test starts from GameTest's fresh boot at Intro. It then asserts on the active
 * scene, on lines in the host log, where audio, store, native and Android calls are recorded as
 * text, on the "look" listing of the scene, on PlayerPrefs, and on fields of game objects.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// One short test per job of DESIGN.md, played as a player would.
public class JobTests : GameTest
{
	[Fact]
	public void Job01_Boot_StartsHelpers_OnlineShowsPromotionOfflineGoesStraightOn()
	{
		Assert.Equal("Intro", Scene);
		Assert.Contains("MyGoogle.StartLogin", Log);
		Assert.Contains("IgaManager.Init", Log);
		Assert.DoesNotContain("ShowPromtion", Log);
		// Boots again with the internet reachable, so the promotion path runs this time.
		Boot(true);
		Assert.Equal("Intro", Scene);
		Assert.Contains("ADInfo.ShowNotice", Log);
		Assert.Contains("IgaManager.ShowPromtion: promotion ad", Log);
	}

	[Fact]
	public void Job02_Intro_ButtonsAndBackKey()
	{
		Do("click BtnRanking", "click BtnRate", "click BtnOtherGames", "click BtnShare");
		Assert.Contains("AudioSource.Play: BGM0 (loop)", Log);
		Assert.Contains("MyGoogle.OpenLeaderBoard: leaderboard", Log);
		Assert.Contains("Application.OpenURL: market://details?id=kr.lannonia.brickbreaker3", Log);
		Assert.Contains("Application.OpenURL: market://search?q=pub:LannoNia", Log);
		Assert.Contains("EXTRA_TEXT, I'm breaking bricks in this fun game. Come and play with me! https://play.google.com/store/apps/details?id=kr.lannonia.brickbreaker3", Log);
		Assert.Contains("ButtonColse", Do("click BtnSetting", "look"));
		Assert.DoesNotContain("ButtonColse", Do("click BtnSettingHide", "look"));
		// Back while settings are open only closes them; it does not quit.
		Do("click BtnSetting", "back");
		Assert.DoesNotContain("ButtonColse", Do("look"));
		Assert.False(Host.QuitRequested);
		// A second back from the bare intro schedules the three-day reminder and asks to quit.
		Do("back");
		Assert.Contains("SetAlarmThreeDays: reminder in 3 days: Your bricks are waiting for you. Come back and break them!", Log);
		Assert.True(Host.QuitRequested);
		// Quit only sets a host flag, so the test can go on playing afterwards.
		Do("load Intro", "click BtnPlay");
		Assert.Equal("Stage", Scene);
	}

	[Fact]
	public void Job03_Settings_MusicSpeedSavedAndBallSpeed()
	{
		// The second toggle picks music index 1, and that track starts at once.
		Do("click BtnSetting", "click togglePlay2");
		Assert.Equal(1, DataManager.miBGMIndex);
		Assert.Contains("AudioSource.Play: BGM1 (loop)", Log);
		Do("slide speedSlider 2");
		Assert.Equal(2, DataManager.miSpeedIndex);
		Assert.Equal(2, PlayerPrefs.GetInt("SPEED", -1));
		Do("click ButtonCredit", "click ButtonColse");
		Assert.Contains("Application.OpenURL: http://www.jewelbeat.com", Log);
		Assert.Equal(1, PlayerPrefs.GetInt("BGM", -1));
		Assert.DoesNotContain("ButtonColse", Do("look"));
		Play(0, 0);
		Do("touch ended 0", "wait 0.1");
		// "touch ended" launches the ball; 0.1 s later its speed must equal speed table entry 2,
		// to two decimal places.
		Assert.Equal(G.SPEED[2], Ball.GetComponent<Rigidbody2D>().velocity.magnitude, 2);
	}

	[Fact]
	public void Job04_StageSelect_TotalsOpenLevelAndBack()
	{
		// Times are in milliseconds. Stage 0 totals 61000 + 3600000 = 3661000 ms, which is 1 h 1
		// min 1 s and shows as 01:01:01. Stage 1 has no times and shows zeros.
		DataManager.playerData.stage[0, 0] = 61000;
		DataManager.playerData.stage[0, 1] = 3600000;
		string look = Do("click BtnPlay", "wait 0.1", "look");
		Assert.Contains("txtNumber: 01:01:01", look);
		Assert.Contains("txtAlphabet: 00:00:00", look);
		Do("click SelectStage1");
		Assert.Equal("Level", Scene);
		Assert.Equal(1, DataManager.miCurrentStage);
		Do("click ButtonBack", "click ButtonBack");
		Assert.Equal("Intro", Scene);
	}

	[Fact]
	public void Job05_LevelSelect_PagesLocksSwipesAndOpen()
	{
		// 12345 ms on level 0 of stage 1 is shown as 00:12:345.
		DataManager.playerData.stage[1, 0] = 12345;
		string look = Do("click BtnPlay", "click SelectStage1", "wait 0.1", "look");
		Assert.Contains("txtSubTitle: ALPHABET", look);
		// Stage 1 has two level pages. The later asserts show it has 26 levels: 25 on the first
		// page and one on the last.
		Assert.Contains("SetPage0 SetPage1 ", look);
		Assert.DoesNotContain("SetPage2", look);
		Assert.Equal(40f, Find<Button>("SetPage0").transform.localPosition.x);
		Assert.Equal(Color.white, Find<Button>("SetPage0").GetComponentInChildren<Text>().color);
		ButtonLevel b0 = Find<ButtonLevel>("BtnLevel0");
		Assert.Equal("1", b0.txtLevel.text);
		Assert.Equal("00:12:345", b0.txtRecord.text);
		// Level 0 has a time and is open, level 1 is open as the next to play, and level 2 is
		// still locked.
		Assert.False(b0.objLock.activeSelf);
		Assert.False(Find<ButtonLevel>("BtnLevel1").objLock.activeSelf);
		Assert.True(Find<ButtonLevel>("BtnLevel2").objLock.activeSelf);
		// Clicking a locked level keeps the player on the Level scene.
		Do("click BtnLevel2");
		Assert.Equal("Level", Scene);
		// Two left swipes: the second stays on the stage's last page.
		Do("touch began 0", "touch ended -1.5", "touch began 0", "touch ended -1.5");
		Assert.Equal(Color.white, Find<Button>("SetPage1").GetComponentInChildren<Text>().color);
		Assert.Equal(new[] { "BtnLevel25" }, UnityEngine.Object.FindObjectsOfType<ButtonLevel>().Select(b => b.name));
		// A right swipe goes back to the first page, where BtnLevel24 exists again.
		Do("touch began 0", "touch ended 1.5");
		Assert.NotNull(Find<ButtonLevel>("BtnLevel24"));
		Do("click SetPage1", "click SetPage0", "click BtnLevel1");
		Assert.Equal("Game", Scene);
		Assert.Equal(1, DataManager.miCurrentLevel);
		// Opened on the one-level last page, the first page still shows all 25.
		DataManager.miCurrentLevel = 25;
		Do("load Level", "click SetPage0");
		Assert.Equal(25, UnityEngine.Object.FindObjectsOfType<ButtonLevel>().Length);
		Do("click ButtonBack");
		Assert.Equal("Stage", Scene);
	}

	[Fact]
	public void Job06_Play_BricksPaddleTimerDragFireAndScore()
	{
		Play(0, 0);
		string look = Do("look");
		Assert.Contains("txtLevel: NUMBER - 0", look);
		Assert.Contains("Brick=150", look);
		Do("touch began 0", "touch moved 0.5");
		// A drag of 0.5 units from a touch at 0 leaves the paddle at x 0.65, checked to three
		// places.
		Assert.Equal(0.65f, Paddle.transform.position.x, 3);
		Do("touch ended 0.5", "wait 1.2");
		// After 1.2 s of play, 150 - 2 = 148 bricks are left and the score is 30.
		Assert.Equal(30, Game.instance.miScore);
		Assert.Equal(148, Game.instance.listBrick.Count);
		Assert.Contains("AudioSource.PlayOneShot: HIT", Log);
		Assert.StartsWith("00:01", Txt("txtCurrent"));
		// 09:00:000 is 540000 ms, the best shown for a level with no record.
		Assert.Equal("BEST: 09:00:000", Txt("txtBest"));
	}

	[Fact]
	public void Job07_Items_CaughtByPaddleShowInHud()
	{
		// A fixed seed makes the random parts of item pickups repeat from run to run.
		UnityEngine.Random.InitState(1);
		Play(0, 0);
		Game g = Game.instance;
		foreach (GameObject pf in new[] { g.pfItemShield, g.pfItemMissile, g.pfItemMulti, g.pfItemSuper, g.pfItemMagnet, g.pfItemNuclear })
		{
			// Each item prefab is dropped at y -3.85, and 0.1 s is given for the paddle to take it
			// before the next one.
			UnityEngine.Object.Instantiate(pf, new Vector3(0f, -3.85f, 0f), Quaternion.identity);
			Do("wait 0.1");
		}
		string look = Do("look");
		Assert.Contains("txtShield: x1", look);
		Assert.True(g.objLifeBar.activeSelf);
		Assert.Contains("Ball=2", look);
		Assert.Contains("Missile=", look);
		// The super item gives the ball damage 100 and turns every brick into a trigger, so the
		// ball passes through them.
		Assert.Equal(100, Ball.GetComponent<Ball2D>().miDamage);
		Assert.True(g.listBrick.Cast<GameObject>().All(b => b.GetComponent<BoxCollider2D>().isTrigger));
		ItemInfo hud = ItemInfo.instance;
		foreach (GameObject o in new[] { hud.objPower, hud.objMagnetic, hud.objMissile, hud.objNuclear })
			Assert.True(o.activeSelf);
		// Some time has passed since the pickup, so the power bar must already be below full but
		// above 0.8.
		float fill = hud.scriptPower.progressBar.fillAmount;
		Assert.InRange(fill, 0.8f, 0.99f);
		// After 5.2 s more, the nuclear item has been fired and its HUD icon has gone.
		Assert.Contains("Nuclear=1", Do("wait 5.2", "look"));
		Assert.False(hud.objNuclear.activeSelf);
		Assert.Contains("AudioSource.PlayOneShot: LAUNCH", Log);
		// One launch leaves 2 guide missiles. Two more use them up, and the launch button leaves
		// the listing.
		Assert.Contains("GMissile=1", Do("click LaunchGuideMissile", "look"));
		Assert.Equal("2", Txt("txtGuideMissile"));
		Do("click LaunchGuideMissile", "click LaunchGuideMissile");
		Assert.DoesNotContain("LaunchGuideMissile", Do("look"));
	}

	[Fact]
	public void Job08_Pause_ButtonAndBack_ResumeAtNormalRate_ButtonsAndMain()
	{
		Play(0, 0);
		Do("click ShowPause");
		// The current time must not move while paused, even after a second of waiting.
		string frozen = Txt("txtCurrent");
		Assert.Contains("BtnResume", Do("wait 1", "look"));
		Assert.Equal(frozen, Txt("txtCurrent"));
		Do("click BtnResume", "wait 0.5");
		Assert.DoesNotContain("BtnResume", Do("look"));
		// After resume, one second of waiting must add 1000 ms to the record, give or take 20, so
		// time runs at normal rate again.
		int t0 = Game.instance.GetRecord();
		Do("wait 1");
		Assert.InRange(Game.instance.GetRecord() - t0, 980, 1020);
		// Back during play opens the pause popup and sets the time scale to 0; a second back
		// resumes.
		Assert.Contains("BtnResume", Do("back", "look"));
		Assert.Equal(0f, Time.timeScale);
		Do("back", "wait 0.5");
		Assert.DoesNotContain("BtnResume", Do("look"));
		Do("click ShowPause", "click BtnLeader", "click BtnRate", "click BtnShare", "click BtnMore");
		Assert.Contains("MyGoogle.OpenLeaderBoard: all leaderboards", Log);
		Assert.Contains("Application.OpenURL: market://details?id=kr.lannonia.brickbreaker3", Log);
		Assert.Contains("Application.OpenURL: market://search?q=pub:LannoNia", Log);
		Assert.Contains("EXTRA_TEXT, I'm breaking", Log);
		// Main from the pause popup goes to Stage and restores the time scale to 1.
		Do("click BtnMain");
		Assert.Equal("Stage", Scene);
		Assert.Equal(1f, Time.timeScale);
	}

	// Breaks every brick at once, as a super ball would.
	protected static void BreakAll(bool grayToo = true)
	{
		// Iterates a copy, because breaking a brick takes it out of listBrick.
		foreach (GameObject b in Game.instance.listBrick.ToArray())
			if (grayToo || !b.GetComponent<Blocks>().isGray) b.GetComponent<Blocks>().ReduceLife(100);
	}

	[Fact]
	public void Job09_Clear_PopupRecordSavedNextAndBack()
	{
		Play(0, 0);
		Do("touch ended 0", "wait 1");
		BreakAll();
		Do("wait 0.1");
		// Right after the clear, the game runs at quarter speed; 2.5 s later it is back at 1.
		Assert.Equal(0.25f, Time.timeScale);
		string look = Do("wait 2.5", "look");
		Assert.Equal(1f, Time.timeScale);
		Assert.Contains("BtnPlayNext", look);
		// The argument order is reversed on purpose: the shown phrase must be a substring of this
		// list of phrases.
		Assert.Contains(Txt("txtCelebrate"), "Great job! Awesome! Perfect clear! You did it! Nice breaking! Fantastic!");
		Assert.Contains("txtLevel: NEXT : NUMBER - 1", look);
		int rec = Game.instance.GetRecord();
		Assert.InRange(rec, 1000, 2000);
		// For example, a record of 1234 ms shows as 0:01.234.
		Assert.Equal(string.Format("0:{0:D2}.{1:D3}", rec / 1000, rec % 1000), Txt("txtRecord"));
		Assert.True(Game.instance.popClear.GetComponent<PopClear>().objBest.activeSelf);
		Assert.Equal(rec, DataManager.playerData.stage[0, 0]);
		// RECORD0 is a comma list for stage 0. Level 0 holds the new record, and level 1 still
		// holds its starting 540000 ms.
		Assert.StartsWith(rec + ",540000", PlayerPrefs.GetString("RECORD0"));
		// Back on the clear popup sets the quit flag and the reminder, yet the popup's buttons
		// still work.
		Do("back");
		Assert.Contains("reminder in 3 days: Your bricks are waiting for you. Come back and break them!", Log);
		Assert.True(Host.QuitRequested);
		Do("click BtnPlayNext");
		Assert.Equal("Game", Scene);
		Assert.Equal(1, DataManager.miCurrentLevel);
	}

	[Fact]
	public void Job10_GameOver_ShakePopupReplayAndMain()
	{
		Play(0, 0);
		// Launches the ball, then drags the paddle 3 units aside so the ball is missed and the
		// game is lost.
		Do("touch ended 0", "touch began 0", "touch moved 3", "wait 1.5");
		Game g = Game.instance;
		Assert.True(g.objCamGray.activeSelf);
		// The camera is shaken away from (0, 0, -10) during the loss and is back there a second
		// later.
		Assert.NotEqual(new Vector3(0f, 0f, -10f), g.objCamMain.transform.position);
		Assert.Contains("AudioSource.PlayOneShot: GAMEOVER", Log);
		string look = Do("wait 1", "look");
		Assert.Equal(new Vector3(0f, 0f, -10f), g.objCamMain.transform.position);
		Assert.Contains("BtnReplay", look);
		Assert.Contains("txtLevel: NUMBER - 0", look);
		// Same reversed order as in the clear test: the phrase must be found inside this list.
		Assert.Contains(Txt("txtCheerUp"), "So close! Try again! Don't give up! You can do it! One more time! Almost there, keep going!");
		Do("click BtnLeaderBoard", "click BtnRate", "click BtnShare", "click BtnMore");
		Assert.Contains("MyGoogle.OpenLeaderBoard: all leaderboards", Log);
		Assert.Contains("EXTRA_TEXT, I'm breaking", Log);
		Assert.Contains("Application.OpenURL: market://search?q=pub:LannoNia", Log);
		Do("click BtnReplay", "wait 1");
		Assert.Equal("Game", Scene);
		Assert.Contains("Brick=150", Do("look"));
		Do("touch ended 0", "touch began 0", "touch moved 3", "wait 2.5", "click BtnMain");
		Assert.Equal("Stage", Scene);
	}

	[Fact]
	public void Job11_Review_RateOrLaterThenNextLevel()
	{
		DataManager.miCurrentLevel = 3;
		// Later goes on to the game without marking the review.
		Do("load Review", "click BtnLater");
		Assert.Equal("Game", Scene);
		Assert.False(DataManager.mbReviewed);
		// Rate opens the store page, sets mbReviewed and saves REVIEWED as 1; the game that
		// follows opens level 3.
		Do("load Review", "click BtnRate");
		Assert.Equal("Game", Scene);
		Assert.True(DataManager.mbReviewed);
		Assert.Equal(1, PlayerPrefs.GetInt("REVIEWED", 0));
		Assert.Contains("Application.OpenURL: market://details?id=kr.lannonia.brickbreaker3", Log);
		Assert.Contains("txtLevel: NUMBER - 3", Do("wait 1", "look"));
	}

	[Fact]
	public void Job12_MapViewer_InfoMoveExitTwiceAndBack()
	{
		DataManager.playerData.stage[0, 1] = 5000;
		string look = Do("load MapGenerator", "wait 0.1", "look");
		// The level-1 time of 5000 ms puts index 1 under Record. Every other level of stage 0 is
		// listed under No Record.
		Assert.Contains("txtDebug: Map Index : 0, 0 | Total Block : 150 | Record : 1 | No Record : 0, 2, 3, 4, 5, 6, 7, 8, 9", look);
		Assert.Contains("Brick=150", look);
		Assert.Contains("Map Index : 0, 1 | Total Block : 82", Do("click ButtonRight", "look"));
		Assert.Contains("Map Index : 0, 0 |", Do("click ButtonLeft", "look"));
		// The first exit only shows a toast; a second one, here 2 s later, leaves to Stage.
		Do("click ButtonExit");
		Assert.Contains("NativeMgr.ShowToast: Press Back One More Time To Main", Log);
		Do("wait 2", "click ButtonExit");
		Assert.Equal("Stage", Scene);
		Do("load MapGenerator", "back");
		// Back in the map viewer sends the activity to the background and finishes it. Both appear
		// as logged Android calls.
		Assert.Contains("Android: com.unity3d.player.UnityPlayer.currentActivity.moveTaskToBack(True)", Log);
		Assert.Contains("Android: com.unity3d.player.UnityPlayer.currentActivity.finish()", Log);
	}

	[Fact]
	public void Job13_UModule_ShareCaptureToastAndReminders()
	{
		UModule m = UModule.instance;
		// With no screenshot taken yet, sharing shows a toast and attaches no image.
		m.SendShareCaptureNoRecord();
		Assert.Contains("NativeMgr.ShowToast: There is no captured image.", Log);
		Assert.DoesNotContain("EXTRA_STREAM", Log);
		// The capture is written as screenshot.png in this test's preferences folder.
		m.CaptureScreen();
		Assert.True(File.Exists(Path.Combine(dir, "screenshot.png")));
		m.SendShareCaptureWithRecord();
		Assert.Contains("FileProvider.getUriForFile(com.unity3d.player.UnityPlayer.currentActivity, kr.lannonia.brickbreaker3.fileprovider, java.io.File)", Log);
		Assert.Contains("putExtra(android.content.Intent.EXTRA_STREAM, androidx.core.content.FileProvider.getUriForFile()", Log);
		Assert.Contains("addFlags(", Log);
		Assert.Contains("setType(image/png)", Log);
		Assert.Contains("startActivity", Log);
		m.SendShare("T", "hello");
		Assert.Contains("putExtra(android.content.Intent.EXTRA_TEXT, hello)", Log);
		m.ShowToast("hi");
		m.SetAlarm("later", 7, 1000);
		m.RemoveAlarm(7);
		Assert.Contains("NativeMgr.ShowToast: hi", Log);
		Assert.Contains("NativeMgr.SetAlarm: reminder 7 in 1000 ms: later", Log);
		Assert.Contains("NativeMgr.RemoveAlarm: reminder 7", Log);
	}

	[Fact]
	public void Job14_VisualSound_ButtonGrowsWithToneAndShrinksInSilence()
	{
		Do("wait 0.1");
		AudioSource bgm = SoundManager.Instance.audioBGM;
		// One second of a 200 Hz sine at amplitude 0.5: 48000 samples at 48000 per second.
		float[] tone = new float[48000];
		for (int i = 0; i < tone.Length; i++) tone[i] = 0.5f * Mathf.Sin(2f * Mathf.PI * 200f * i / 48000f);
		AudioClip clip = AudioClip.Create("tone", tone.Length, 1, 48000, false);
		clip.SetData(tone, 0);
		bgm.clip = clip;
		bgm.loop = true;
		bgm.Play();
		Do("wait 1");
		Image img = Find<Button>("BtnPlay").GetComponent<Image>();
		// While the tone plays, the play button must reach 240 units wide; after a second of
		// silence it must be back to 180.
		Assert.Equal(240f, img.rectTransform.sizeDelta.x, 0);
		bgm.Stop();
		Do("wait 1");
		Assert.Equal(180f, img.rectTransform.sizeDelta.y, 0);
	}
}
