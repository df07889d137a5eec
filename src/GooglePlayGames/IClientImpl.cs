/*
 * Declares a platform client that creates a token client and a platform configuration, and fetches
 * player stats for a native api client pointer through a status callback.
 */
using System;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using GooglePlayGames.Native.PInvoke;

namespace GooglePlayGames
{
        internal interface IClientImpl
        {
                TokenClient CreateTokenClient();

                PlatformConfiguration CreatePlatformConfiguration();

                void GetPlayerStats(IntPtr apiClient, Action<CommonStatusCodes, PlayGamesLocalUser.PlayerStats> callback);
        }
}
