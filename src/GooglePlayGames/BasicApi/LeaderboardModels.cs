using UnityEngine;

namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// These values equal the Play Games constants noted beside each member and are passed through
    /// as numbers. Changing one changes the option requested.
    /// </summary>
    public enum LeaderboardStart
    {
        TopScores = 1,      // equal to PLAY_GAMES_LEADERBOARD_START_TOP_SCORES
        PlayerCentered = 2  // equal to PLAY_GAMES_LEADERBOARD_START_PLAYER_CENTERED
    }

    /// <summary>
    /// Daily, weekly and all-time map to 1–3, with no 0 member.
    /// </summary>
    public enum LeaderboardTimeSpan
    {
        Daily = 1,  // equal to PLAY_GAMES_LEADERBOARD_TIME_SPAN_DAILY
        Weekly = 2, // equal to PLAY_GAMES_LEADERBOARD_TIME_SPAN_WEEKLY
        AllTime = 3 // equal to PLAY_GAMES_LEADERBOARD_TIME_SPAN_ALL_TIME
    }

    public enum LeaderboardCollection
    {
        Public = 1, // equal to PLAY_GAMES_LEADERBOARD_COLLECTION_PUBLIC
        Social = 2  // equal to PLAY_GAMES_LEADERBOARD_COLLECTION_SOCIAL
    }
}
