/*
 * Thin client for set time records on the Pantheon web API. Listing, saving and deleting each send
 * one request under ApiPath through the injected IPantheonApiHelper. The token is read from
 * CurrentUser.PantheonWebApiToken when the call is made.
 */
using LanreVex.BackOffice.Services.Interfaces;
using LanreVex.WebApi.Contracts;
using LanreVex.WebClient.PantheonApi.Interfaces;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LanreVex.BackOffice.Services.Implementations
{
    public class SetTimeRecordService : ISetTimeRecordService
    {
        private readonly IPantheonApiHelper _apiHelper;

        public const string ApiPath = "v1/set-time-records";
        public SetTimeRecordService(IPantheonApiHelper apiHelper)
        {
            _apiHelper = apiHelper;
        }

        public async Task<StatusResponse> Delete(int anQid)
        {
            // The id goes into the route, so anQid 7 targets "v1/set-time-records/7".
            var response = await _apiHelper.DeleteAsync<StatusResponse>(CurrentUser.PantheonWebApiToken, $"{ApiPath}/{anQid}");

            return response;
        }

        public async Task<IEnumerable<SetTimeRecord>> GetSetTimeRecords()
        {
            var response = await _apiHelper.GetAsync<IEnumerable<SetTimeRecord>>(CurrentUser.PantheonWebApiToken, $"{ApiPath}");

            return response;
        }

        public async Task<StatusResponse> Save(SetTimeRecord model)
        {
            var response = await _apiHelper.PostAsync<StatusResponse>(CurrentUser.PantheonWebApiToken, ApiPath, model);

            return response;
        }
    }
}
