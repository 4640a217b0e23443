using GooglePlayGames.OurUtils;

namespace GooglePlayGames.BasicApi.SavedGame
{
    /// <summary>
    /// ConflictResolutionStrategy controls the policy which the infrastructure should use when it
    /// cannot deterministically resolve metadata conflicts. By default, we implement
    /// USE_LAST_KNOWN_GOOD, which uses the last known committed version of the metadata as the
    /// resolution for the conflict. An alternative flag, USE_LONGEST_PLAYTIME, chooses the entry
    /// with the longest playthrough.
    /// </summary>
    public enum ConflictResolutionStrategy
    {
        /// <summary>
        /// UseLongestPlaytime resolves conflicts between saved games by uploading
        /// whichever metadata has the longest reported play time.
        /// </summary>
        UseLongestPlaytime = 0,

        /// <summary>
        /// UseOriginal resolves saved game conflicts by converging on the state reported
        /// by the Google Play Games Service (a save may end up failing if the
        /// save game is already closed).
        /// </summary>
        UseOriginal = 1,

        /// <summary>
        /// UseUnmerged resolves saved game conflicts by forcing the save (a save may
        /// end up failing if the server changes at the last (committing) moment between the
        /// conflict call and the commit.
        /// </summary>
        UseUnmerged = 2,
    }
}
