using GooglePlayGames.OurUtils;

namespace GooglePlayGames.BasicApi.Nearby
{
    /// <summary>
    /// Interface for listening to the discovery of remote endpoints
    /// </summary>
    public interface IDiscoveryListener
    {
        /// <summary>
        /// Called when an endpoint is found that is advertising.
        /// </summary>
        /// <param name="discoveredEndpoint">The discovered endpoint.</param> <see cref="EndpointDetails"/>
        void OnEndpointFound(EndpointDetails discoveredEndpoint);

        /// <summary>
        /// Called when a remote endpoint is lost.
        /// </summary>
        /// <param name="lostEndpointId">The Id of the lost endpoint</param>
        void OnEndpointLost(string lostEndpointId);
    }
}
