using LanreVex.WebApi.Contracts.Cases;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApi.Services.Interfaces
{
    /// <summary>
    /// Both methods only build .ics text and save nothing, so persisting is left to the caller.
    /// Omitting isCreate means update.
    /// </summary>
    public interface IICalendarService
    {
        /// <summary>
        /// Creates or updates the calendar event, does not save it to database
        /// </summary>
        /// <returns>.ics item serialized as string</returns>
        /// <param name="isCreate">if true will create a new event, otherwise will update existing</param>
        string CreateOrUpdateCalendarEvent(EventItem item, TTmCalendar ttmCalendar, bool isCreate = false);

        /// <summary>
        /// Does only canceling of the event without saving to database
        /// </summary>
        /// <returns>.ics item serialized as string</returns>
        string CancelCalendarEvent(TTmCalendar ttmCalendar);
    }
}
