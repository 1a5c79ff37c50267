/*
 * Wraps the remote Web API's CaseEvent endpoints for creating, listing, fetching, updating and
 * deleting events, plus two employee lookups. Each method sets the caller's token on the base
 * client, sends its request and reads the body as the return type. Creation and update post JSON,
 * the list request builds its query string with PropertyHelper.GenerateProperties, and deletion
 * uses HTTP DELETE with the calendar id in the path.
 */
using System.Net.Http;
using System.Threading.Tasks;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Cases;
using LanreVex.WebClient.PantheonApi.Interfaces;

namespace LanreVex.WebClient.PantheonApi
{
    public class PantheonApiCaseEventClient : PantheonApiBaseClient, IPantheonApiCaseEventClient
    {
        public PantheonApiCaseEventClient(IApiUrlProvider apiUrlProvider) : base(apiUrlProvider)
        {
        }

        public async Task<EventItemResponse> CreateEventAsync(string token, EventItem item)
        {
            SetToken(token);

            var response = await this.PostAsJsonAsync(ApiUrl + "/CaseEvent/CreateEvent", item);

            return await response.Content.ReadAsAsync<EventItemResponse>();
        }

        public async Task<LegalEvents> GetEventsAsync(string token, EventListRequest request)
        {
            SetToken(token);

            // The EventListRequest properties become the query string, for example
            // "?Name=value&Other=value", appended directly after the route.
            var response = await GetAsync(ApiUrl + "/CaseEvent/GetEventsList" + PropertyHelper.GenerateProperties(request));

            return await response.Content.ReadAsAsync<LegalEvents>();
        }

        public async Task<EventItem> GetEventById(string token, int eventId)
        {
            SetToken(token);

            var response = await GetAsync(string.Format("{0}/CaseEvent/GetEventById/{1}", ApiUrl, eventId));

            return await response.Content.ReadAsAsync<EventItem>();
        }

        public async Task<EventItemResponse> UpdateEventAsync(string token, EventItem item)
        {
            SetToken(token);

            var response = await this.PostAsJsonAsync(ApiUrl + "/CaseEvent/UpdateEvent", item);

            return await response.Content.ReadAsAsync<EventItemResponse>();
        }

        public async Task<EventItemResponse> DeleteEventAsync(string token, int calendarQId)
        {
            SetToken(token);

            // Unlike the delete in the documents client, this one uses the DELETE verb, and its
            // body is still read as an EventItemResponse.
            var response = await DeleteAsync(string.Format("{0}/CaseEvent/DeleteEvent/{1}", ApiUrl, calendarQId));

            return await response.Content.ReadAsAsync<EventItemResponse>();
        }

        /// <summary>
        /// This overload takes a token and a PagedRequest. Because the parameter lists differ, the
        /// single-argument GetAsync call inside resolves to the inherited request method, not back
        /// to this one. It lists employees from /Employee rather than events.
        /// </summary>
        public async Task<PagedResult<PaEmployee>> GetAsync(string token, PagedRequest data)
        {
            SetToken(token);

            var response = await GetAsync(ApiUrl + "/Employee" + PropertyHelper.GenerateProperties(data));

            return await response.Content.ReadAsAsync<PagedResult<PaEmployee>>();
        }

        public async Task<PaEmployee> GetByIdAsync(string token, GetByIdRequest model)
        {
            SetToken(token);

            // model.Id is appended directly to a hand-built query under the v1 employees route,
            // without PropertyHelper.
            var response = await GetAsync(ApiUrl + "/v1/Employees/GetById?id=" + model.Id);

            return await response.Content.ReadAsAsync<PaEmployee>();
        }
    }
}
