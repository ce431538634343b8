/*
 * Defines leaderboard query options that start at 1, so a zero default matches no named member,
 * plus a data-source choice and an invitation delegate.
 */
namespace GooglePlayGames.BasicApi {
	
	public enum LeaderboardCollection{
		Public = 1,
		Social,
	}

	public enum LeaderboardTimeSpan{

		Daily = 1,
		Weekly,
		AllTime,
	}

	public enum LeaderboardStart{
		TopScores = 1,
		PlayerCentered,
	}

	public enum DataSource{

		ReadCacheOrNetwork,
		ReadNetworkOnly,
	}

	public delegate void InvitationReceivedDelegate (GooglePlayGames.BasicApi.Multiplayer.Invitation invitation, bool shouldAutoAccept);

}
