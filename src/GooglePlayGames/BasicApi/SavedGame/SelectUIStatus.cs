using GooglePlayGames.OurUtils;

namespace GooglePlayGames.BasicApi.SavedGame
{
    /// <summary>
    /// SavedGameUISelect result status.
    /// </summary>
    public enum SelectUIStatus
    {
        /// <summary>
        /// A saved game was selected and returned.
        /// </summary>
        SavedGameSelected = 1,

        /// <summary>
        /// The user closed the UI without selecting a saved game.
        /// </summary>
        UserClosedUI = 2,

        /// <summary>
        /// Selection UI failed due to an internal error.
        /// </summary>
        InternalError = -1,

        /// <summary>
        /// Selection UI failed due to a timeout.
        /// </summary>
        TimeoutError = -2,

        /// <summary>
        /// Selection UI could not be launched because the user wasn't signed in.
        /// </summary>
        AuthenticationError = -3,

        /// <summary>
        /// Selection UI could not be launched because the arguments were invalid.
        /// </summary>
        BadInputError = -4,
    }
}
