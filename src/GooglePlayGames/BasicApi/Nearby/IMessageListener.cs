using GooglePlayGames.OurUtils;

namespace GooglePlayGames.BasicApi.Nearby
{
    /// <summary>
    /// Interface for listening to incoming messages from remote endpoints
    /// </summary>
    public interface IMessageListener
    {
        /// <summary>
        /// Called when a message is received.
        /// </summary>
        /// <param name="remoteEndpointId">Remote endpoint identifier.</param>
        /// <param name="data">The raw bytes of the sent message.</param>
        /// <param name="isReliableMessage">True if the message was sent reliably, false otherwise.</param>
        void OnMessageReceived(string remoteEndpointId, byte[] data,
                                      bool isReliableMessage);

        /// <summary>
        /// Called to indicate that an endpoint is no longer connected to the local endpoint.
        /// </summary>
        /// <param name="remoteEndpointId">Remote endpoint identifier.</param>
        void OnRemoteEndpointDisconnected(string remoteEndpointId);
    }
}
