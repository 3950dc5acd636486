using UnityEngine;

/// <summary>
/// Reports scores to the Play Games leaderboard.
/// </summary>
public class PlayGamesScript : MonoBehaviour {
	public static void AddScoreToLeaderboard (string leaderboardId, long score) {
		Social.ReportScore (score, leaderboardId, success => Debug.Log ("Leaderboard report " + (success ? "succeeded" : "failed")));
	}
}
