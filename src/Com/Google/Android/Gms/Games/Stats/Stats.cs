/*
 * Declares the player statistics interfaces. PlayerStats exposes days since last play, purchases,
 * sessions, average session length and session and spend percentiles. Stats loads them through a
 * GoogleApiClient, optionally forcing a reload, and returns a pending result whose value gives
 * back PlayerStats.
 */
using Com.Google.Android.Gms.Common.Api;
using Com.Google.Android.Gms.Games.Stats;
using UnityEngine;

namespace Com.Google.Android.Gms.Games.Stats
{
	public interface PlayerStats
	{
		int getDaysSinceLastPlayed();

		int getNumberOfPurchases();

		int getNumberOfSessions();

		float getAverageSessionLength();

		float getSessionPercentile();

		float getSpendPercentile();
	}
}

namespace Com.Google.Android.Gms.Games.Stats
{
	public interface Stats
	{
		PendingResult<Stats_LoadPlayerStatsResultObject> loadPlayerStats(GoogleApiClient
			apiClient, bool forceReload);
	}
}

namespace Com.Google.Android.Gms.Games.Stats
{
	public interface Stats_LoadPlayerStatsResult : Result
	{
		PlayerStats getPlayerStats();
	}
}
