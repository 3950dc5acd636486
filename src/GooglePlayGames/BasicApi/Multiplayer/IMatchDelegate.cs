namespace GooglePlayGames.BasicApi.Multiplayer
{
    /// <summary>
    /// A delegate for handling match update (a.k.a. TurnBasedMatch). Notifications of
    /// this type occur when gameplay in a match has changed in some way. These
    /// notifications can be both foreground and background (i.e. the notification
    /// delegate will be notified whether or not the user is currently playing your
    /// game).
    ///
    /// The application should check the <see cref="shouldAutoLaunch"/> flag. If true,
    /// the application should immediately take the user to the match screen for this
    /// match because the user accepted an invite into this match through the Play
    /// Games app UI. If shouldAutoLaunch is set to false, the user has not yet accepted the
    /// invite into this match and your game should show some UI to indicate that
    /// the invite has update.
    ///
    /// If this notification step is triggered by a background event (like being notified that
    /// it is your turn in one or more games), you should consume this match and indicate that it
    /// needs your attention somehow so that the player does not miss out on updated matches.
    /// </summary>
    public delegate void MatchDelegate(TurnBasedMatch match, bool shouldAutoLaunch);
}
