/*
 * Reads granule settings from the Pantheon API through the inherited client. The current user's
 * token is set before each GET, and the JSON body is read into typed lists.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using LanreVex.BackOffice.Services.Interfaces;
using LanreVex.WebApi.Contracts;
using LanreVex.WebClient;
using LanreVex.WebClient.PantheonApi;
using LanreVex.WebClient.PantheonApi.Interfaces;

namespace LanreVex.BackOffice.Services.Implementations
{
    public class GranuleSettingsService : PantheonApiBaseClient, IGranuleSettingsService
    {
        public GranuleSettingsService(IApiUrlProvider provider)
            : base(provider)
        {
        }

        public async Task<List<UserGranuleSettings>> GetGranuleSettings(int? userId = null)
        {
            SetToken(CurrentUser.PantheonWebApiToken);

            // With no userId, the bare route is requested; otherwise PropertyHelper's output for
            // userId is appended directly after the route.
            var response = await GetAsync(ApiUrl + "/v1/granule-settings" + (userId == null ? "" : PropertyHelper.GenerateProperties(new { userId })));

            return await response.Content.ReadAsAsync<List<UserGranuleSettings>>();
        }

        public async Task<List<GranuleValueSearchResultDto>> FindSettingValue(int qid, string searchTerm = "")
        {
            SetToken(CurrentUser.PantheonWebApiToken);

            // Both qid and searchTerm are always handed to PropertyHelper, including the default
            // empty search term.
            var response = await GetAsync(ApiUrl + "/v1/granule-settings/find-setting-value" + PropertyHelper.GenerateProperties(new { qid, searchTerm }));

            return await response.Content.ReadAsAsync<List<GranuleValueSearchResultDto>>();
        }
    }
}
