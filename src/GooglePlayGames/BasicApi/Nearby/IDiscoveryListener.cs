namespace GooglePlayGames.BasicApi.Nearby
{
    /// <summary>
    /// Listener for endpoint discovery events.
    /// </summary>
    public interface IDiscoveryListener
    {
        /// <summary>
        /// Called when endpoint is found.
        /// </summary>
        /// <param name="discoveredEndpoint">found endpoint</param>
        void OnEndpointFound(EndpointDetails discoveredEndpoint);

        /// <summary>
        /// Called when a already found endpoint is lost.
        /// </summary>
        /// <param name="lostEndpointId">identifier of the lost endpoint.</param>
        void OnEndpointLost(string lostEndpointId);
    }
}
