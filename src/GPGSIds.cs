/*
 * Holds a leaderboard identifier as a compile-time string constant.
 */
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.Multiplayer;

public static class GPGSIds {
     
      public const string leaderboard_topscorer = "LEADERBOARD_ID_PLACEHOLDER" ;
}
