/*
 * Defines event visibility levels and a client contract that increments an event or fetches one or
 * all events from a data source, passing a response status to each callback.
 */
using System;
using System.Collections.Generic;
using GooglePlayGames.BasicApi;

namespace GooglePlayGames.BasicApi.Events
{
    public enum EventVisibility
    {
        Hidden = 1,  // equal to ANDROID_VISIBILITY_HIDDEN
        Revealed = 2 // equal to ANDROID_VISIBILITY_REVEALED 
    }

    public interface IEventsClient
    {
        /// <summary>
        /// The step count is unsigned, so an increment can never be negative.
        /// </summary>
        void IncrementEvent(string eventId, uint stepsToIncrement);

        void FetchAllEvents(DataSource source, Action<ResponseStatus, List<IEvent>> callback);

        void FetchEvent(DataSource source, string eventId, Action<ResponseStatus, IEvent> callback);
   }
}
