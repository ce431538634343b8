/*
 * Declares platform hooks that build configuration, create a token client for a player ID, and
 * fetch player stats through a callback from a native client pointer.
 */
using GooglePlayGames.BasicApi;
using GooglePlayGames.Native;
using System;
using GooglePlayGames.Native.PInvoke;

namespace GooglePlayGames {
	internal interface IClientImpl {

		PlatformConfiguration CreatePlatformConfiguration();
		
		TokenClient CreateTokenClient(string playerId, bool reset);
		
		void GetPlayerStats(IntPtr apiClientPtr, System.Action<CommonStatusCodes, PlayerStats> callback);
	}
}
