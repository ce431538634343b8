/*
 * Level-clear popup. On enable it saves the finish time, advances DataManager to the next level
 * and fills in the texts; its buttons then load scenes. tempCurrentStage and tempCurrentLevel keep
 * the cleared position so BtnRetry can replay it after OnEnable has moved on.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PopClear : MonoBehaviour {
	public UnityEngine.UI.Text txtCelebrate;
	public GameObject objBest;
	public UnityEngine.UI.Text txtRecord;
	public UnityEngine.UI.Text txtLevel;

	bool	mbGoToStage;
	int		tempCurrentLevel;
	int		tempCurrentStage;
	int		miRecord;

	void OnEnable() {
		SoundManager.Instance.PlayButton();
		tempCurrentStage = DataManager.miCurrentStage;
		tempCurrentLevel = DataManager.miCurrentLevel;
		miRecord = Game.instance.GetRecord ();

		DataManager.Instance.UpdateRecord (miRecord);

		DataManager.miCurrentLevel++;
		// The level advances only within the stage; past the last level it is set back to the
		// cleared one and mbGoToStage sends play to the stage screen. Example: with 20 levels,
		// clearing index 19 gives 20, so it reverts to 19.
		if (DataManager.miCurrentLevel >= G.COUNT_PER_STAGE[DataManager.miCurrentStage]) { // 마지막 단계           
			DataManager.miCurrentLevel = tempCurrentLevel;
			mbGoToStage = true;
		}
		Game.instance.RedrawBricks ();
		SetText ();
	}

	void SetText() {
		txtCelebrate.text = TransLoader.Instance().GetRandomSuccess();
		// Reads the already advanced level, so this names the next level.
		txtLevel.text = "NEXT : " + G.STAGE_NAME [DataManager.miCurrentStage] + " - " + G.LEVEL_NAME [DataManager.miCurrentStage, DataManager.miCurrentLevel];

		// miRecord is in milliseconds. Example: 83456 gives millis 456, seconds 23, minutes 1, shown as
		// "1:23.456".
		int millis = miRecord % 1000;
		int seconds = (miRecord / 1000) % 60;
		int minutes = miRecord / 60000;
		if (miRecord < DataManager.miCurrentBest) {
			objBest.SetActive (true);
		} else {
			objBest.SetActive (false);
		}
		txtRecord.text = string.Format ("{0}:{1:D2}.{2:D3}", minutes, seconds, millis);
	}

	public void BtnPlayNext() {
		SoundManager.Instance.PlayButton();
		Time.timeScale = 1f;
		if (mbGoToStage) {
			CheckAdShow ();
			SceneManager.LoadScene("Stage");
		} else {
			if (DataManager.mbReviewed == false) {
				// Before a review is recorded, reaching level 3 or any multiple of 10 opens the
				// Review scene instead, skipping the ad check.
				if (DataManager.miCurrentLevel == 3 || DataManager.miCurrentLevel % 10 == 0) {
					SceneManager.LoadScene ("Review");
					return;
				}
			}
			CheckAdShow ();
			SceneManager.LoadScene ("Game");
		}
	}

	public void BtnRetry() {
		SoundManager.Instance.PlayButton();
		Time.timeScale = 1f;
		DataManager.miCurrentStage = tempCurrentStage;
		DataManager.miCurrentLevel = tempCurrentLevel;
		CheckAdShow ();
		SceneManager.LoadScene ("Game");
	}

	void CheckAdShow() {
		// An ad shows when the play count is a multiple of miFrequency; a miFrequency of 0 throws
		// DivideByZeroException.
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
