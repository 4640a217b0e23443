using GooglePlayGames.OurUtils;

namespace GooglePlayGames.BasicApi.Quests
{
    /// <summary>
    /// Milestone states.
    /// </summary>
    public enum MilestoneState
    {
        /// <summary>
        /// The milestone has not yet been completed. The client should display the quest
        /// accept UI.
        /// </summary>
        NotStarted = 1,

        /// <summary>
        /// The milestone has not yet been completed.
        /// </summary>
        NotCompleted = 2,

        /// <summary>
        /// The milestone has been completed, and the player has not yet claimed their reward.
        /// </summary>
        CompletedNotClaimed = 3,

        /// <summary>
        /// The milestone has been completed, and the player has claimed their reward.
        /// </summary>
        Claimed = 4,
    }
}
