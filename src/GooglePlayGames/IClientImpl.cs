using System;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.SavedGame;
using GooglePlayGames.Native.PInvoke;
using ISavedGameClient = GooglePlayGames.BasicApi.SavedGame.ISavedGameClient;

namespace GooglePlayGames
{
        /// <summary>
        /// Platform hooks that create token and configuration objects and deliver player stats with
        /// a status code through a callback.
        /// </summary>
        internal interface IClientImpl
        {
                TokenClient CreateTokenClient();

                PlatformConfiguration CreatePlatformConfiguration();

                void GetPlayerStats(IntPtr apiClient, Action<CommonStatusCodes, PlayGamesLocalUser.PlayerStats> callback);
        }
}
