// Stands in for the Google plug-ins (Mobile Ads, Play Games, the Android Gms binding): empty
// declarations of the types and namespaces that the fragments under src/GoogleMobileAds,
// src/GooglePlayGames and src/Com name but don't hold. Nothing calls a member.
using System;

namespace GoogleMobileAds.Api {
	public class AdRequest { }
	public class AdSize { }
	public class AdFailedToLoadEventArgs : EventArgs { }
	public class CustomNativeEventArgs : EventArgs { }
}

namespace GooglePlayGames { }

namespace GooglePlayGames.BasicApi {
	public enum CommonStatusCodes { }
	public class PlayerStats { }
}

namespace GooglePlayGames.BasicApi.Multiplayer {
	public class Invitation { }
}

namespace GooglePlayGames.Native {
	public class PlatformConfiguration { }
}

namespace GooglePlayGames.Native.PInvoke { }

namespace Com.Google.Android.Gms.Common { }

namespace Com.Google.Android.Gms.Common.Api {
	public class Status { }
	// R : Result, as ResultCallback<R>.
	public interface PendingResult<R> where R : Result { }
	public class GoogleApiClient { }
}

namespace Com.Google.Android.Gms.Games { }
namespace Com.Google.Android.Gms.Games.Achievement { }
namespace Com.Google.Android.Gms.Games.Leaderboard { }
namespace Com.Google.Android.Gms.Games.Multiplayer { }
namespace Com.Google.Android.Gms.Games.Multiplayer.Realtime { }
namespace Com.Google.Android.Gms.Plus { }

namespace Com.Google.Android.Gms.Games.Stats {
	public interface PlayerStats { }
	// The result Stats.loadPlayerStats hands back: a Stats_LoadPlayerStatsResult, so a Result.
	public interface Stats_LoadPlayerStatsResultObject : Stats_LoadPlayerStatsResult { }
}
