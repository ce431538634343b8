/*
 * Collects Play Games leaderboard and achievement identifiers as compile-time constants so other
 * code refers to each ID by name.
 */
using UnityEngine;

public static class ConstGPG {
	
	/// <summary>
	/// Leaderboard and achievement constants are interleaved rather than grouped, so the name
	/// prefix, not the position, tells which kind each one is; as const values they are inlined
	/// wherever they are used.
	/// </summary>
	public const string	leaderboard_numbers									= "YOUR_LEADERBOARD_NUMBERS_ID";
	
	public const string achievement_symbol_mania                            = "YOUR_ACHIEVEMENT_SYMBOL_MANIA_ID";
	public const string achievement_flag_mania                              = "YOUR_ACHIEVEMENT_FLAG_MANIA_ID";
	public const string achievement_flag_specialist                         = "YOUR_ACHIEVEMENT_FLAG_SPECIALIST_ID";
	public const string achievement_philologist                             = "YOUR_ACHIEVEMENT_PHILOLOGIST_ID";
	
	
	public const string leaderboard_alphabet                                = "YOUR_LEADERBOARD_ALPHABET_ID";
	public const string leaderboard_flags                                   = "YOUR_LEADERBOARD_FLAGS_ID";
	public const string achievement_number_mania                            = "YOUR_ACHIEVEMENT_NUMBER_MANIA_ID";
	public const string achievement_mathematician                           = "YOUR_ACHIEVEMENT_MATHEMATICIAN_ID";
}
