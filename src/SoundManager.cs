using UnityEngine;

/// <summary>
/// Music and effect player kept across scenes. The music source sits on the first child so
/// VisualSound finds it with GetComponentInChildren.
/// </summary>
public class SoundManager : MonoBehaviour
{
	public static SoundManager Instance = null;

	public AudioSource audioBGM;
	public AudioSource audioEffect;
	public AudioClip[] clipBGM;		// 3 tracks
	public AudioClip[] clipEffect;	// in enumSound order

	void Awake()
	{
		if (null == Instance)
		{
			Instance = this;
		}
		else if (this != Instance)
		{
			Destroy(gameObject);
			return;
		}

		DontDestroyOnLoad(gameObject);
	}

	public void PlayBGM()
	{
		audioBGM.clip = clipBGM[DataManager.miBGMIndex];
		audioBGM.loop = true;
		audioBGM.Play();
	}

	public void PlayEffect(enumSound _sound)
	{
		audioEffect.PlayOneShot(clipEffect[(int)_sound]);
	}

	public void PlayButton()
	{
		PlayEffect(enumSound.BUTTON);
	}
}
