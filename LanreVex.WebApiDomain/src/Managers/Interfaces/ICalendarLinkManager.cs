using System.Collections.Generic;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ICalendarLinkManager
    {
        /// <summary>
        /// Get linked items for calendar records
        /// </summary>
        /// <param name="calendarQIds">Collection of calendar quantum IDs</param>
        /// <returns>Dictionary mapping calendar QId to linked item information</returns>
        Dictionary<int, CalendarLinkedItemInfo> GetLinkedItemsForCalendars(IEnumerable<int> calendarQIds);

        /// <summary>
        /// Link a calendar record to an item
        /// </summary>
        /// <param name="calendarQId">Calendar record QId</param>
        /// <param name="itemQId">Item QId to link to</param>
        /// <param name="userId">User performing the operation</param>
        /// <returns>True if successful</returns>
        bool LinkCalendarToItem(int calendarQId, int itemQId, int userId);

        /// <summary>
        /// Remove link from calendar to its item
        /// </summary>
        /// <param name="calendarQId">Calendar record QId</param>
        /// <returns>True if successful</returns>
        bool UnlinkCalendarFromItem(int calendarQId);
    }
}
