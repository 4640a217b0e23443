using GooglePlayGames.OurUtils;

namespace GooglePlayGames.BasicApi.Nearby
{
    /// <summary>
    /// Status codes for the result of initialization.
    /// </summary>
    public enum InitializationStatus
    {
        /// <summary>
        /// Nearby connection sucessfully Initialize.
        /// </summary>
        Success = 0,

        /// <summary>
        /// Indicates that this version of the game is out of date with respect to Nearby
        /// and needs updating.
        /// </summary>
        VersionUpdateRequired = 1,

        /// <summary>
        /// Nearby Initialization failed due to an internal error.
        /// </summary>
        InternalError = 2,
    }
}
