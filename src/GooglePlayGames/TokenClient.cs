/*
 * Declares token access: the email, both directly and through a status callback, an access token,
 * an ID token for a server client ID, and a rationale setter.
 */
using GooglePlayGames.BasicApi;
using GooglePlayGames.Native;
using GooglePlayGames.Native.PInvoke;
using System;
using UnityEngine;

namespace GooglePlayGames
{
	internal interface TokenClient {
		string GetEmail ();
		void GetEmail (Action<CommonStatusCodes, string> callback);
		string GetAccessToken ();
		void GetIdToken (string serverClientId, Action<string> idTokenCallback);
		void SetRationale (String rationale);
	}
}
