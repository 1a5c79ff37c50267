/*
 * Forwards case-event operations (create, list, fetch by id, update and delete) to the Pantheon
 * case-event client. Each call adds the PantheonWebApiToken read from CurrentUser at that moment
 * and returns the client's result unchanged. No state is kept besides the injected client, and the
 * methods need no particular call order.
 */
namespace LanreVex.BackOffice.Services.Implementations
{
    using System.Threading.Tasks;
    using LanreVex.BackOffice.Services.Interfaces;
    using LanreVex.WebApi.Contracts;
    using LanreVex.WebApi.Contracts.Cases;
    using LanreVex.WebClient.PantheonApi.Interfaces;

    public class CaseEventService : ICaseEventService
    {
        /// <summary>
        /// Injected client that performs every call; the service adds only the token.
        /// </summary>
        private readonly IPantheonApiCaseEventClient _pantheonApiCaseEventClient;

        public CaseEventService(
            IPantheonApiCaseEventClient pantheonApiCaseEventClient)
        {
            _pantheonApiCaseEventClient = pantheonApiCaseEventClient;
        }

        public async Task<EventItemResponse> CreateEventAsync(EventItem item)
        {
            return await _pantheonApiCaseEventClient.CreateEventAsync(CurrentUser.PantheonWebApiToken, item);
        }

        public async Task<LegalEvents> GetEventsAsync(EventListRequest request)
        {
            return await _pantheonApiCaseEventClient.GetEventsAsync(CurrentUser.PantheonWebApiToken, request);
        }

        public async Task<EventItem> GetEventById(int eventId)
        {
            return await _pantheonApiCaseEventClient.GetEventById(CurrentUser.PantheonWebApiToken, eventId);
        }

        public async Task<EventItemResponse> UpdateEventAsync(EventItem item)
        {
            return await _pantheonApiCaseEventClient.UpdateEventAsync(CurrentUser.PantheonWebApiToken, item);
        }
        /// <summary>
        /// The event to remove is identified by its calendarQId, and the client's response is
        /// returned as is.
        /// </summary>
        public async Task<EventItemResponse> DeleteEventAsync(int calendarQId)
        {
            return await _pantheonApiCaseEventClient.DeleteEventAsync(CurrentUser.PantheonWebApiToken, calendarQId);
        }
    }
}
