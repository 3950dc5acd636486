// Stand-in for the sign-in and leaderboard service (Google Play Games behind Unity's Social API):
// nobody can sign in here, so a reported score is printed and answered as not reported.
using System;

namespace UnityEngine
{
    public static class Social
    {
        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            Player.Print("Leaderboard " + board + ": score " + score + " not reported, nobody is signed in");
            callback(false);
        }
    }
}
