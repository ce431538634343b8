using UnityEngine;

/// <summary>
/// String table from Resources/Trans/en, one string per line.
/// Lines 0-5 success, 6-10 fail, 11 share text, 12 reminder.
/// </summary>
public class TransLoader
{
	static TransLoader mInstance;

	string[] mStrings;

	public static TransLoader Instance()
	{
		if (null == mInstance)
			mInstance = new TransLoader();
		return mInstance;
	}

	public void Load()
	{
		TextAsset asset = Resources.Load<TextAsset>("Trans/en");
		mStrings = asset.text.Replace("\r", "").Split('\n');
	}

	public string GetStringAtIndex(int _index)
	{
		return mStrings[_index];
	}

	public string GetRandomSuccess()
	{
		return GetStringAtIndex(UnityEngine.Random.Range(0, 6));
	}

	public string GetRandomFail()
	{
		return GetStringAtIndex(UnityEngine.Random.Range(6, 11));
	}
}
