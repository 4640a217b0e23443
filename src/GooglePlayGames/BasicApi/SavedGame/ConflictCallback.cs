using GooglePlayGames.OurUtils;

namespace GooglePlayGames.BasicApi.SavedGame
{
    /// <summary>
    /// A delegate which is called when the SavedGame service cannot deterministically resolve saved
    /// game metadata (e.g. the same file was modified on two separate devices). All types passed to
    /// this callback are valid until the complete callback passed to <see
    /// cref="ISavedGameClient.OpenWithManualConflictResolution"/>. Once the callback passed to
    /// OpenWithManualConflictResolution has fired, these types may be reused or deleted internally
    /// by the plugin.
    /// </summary>
    /// <param name="resolver">The call back that NEEDS to be invoked to resolve the
    ///     conflict.</param>
    /// <param name="original">The version of the saved game currently stored by the Saved Games
    ///     service.</param>
    /// <param name="originalData">The actual <c>byte</c> content of the current version of the
    ///     saved game.</param>
    /// <param name="unmerged">The version of the saved game that was attempted to be
    ///     saved.</param>
    /// <param name="unmergedData">The actual <c>byte</c> content of the saved attempt.</param>
    public delegate void ConflictCallback(IConflictResolver resolver,
                                          ISavedGameMetadata original,
                                          byte[] originalData,
                                          ISavedGameMetadata unmerged,
                                          byte[] unmergedData);
}
