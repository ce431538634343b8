using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Reads a level's map from Resources/Map/stage{N}: level after level a block of 20 lines of 23
/// cells, blank lines skipped. '.' is empty and a hex digit 1-E is the colour code for Blocks.Init.
/// </summary>
public class PatternLoader {

	const int COLS = 23;
	const int ROWS = 20;

	private static PatternLoader mInstance = null;

	private int[] miaMapData = new int[COLS * ROWS];

	public static PatternLoader Instance() {
		if (null == mInstance) {
			mInstance = new PatternLoader();
		}
		return mInstance;
	}

	/// <summary>
	/// Fills the map of that stage and level; a missing file or level leaves it empty (all 0).
	/// </summary>
	public void Load(int _stage, int _level) {
		miaMapData = new int[COLS * ROWS];

		TextAsset txtMap = Resources.Load<TextAsset>("Map/stage" + _stage);
		if (null == txtMap) {
			Debug.LogError("PatternLoader: no map for stage " + _stage);
			return;
		}

		// Keep only the non-blank lines.
		string[] lines = txtMap.text.Split('\n');
		List<string> listLine = new List<string>();
		foreach (string line in lines) {
			string s = line.Trim();
			if (s.Length > 0) {
				listLine.Add(s);
			}
		}

		int start = _level * ROWS;
		if (_level < 0 || start + ROWS > listLine.Count) {
			Debug.LogError("PatternLoader: no level " + _level + " in stage " + _stage);
			return;
		}

		for (int row = 0; row < ROWS; row++) {
			string s = listLine[start + row];
			for (int col = 0; col < COLS && col < s.Length; col++) {
				miaMapData[row * COLS + col] = GetCode(s[col]);
			}
		}
	}

	public int[] GetMapData() {
		return miaMapData;
	}

	// '.' and anything unknown are 0, hex digits their value.
	int GetCode(char _c) {
		if (_c >= '1' && _c <= '9') return _c - '0';
		if (_c >= 'A' && _c <= 'E') return _c - 'A' + 10;
		if (_c >= 'a' && _c <= 'e') return _c - 'a' + 10;
		return 0;
	}
}
