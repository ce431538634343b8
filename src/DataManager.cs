using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Best time in ms per [stage, level]; 540000 means no record.
/// </summary>
public class PlayerData
{
	public int[,] stage;
}

/// <summary>
/// Play state shared across scenes, and the settings and records kept in PlayerPrefs.
/// </summary>
public class DataManager
{
	public const int NO_RECORD = 540000;
	const int STAGE_COUNT = 3;
	const int LEVEL_COUNT = 100;

	static DataManager mInstance;
	public static DataManager Instance
	{
		get
		{
			if (null == mInstance)
				mInstance = new DataManager();
			return mInstance;
		}
	}

	public static int miCurrentStage;
	public static int miCurrentLevel;
	public static int miPlayCount;
	public static int miSpeedIndex = 1;
	public static int miBGMIndex = 0;
	public static int miUserLevel;
	public static int miCurrentBest;
	public static bool mbLoaded;
	public static bool mbReviewed;
	public static PlayerData playerData = NewPlayerData();

	static int miBestScore;

	// Every slot starts as "no record", so scenes work before LoadPref.
	static PlayerData NewPlayerData()
	{
		PlayerData data = new PlayerData();
		data.stage = new int[STAGE_COUNT, LEVEL_COUNT];
		for (int s = 0; s < STAGE_COUNT; s++)
			for (int l = 0; l < LEVEL_COUNT; l++)
				data.stage[s, l] = NO_RECORD;
		return data;
	}

	public void LoadPref()
	{
		miBGMIndex = PlayerPrefs.GetInt("BGM", 0);
		miSpeedIndex = PlayerPrefs.GetInt("SPEED", 1);
		mbReviewed = PlayerPrefs.GetInt("REVIEWED", 0) == 1;
		miBestScore = PlayerPrefs.GetInt("BEST_SCORE", 0);

		// One key per stage, the 100 records comma-joined.
		for (int s = 0; s < STAGE_COUNT; s++)
		{
			string[] records = PlayerPrefs.GetString("RECORD" + s, "").Split(',');
			for (int l = 0; l < LEVEL_COUNT; l++)
			{
				int ms;
				if (l < records.Length && int.TryParse(records[l], out ms))
					playerData.stage[s, l] = ms;
				else
					playerData.stage[s, l] = NO_RECORD;
			}
		}

		mbLoaded = true;
	}

	public void SavePref()
	{
		PlayerPrefs.SetInt("BGM", miBGMIndex);
		PlayerPrefs.SetInt("SPEED", miSpeedIndex);
		PlayerPrefs.SetInt("REVIEWED", mbReviewed ? 1 : 0);
		PlayerPrefs.SetInt("BEST_SCORE", miBestScore);

		for (int s = 0; s < STAGE_COUNT; s++)
		{
			string[] records = new string[LEVEL_COUNT];
			for (int l = 0; l < LEVEL_COUNT; l++)
				records[l] = playerData.stage[s, l].ToString();
			PlayerPrefs.SetString("RECORD" + s, string.Join(",", records));
		}

		PlayerPrefs.Save();
	}

	// Keeps the faster time of the current level; miCurrentBest stays as it was for PopClear.
	public void UpdateRecord(int _ms)
	{
		if (_ms < playerData.stage[miCurrentStage, miCurrentLevel])
			playerData.stage[miCurrentStage, miCurrentLevel] = _ms;

		miUserLevel = miCurrentLevel + 1;
		SavePref();
	}

	public void SetBestScore(int _score)
	{
		if (_score <= miBestScore)
			return;

		miBestScore = _score;
		SavePref();
	}

	public int GetTotalTime(int _stage)
	{
		int total = 0;
		for (int l = 0; l < LEVEL_COUNT; l++)
		{
			if (playerData.stage[_stage, l] != NO_RECORD)
				total += playerData.stage[_stage, l];
		}
		return total;
	}

	public string GetMapList()
	{
		return "Record : " + GetLevelNames(true);
	}

	public string GetUnUsedList()
	{
		return "No Record : " + GetLevelNames(false);
	}

	// Level names of the current stage that have (or lack) a record.
	string GetLevelNames(bool _recorded)
	{
		List<string> names = new List<string>();
		for (int l = 0; l < G.COUNT_PER_STAGE[miCurrentStage]; l++)
		{
			if ((playerData.stage[miCurrentStage, l] != NO_RECORD) == _recorded)
				names.Add(G.LEVEL_NAME[miCurrentStage, l]);
		}
		return string.Join(", ", names.ToArray());
	}
}
