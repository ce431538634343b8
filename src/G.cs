/*
 * Holds fixed tables shared by the game: stage names with each stage's real level count, level
 * names by [stage, level], ball speeds by speed index, and ball and trail colours.
 */
using UnityEngine;

/// <summary>
/// Game constants.
/// </summary>
public class G
{
	public static readonly string[] STAGE_NAME = { "NUMBER", "ALPHABET", "FLAG" };
	/// <summary>
	/// Stage 0 has 10 levels, stage 1 has 26 and stage 2 has 4. LEVEL_NAME rows are padded to 26,
	/// the largest count.
	/// </summary>
	public static readonly int[] COUNT_PER_STAGE = { 10, 26, 4 };

	// [stage, level]; unused slots are empty.
	public static readonly string[,] LEVEL_NAME = {
		{ "0", "1", "2", "3", "4", "5", "6", "7", "8", "9", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "" },
		{ "A", "B", "C", "D", "E", "F", "G", "H", "I", "J", "K", "L", "M", "N", "O", "P", "Q", "R", "S", "T", "U", "V", "W", "X", "Y", "Z" },
		{ "FRANCE", "GERMANY", "ITALY", "JAPAN", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "" },
	};

	// Ball speed by speed index.
	public static readonly float[] SPEED = { 4f, 5f, 6f };
	/// <summary>
	/// Each super speed is one more than the normal speed at the same index, e.g. index 1 gives 5
	/// and 6.
	/// </summary>
	public static readonly float[] SPEED_SUPER = { 5f, 6f, 7f };

	public static readonly Color COLOR_SUPER = new Color(1f, 0.3f, 0.2f, 1f);
	public static readonly Color COLOR_SUPER_TRAIL = new Color(1f, 0.5f, 0f, 0.8f);
	public static readonly Color COLOR_NORMAL_TRAIL = new Color(1f, 1f, 1f, 0.5f);

	// By ball damage 0..10, white to red.
	public static readonly Color[] COLOR_BALL = {
		new Color(1f, 1f, 1f, 1f),
		new Color(1f, 1f, 1f, 1f),
		new Color(1f, 1f, 0.8f, 1f),
		new Color(1f, 1f, 0.6f, 1f),
		new Color(1f, 1f, 0.4f, 1f),
		new Color(1f, 0.9f, 0.3f, 1f),
		new Color(1f, 0.8f, 0.2f, 1f),
		new Color(1f, 0.7f, 0.2f, 1f),
		new Color(1f, 0.55f, 0.2f, 1f),
		new Color(1f, 0.4f, 0.2f, 1f),
		new Color(1f, 0.3f, 0.2f, 1f),
	};

	/// <summary>
	/// Eleven entries, indexed by damage 0 to 10 like COLOR_BALL, with alpha rising from 0.5 to
	/// 0.8.
	/// </summary>
	public static readonly Color[] COLOR_TRAIL = {
		new Color(1f, 1f, 1f, 0.5f),
		new Color(1f, 1f, 1f, 0.5f),
		new Color(1f, 1f, 0.8f, 0.55f),
		new Color(1f, 1f, 0.6f, 0.6f),
		new Color(1f, 1f, 0.4f, 0.6f),
		new Color(1f, 0.9f, 0.3f, 0.65f),
		new Color(1f, 0.8f, 0.2f, 0.7f),
		new Color(1f, 0.7f, 0.1f, 0.7f),
		new Color(1f, 0.6f, 0f, 0.75f),
		new Color(1f, 0.55f, 0f, 0.8f),
		new Color(1f, 0.5f, 0f, 0.8f),
	};
}
