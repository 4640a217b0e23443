using System;
using System.Collections.Generic;
using GooglePlayGames.OurUtils;

namespace GooglePlayGames.BasicApi.SavedGame
{
    /// <summary>
    /// A client interface for the Saved Games API.
    /// </summary>
    public interface ISavedGameClient
    {
        /// <summary>
        /// Opens the saved game with the given filename.
        /// </summary>
        /// <remarks>
        /// At the end of the operation, the <paramref name="callback"/> is invoked
        /// with the SavedGameRequestStatus indicating success or failure. The callback may have
        /// a non-null SavedGame object, which
        /// is a handle to the resource. If a conflict is encountered, this method will
        /// attempt to resolve it automatically using the supplied merge policy.
        /// </remarks>
        /// <param name="filename">The filename for the saved game.</param>
        /// <param name="source">The data source. If set to ReadCacheOrNetwork,
        /// then an attempt will be made to read locally first, and then pull
        /// in any remote changes if required. If set to ReadNetworkOnly,
        /// then the latest version of the data will be fetched from the saved game service.</param>
        /// <param name="resolutionStrategy">A value from ConflictResolutionStrategy
        ///     which controls how conflicts should be handled by the infrastructure.</param>
        /// <param name="callback">A callback to invoke after the operation completes.
        /// The callback will have a status indicating whether the operation was
        /// successful and a handle to the saved game resource.</param>
        void OpenWithAutomaticConflictResolution(string filename,
                DataSource source,
                ConflictResolutionStrategy resolutionStrategy,
                Action<SavedGameRequestStatus, ISavedGameMetadata> callback);

        /// <summary>
        /// Opens the saved game with the given filename.
        /// </summary>
        /// <remarks>
        /// At the end of the operation, the <paramref name="completedCallback"/> is
        /// invoked
        /// with the SavedGameRequestStatus indicating success or failure. The callback may have
        /// a non-null SavedGame object, which
        /// is a handle to the resource. If a conflict is encountered, the
        /// <paramref name="conflictCallback"/>
        /// will be invoked with two metadata objects (and, optionally, their extra data
        /// which is passed to the callback synchronously), and the conflict callback will be
        /// given a chance to override the provided consolidation logic.
        /// Note that the conflictCallback must invoke the IConflictResolver object's
        /// ChooseMetadata()
        /// method in order to progress with the conflict resolution.
        /// </remarks>
        /// <param name="filename">The filename for the saved game.</param>
        /// <param name="source">The data source. If set to ReadCacheOrNetwork,
        /// then an attempt will be made to read locally first, and then pull
        /// in any remote changes if required. If set to ReadNetworkOnly,
        /// then the latest version of the data will be fetched from the saved game service.</param>
        /// <param name="prefetchDataOnConflict">If true, then attempt to read the contents of the
        /// conflicting snapshots. Some games may wish to avoid this process, as it will take
        /// more time/bandwidth. If this is false, then the parameter passed to the conflict
        /// callback for the contents will be null on conflict.</param>
        /// <param name="conflictCallback">A callback to invoke in the event of a conflict that could
        /// not be automatically handled because the two different versions worked on different
        /// data (and it is not possible to choose one)</param>
        /// <param name="completedCallback">A callback to invoke after the operation completes.
        /// The callback will have a status indicating whether the operation was
        /// successful and a handle to the saved game resource.</param>
        void OpenWithManualConflictResolution(string filename,
                DataSource source,
                bool prefetchDataOnConflict,
                ConflictCallback conflictCallback,
                Action<SavedGameRequestStatus, ISavedGameMetadata> completedCallback);

        /// <summary>
        /// Reads the binary data given the provided metadata.
        /// </summary>
        /// <param name="metadata">The metadata of the saved game.</param>
        /// <param name="completedCallback">Completed callback, will be invoked with the final
        /// status and binary data of saved game, if successful.</param>
        void ReadBinaryData(ISavedGameMetadata metadata,
                            Action<SavedGameRequestStatus, byte[]> completedCallback);

        /// <summary>
        /// Shows the built-in integration UI.
        /// </summary>
        /// <param name="uiTitle">The UI title to show in the UI.</param>
        /// <param name="maxDisplayedSavedGames">The maximum number of saved games to display in
        ///     the saved game selection UI that the infrastructure provides.</param>
        /// <param name="showCreateSaveUI">Show the 'Add New Save' button in the saved game selection
        ///     UI that the infrastructure provides.</param>
        /// <param name="showDeleteSaveUI">Show the 'Delete' button in the saved game selection
        ///     UI that the infrastructure provides .</param>
        /// <param name="callback">Called when the user selected a saved game.</param>
        void ShowSelectSavedGameUI(string uiTitle,
                uint maxDisplayedSavedGames,
                bool showCreateSaveUI,
                bool showDeleteSaveUI,
                Action<SelectUIStatus, ISavedGameMetadata> callback);

        /// <summary>
        /// Commits the updates to the saved game.
        /// </summary>
        /// <remarks>
        /// WARNING: This does not work for games using snapshots since they are automatically
        /// committed by the snapshot library.
        /// </remarks>
        /// <param name="metadata">Metadata for the saved game.</param>
        /// <param name="updateForMetadata">The update to the metadata.</param>
        /// <param name="updatedBinaryData">The binary data of the saved game.</param>
        /// <param name="callback">Called when the update completes.</param>
        void CommitUpdate(ISavedGameMetadata metadata,
                      SavedGameMetadataUpdate updateForMetadata,
                      byte[] updatedBinaryData,
                      Action<SavedGameRequestStatus, ISavedGameMetadata> callback);

        /// <summary>
        /// Fetchs all saved games metadata.
        /// </summary>
        /// <param name="source">Data source to query (cache or network)</param>
        /// <param name="callback">Called when all saved games metadata is fetched,
        ///     with the result status and a list of all metadata</param>
        void FetchAllSavedGames(DataSource source,
                Action<SavedGameRequestStatus, List<ISavedGameMetadata>> callback);

        /// <summary>
        /// Delete all saved games with given metadata.
        /// </summary>
        /// <param name="metadata">The metadata of the saved game to be deleted.</param>
        /// <exception cref="InvalidOperationException">If the saved game file is opened.</exception>
        void Delete(ISavedGameMetadata metadata);
    }
}
