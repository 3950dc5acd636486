namespace GooglePlayGames.BasicApi.Nearby
{
    /// <summary>
    /// Listens for incoming payloads.
    /// </summary>
    public interface IMessageListener
    {
        /// <summary>
        /// Called when data is received from a remote endpoint.
        /// </summary>
        /// <param name="remoteEndpointId">Remote endpoint identifier.</param>
        /// <param name="data">The incoming data.</param>
        /// <param name="isReliableMessage"><c>true</c>
        /// if the message was sent reliably, <c>false</c> otherwise.</param>
        void OnMessageReceived(string remoteEndpointId,
                               byte[] data,
                               bool isReliableMessage);

        /// <summary>
        /// Called when a remote endpoint is disconnected.
        /// </summary>
        /// <param name="remoteEndpointId">Remote endpoint identifier.</param>
        void OnRemoteEndpointDisconnected(string remoteEndpointId);
    }
}
