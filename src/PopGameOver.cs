/*
 * Game-over popup: when enabled it redraws the bricks and shows a random encouragement with the
 * current stage and level names. Its buttons replay the level, return to the stage screen, or open
 * sharing, rating and leaderboard. Unlike the clear popup it leaves DataManager's stage and level
 * unchanged, so Replay reloads the same level.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PopGameOver : MonoBehaviour {
	public UnityEngine.UI.Text txtCheerUp;
	public UnityEngine.UI.Text txtLevel;

	void OnEnable() {
		SoundManager.Instance.PlayButton();
		Game.instance.RedrawBricks ();
		SetText ();
	}

	void SetText() {
		txtCheerUp.text = TransLoader.Instance().GetRandomFail();
		txtLevel.text = G.STAGE_NAME [DataManager.miCurrentStage] + " - " + G.LEVEL_NAME [DataManager.miCurrentStage, DataManager.miCurrentLevel];
	}

	public void BtnReplay() {
		SoundManager.Instance.PlayButton();
		CheckAdShow ();
		// Time.timeScale persists across scene loads, so it is reset to 1 before loading.
		Time.timeScale = 1f;
		SceneManager.LoadScene("Game");
	}

	void CheckAdShow() {
		if (DataManager.miPlayCount % ADInfo.Instance.miFrequency == 0) {
			ADInfo.Instance.Show ();
		}
	}

	public void BtnLeaderBoard() {
		SoundManager.Instance.PlayButton();
		MyGoogle.Instance.OpenLeaderBoard ();
	}

	public void BtnRate() {
		SoundManager.Instance.PlayButton();
		Application.OpenURL("market://details?id=kr.lannonia.brickbreaker3");
	}
	
	public void BtnShare() {
		SoundManager.Instance.PlayButton();
		UModule.instance.SendShare("Brick Breaker 3", TransLoader.Instance ().GetStringAtIndex (11) + " https://play.google.com/store/apps/details?id=kr.lannonia.brickbreaker3");
	}

	public void BtnMore() {
		SoundManager.Instance.PlayButton();
		Application.OpenURL("market://search?q=pub:LannoNia");
	}

	public void BtnMain() {
		SoundManager.Instance.PlayButton();
		Time.timeScale = 1f;
		CheckAdShow ();
		SceneManager.LoadScene("Stage");
	}
}
