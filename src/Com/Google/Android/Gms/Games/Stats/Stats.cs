/*
 * Declares a stats contract. loadPlayerStats takes a GoogleApiClient and a bool flag and returns a
 * PendingResult of a load result object. Stats_LoadPlayerStatsResult extends Result, so a caller
 * can check getStatus before reading getPlayerStats.
 */
using GooglePlayGames;
using UnityEngine.SocialPlatforms;
using GooglePlayGames.BasicApi;
using Com.Google.Android.Gms.Common.Api;
using Com.Google.Android.Gms.Common;
using Com.Google.Android.Gms.Games;
using Com.Google.Android.Gms.Games.Achievement;
using Com.Google.Android.Gms.Games.Stats;
using Com.Google.Android.Gms.Games.Leaderboard;
using Com.Google.Android.Gms.Plus;
using Com.Google.Android.Gms.Games.Multiplayer;
using Com.Google.Android.Gms.Games.Multiplayer.Realtime;
using UnityEngine;

namespace Com.Google.Android.Gms.Games.Stats {
	public interface Stats {
		
		PendingResult<Stats_LoadPlayerStatsResultObject> loadPlayerStats(GoogleApiClient arg_GoogleApiClient_1, bool arg_bool_2);
		
	}

	public interface Stats_LoadPlayerStatsResult : Result {

		Com.Google.Android.Gms.Games.Stats.PlayerStats getPlayerStats();

	}
}
