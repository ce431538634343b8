/*
 * Defines a generic callback whose single method, onResult, receives a result of type R; the
 * constraint R : Result lets the callback call getStatus on whatever it receives.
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
	// Parameter: R : Result
	public interface ResultCallback<R> where R : Result {
		
		void onResult(R arg_Result_1);
		
	}
}
