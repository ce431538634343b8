/*
 * Declares the result contract that an asynchronous Play services call returns, exposing its
 * outcome through getStatus; ResultCallback and Stats_LoadPlayerStatsResult build on it.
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

namespace Com.Google.Android.Gms.Common.Api {
	public interface Result {
		
		Status getStatus();
		
	}
}
