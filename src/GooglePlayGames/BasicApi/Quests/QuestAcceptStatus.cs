using GooglePlayGames.OurUtils;

namespace GooglePlayGames.BasicApi.Quests
{
    /// <summary>
    /// Status codes for quest acceptance.
    /// </summary>
    public enum QuestAcceptStatus
    {
        /// <summary>
        /// The quest was accepted successfully.
        /// </summary>
        Success = 0,

        /// <summary>
        /// Invalid input was given to the API.
        /// </summary>
        BadInput = 1,

        /// <summary>
        /// An unknown or internal error occurred running the API.
        /// </summary>
        InternalError = 2,

        /// <summary>
        /// The operation was not authorized to complete.
        /// </summary>
        NotAuthorized = 3,

        /// <summary>
        /// The matches call timed out.
        /// </summary>
        Timeout = 4,

        /// <summary>
        /// The quest can no longer be accepted by the player.
        /// </summary>
        QuestNoLongerAvailable = 5,

        /// <summary>
        /// The quest is not yet ready for acceptance.
        /// </summary>
        QuestNotStarted = 6,
    }
}
