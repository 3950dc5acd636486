using GooglePlayGames.BasicApi.SavedGame;

namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Called for an incoming invitation, with a flag saying whether it should be accepted
    /// automatically.
    /// </summary>
    public delegate void InvitationReceivedDelegate(GooglePlayGames.BasicApi.Multiplayer.Invitation invitation,
                                                    bool shouldAutoAccept);

    /// <summary>
    /// ReadCacheOrNetwork is 0, so default(DataSource) and unset fields both mean cache-or-network.
    /// </summary>
    public enum DataSource
    {
        /// <summary>
        /// This source will attempt reading a cached value if available, but if not
        /// will read from the network. This is the default setting and is useful for
        /// cases where performance is important and stale data can be tolerated. 
        /// </summary>
        ReadCacheOrNetwork = 0,

        /// <summary>
        /// This source will only read a value from the network. It is important for
        /// applications to use this setting when reading data that the user wants to
        /// see represent what is on the server, eg a leaderboard. Advanced users might
        /// also use this flag to avoid polluting the cache when they don't expect to
        /// read data again. 
        /// </summary>
        ReadNetworkOnly = 1
    }

    // equal to android.view.Gravity
    public enum Gravity
    {
        /// <summary>
        /// These are android.view.Gravity bit values, so they combine with |. For example, TOP |
        /// CENTER_HORIZONTAL is 48 | 1 = 49.
        /// </summary>
        TOP = 48,       // equal to Gravity.TOP
        BOTTOM = 80,    // equal to Gravity.BOTTOM
        LEFT = 3,       // equal to Gravity.LEFT
        RIGHT = 5,      // equal to Gravity.RIGHT
        CENTER_HORIZONTAL = 1  // equal to Gravity.CENTER_HORIZONTAL
    }
}
