using GooglePlayGames.OurUtils;

namespace GooglePlayGames.BasicApi.Events
{
    /// <summary>
    /// The visibility of the event to the user. This allows games to create events that
    /// are only visible when they are unlocked (as opposed to events which are hidden
    /// until they are incremented).
    /// </summary>
    public enum EventVisibility
    {
        /// <summary>
        /// Hidden, indicating that the event should be visible from the third party's
        /// application user interface. Hidden events are revealed when the user first views them.
        /// </summary>
        Hidden = 1,

        /// <summary>
        /// Already revealed, indicating that the event will be visible from the
        /// third party's application user interface.
        /// </summary>
        Revealed = 2,
    }
}
