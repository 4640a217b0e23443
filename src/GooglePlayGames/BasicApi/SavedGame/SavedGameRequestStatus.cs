using GooglePlayGames.OurUtils;

namespace GooglePlayGames.BasicApi.SavedGame
{
    /// <summary>
    /// SavedGameRequestStatus indicates whether a SavedGame request succeeded,
    /// failed, or requires auxiliary action (such as an authentication sign-in event).
    /// </summary>
    public enum SavedGameRequestStatus
    {
        /// <summary>
        /// The SavedGame request succeeded.
        /// </summary>
        Success = 1,

        /// <summary>
        /// The SavedGame request failed due to a network error.
        /// </summary>
        TimeoutError = -1,

        /// <summary>
        /// The SavedGame request failed due to an internal error.
        /// </summary>
        InternalError = -2,

        /// <summary>
        /// The SavedGame request failed because the user is not signed in.
        /// </summary>
        AuthenticationError = -3,

        /// <summary>
        /// The SavedGame request failed because the request was malformed,
        /// such as an invalid filename.
        /// </summary>
        BadInputError = -4,
    }
}
