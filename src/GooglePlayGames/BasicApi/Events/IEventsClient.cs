using System;
using System.Collections.Generic;
using GooglePlayGames.OurUtils;

namespace GooglePlayGames.BasicApi.Events
{
    /// <summary>
    /// Client for the Events API. Events allow games to collect metrics. Event data is cached
    /// locally before being submitted to Google Play Games. This is an experimental component, so
    /// please check with Google to see if this is supported on your platform.
    /// </summary>
    public interface IEventsClient
    {
        /// <summary>
        /// Fetches events belonging to the currently signed in user.
        /// </summary>
        /// <param name="source">Data source to query (cache or network)</param>
        /// <param name="callback">Callback, will be passed a list of events.</param>
        void FetchAllEvents(DataSource source, Action<ResponseStatus, List<IEvent>> callback);

        /// <summary>
        /// Fetches a specific event.
        /// </summary>
        /// <param name="source">Data source to query (cache or network).</param>
        /// <param name="eventId">The ID of the event to fetch.</param>
        /// <param name="callback">Callback, will be passed a single event.</param>
        void FetchEvent(DataSource source, string eventId, Action<ResponseStatus, IEvent> callback);

        /// <summary>
        /// Increments the specified event.
        /// </summary>
        /// <remarks>
        /// Increments the specified event by a given amount. Arbitrary precision decimal
        /// values may be used to atomically increment the event; however, the total
        /// increment per POST may not exceed <b>2147483647</b>.
        /// Each <a href="https://developers.google.com/games/services/management/api/events/update">update
        /// request</a> using this method can use an amount up to the number of events
        /// <a href="https://developers.google.com/games/services/management/limits">remaining</a>
        /// in the developer's daily quota.
        /// </remarks>
        /// <param name="eventId">The ID of the event to increment.</param>
        /// <param name="stepsToIncrement">The number of steps to increment by.</param>
        void IncrementEvent(string eventId, UInt32 stepsToIncrement);
    }
}
