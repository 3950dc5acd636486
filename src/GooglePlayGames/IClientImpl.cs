/*
 * Declares internal platform hooks for building a platform configuration and a token client,
 * loading player stats through a native API client pointer, and placing popups by gravity. It also
 * declares a delegate that reports progress for an id.
 */
using System;
using GooglePlayGames.BasicApi;


namespace GooglePlayGames
{
    internal interface IClientImpl
    {
        GooglePlayGames.Native.PInvoke.PlatformConfiguration CreatePlatformConfiguration(PlayGamesClientConfiguration clientConfig);

        TokenClient CreateTokenClient(bool reset);

        void GetPlayerStats(IntPtr apiClientPtr,
                            Action<CommonStatusCodes, PlayerStats> callback);

        void SetGravityForPopups(IntPtr apiClient, Gravity gravity);
    }

    internal delegate void ReportProgress(string id, double progress, Action<bool> callback);
}
