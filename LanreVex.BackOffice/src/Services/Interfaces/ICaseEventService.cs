/*
 * Contract for case calendar events: create, update and delete return an EventItemResponse, with
 * deletion keyed by the calendar QId. Listing takes an EventListRequest, and single lookup takes
 * an event id.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Cases;
using System.Threading.Tasks;

namespace LanreVex.BackOffice.Services.Interfaces
{
    public interface ICaseEventService
    {
        Task<EventItemResponse> CreateEventAsync(EventItem item);
        Task<LegalEvents> GetEventsAsync(EventListRequest request);
        Task<EventItemResponse> UpdateEventAsync(EventItem item);
        Task<EventItemResponse> DeleteEventAsync(int calendarQId);
        Task<EventItem> GetEventById(int eventId);
    }
}
