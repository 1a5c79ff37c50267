/*
 * Declares the asynchronous calls for case events and for employee records. Every method takes a
 * token string first and returns a task, so callers pass the token on each call and await the
 * contract it yields.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Cases;
using System.Threading.Tasks;

namespace LanreVex.WebClient.PantheonApi.Interfaces
{
    public interface IPantheonApiCaseEventClient
    {
        Task<EventItemResponse> CreateEventAsync(string token, EventItem item);
        Task<LegalEvents> GetEventsAsync(string token, EventListRequest request);
        Task<EventItemResponse> UpdateEventAsync(string token, EventItem item);
        Task<EventItemResponse> DeleteEventAsync(string token, int calendarQId);
        Task<PagedResult<PaEmployee>> GetAsync(string token, PagedRequest data);
        Task<PaEmployee> GetByIdAsync(string token, GetByIdRequest model);
        Task<EventItem> GetEventById(string token, int eventId);
    }
}
