using GooglePlayGames.OurUtils;

namespace GooglePlayGames.BasicApi.Quests
{
    /// <summary>
    /// Quest states.
    /// </summary>
    public enum QuestState
    {
        /// <summary>
        /// The quest is not yet available because its start time has not passed.
        /// </summary>
        Upcoming = 1,

        /// <summary>
        /// The quest is available to be accepted.
        /// </summary>
        Open = 2,

        /// <summary>
        /// The quest has been accepted by this player.
        /// </summary>
        Accepted = 3,

        /// <summary>
        /// The quest has been completed, and the reward can be claimed.
        /// </summary>
        Completed = 4,

        /// <summary>
        /// The quest has been expired and can no longer be accepted.
        /// </summary>
        Expired = 5,

        /// <summary>
        /// The quest was accepted, but has failed. This is typically caused
        /// by the quest being republished before the player had accepted it.
        /// In this situation, a new QUEST_UPDATED will be broadcast and the same
        /// quest id may be returned with a new content version with a state of STATE_OPEN.
        /// The player can then re-accept the quest.
        /// </summary>
        Failed = 6,
    }
}
