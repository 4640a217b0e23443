using GooglePlayGames.OurUtils;

namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Data source used to fetch data.
    /// </summary>
    public enum DataSource
    {
        /// <summary>
        /// Try to fetch data from the cache first, falling back to network if the
        /// data isn't cached yet or has expired. This is the recommended option to minimize
        /// data usage and latency.
        /// </summary>
        ReadCacheOrNetwork,

        /// <summary>
        /// Try fetching data from the network first, falling back to cache if offline.
        /// </summary>
        ReadNetworkOnly
    }
}
