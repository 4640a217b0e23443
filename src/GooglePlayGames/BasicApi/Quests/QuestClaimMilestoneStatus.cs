using GooglePlayGames.OurUtils;

namespace GooglePlayGames.BasicApi.Quests
{
    /// <summary>
    /// Indicates whether the claim was successful.
    /// </summary>
    public enum QuestClaimMilestoneStatus
    {
        /// <summary>
        /// The milestone claim was successful.
        /// </summary>
        Success = 0,

        /// <summary>
        /// The input was invalid.
        /// </summary>
        BadInput = 1,

        /// <summary>
        /// The claim failed due to an error while speaking with the server.
        /// </summary>
        InternalError = 2,

        /// <summary>
        /// The operation was not authorized.
        /// </summary>
        NotAuthorized = 3,

        /// <summary>
        /// The claim milestone call timed out.
        /// </summary>
        Timeout = 4,

        /// <summary>
        /// The milestone was already claimed.
        /// </summary>
        MilestoneAlreadyClaimed = 5,

        /// <summary>
        /// Indicates the milestone claim failed. Check the associated
        /// isRetryable() of the MilestoneClaimResponse.
        /// </summary>
        MilestoneClaimFailed = 6,
    }
}
