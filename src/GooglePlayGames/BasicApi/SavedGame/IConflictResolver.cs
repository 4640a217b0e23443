using GooglePlayGames.OurUtils;

namespace GooglePlayGames.BasicApi.SavedGame
{
    /// <summary>
    /// The IConflictResolver is used to resolve conflicts between different versions of saved game
    /// data (e.g. the same game file was saved twice separately on two different devices).
    /// </summary>
    public interface IConflictResolver
    {
        /// <summary>
        /// When invoked, this requests that the saved game infrastructure accepts the given
        /// metadata as the new metadata for the given saved game
        /// file.
        /// </summary>
        /// <param name="chosenMetadata">The version of the saved game metadata that the method should
        /// accept as the valid version and should store. This method can be called with the
        /// original, unmerged instance etc. The instance that is passed here must be obtained from
        /// the ISavedGameMetadata of the callback passed to
        /// OpenWithManualConflictResolution.</param>
        void ChooseMetadata(ISavedGameMetadata chosenMetadata);
    }
}
