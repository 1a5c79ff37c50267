/*
 * Forwards set calendar requests to the Pantheon web API through the injected IPantheonApiHelper.
 * Every call attaches the current user's token and returns the response as deserialized. Listing,
 * saving and deleting use ApiPath directly, while names, departments and codes are sub-routes of
 * it.
 */
using LanreVex.BackOffice.Services.Interfaces;
using LanreVex.WebApi.Contracts;
using LanreVex.WebClient.PantheonApi.Interfaces;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LanreVex.BackOffice.Services.Implementations
{
    public class SetCalendarService : ISetCalendarService
    {
        private readonly IPantheonApiHelper _apiHelper;
        public const string ApiPath = "v1/set-calendar";
        public SetCalendarService(IPantheonApiHelper apiHelper)
        {
            _apiHelper = apiHelper;
        }

        public async Task<StatusResponse> GetNames()
        {
            // The names come back wrapped in a StatusResponse rather than as a collection.
            var response = await _apiHelper.GetAsync<StatusResponse>(CurrentUser.PantheonWebApiToken, $"{ApiPath}/names");

            return response;
        }

        public async Task<IEnumerable<SetWorkHourItem>> GetCalendars()
        {
            var response = await _apiHelper.GetAsync<IEnumerable<SetWorkHourItem>>(CurrentUser.PantheonWebApiToken, ApiPath);

            return response;
        }

        public async Task<IEnumerable<LookupItemResponse>> GetDepartments(string searchTerm)
        {
            // searchTerm is placed in the query string as given; null yields an empty
            // "searchTerm=" value. GetCodes builds its path the same way.
            var response = await _apiHelper.GetAsync<IEnumerable<LookupItemResponse>>(CurrentUser.PantheonWebApiToken, $"{ApiPath}/depts?searchTerm={searchTerm}");

            return response;
        }

        public async Task<IEnumerable<LookupItemResponse>> GetCodes(string searchTerm)
        {
            var response = await _apiHelper.GetAsync<IEnumerable<LookupItemResponse>>(CurrentUser.PantheonWebApiToken, $"{ApiPath}/codes?searchTerm={searchTerm}");

            return response;
        }
        public async Task<StatusResponse> DeleteAsync(int anQid)
        {
            // The id is a route segment, so anQid 5 deletes "v1/set-calendar/5".
            var response = await _apiHelper.DeleteAsync<StatusResponse>(CurrentUser.PantheonWebApiToken, $"{ApiPath}/{anQid}");

            return response;
        }

        public async Task<SetWorkHourItem> SaveAsync(SetWorkHourItem model)
        {
            // Posts to the bare ApiPath and returns the item the API sends back, which may differ
            // from the model that was sent.
            var response = await _apiHelper.PostAsync<SetWorkHourItem>(CurrentUser.PantheonWebApiToken, ApiPath, model);

            return response;
        }
    }
}
