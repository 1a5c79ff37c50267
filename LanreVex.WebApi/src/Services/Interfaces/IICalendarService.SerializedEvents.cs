using LanreVex.WebApi.Contracts.Cases;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApi.Services.Interfaces
{
    /// <summary>
    /// Service contract that builds calendar items as serialized strings.
    /// </summary>
    public interface IICalendarService
    {
        /// <summary>
        /// Creates/composes calendar item and returns it serialized to a string.
        /// </summary>
        string CreateOrUpdateCalendarEvent(EventItem item, TTmCalendar ttmCalendar, bool isCreate = false);

        /// <summary>
        /// Serializes calendar item that was cancelled (dismissed meeting).
        /// </summary>
        string CancelCalendarEvent(TTmCalendar ttmCalendar);
    }
}
