using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Review scene: rate now (remembered, never asked again) or later; both go on to Game.
/// </summary>
public class Review : MonoBehaviour
{
	public void BtnRate()
	{
		SoundManager.Instance.PlayButton();
		DataManager.mbReviewed = true;
		DataManager.Instance.SavePref();
		Application.OpenURL("market://details?id=kr.lannonia.brickbreaker3");
		SceneManager.LoadScene("Game");
	}

	public void BtnLater()
	{
		SoundManager.Instance.PlayButton();
		SceneManager.LoadScene("Game");
	}
}
