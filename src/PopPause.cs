/*
 * Pause popup: its level text is set once in Awake, a click sound plays each time it is enabled,
 * and its buttons resume play, return to the stage screen, or open external pages.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PopPause : MonoBehaviour {
	public UnityEngine.UI.Text txtLevel;

	void Awake() {
		SetText ();
	}

	void OnEnable() {
		SoundManager.Instance.PlayButton();
	}

	void SetText() {
		txtLevel.text = G.STAGE_NAME [DataManager.miCurrentStage] + " - " + G.LEVEL_NAME [DataManager.miCurrentStage, DataManager.miCurrentLevel];
	}

	public void BtnResume() {
		SoundManager.Instance.PlayButton();
		Time.timeScale = 1f;
		// Invoke counts scaled time, which is why timeScale is restored before the 0.3-second
		// delay that lets DelayCall ask Game to hide the popup.
		Invoke ("DelayCall", 0.3f);
	}

	public void BtnLeader() {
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

	public void DelayCall() {
		Game.instance.HidePause ();
	}

	public void BtnMain() {
		SoundManager.Instance.PlayButton();
		Time.timeScale = 1f;
		CheckAdShow ();
		SceneManager.LoadScene("Stage");
	}

	void CheckAdShow() {
		if (DataManager.miPlayCount % ADInfo.Instance.miFrequency == 0) {
			ADInfo.Instance.Show ();
		}
	}
}
