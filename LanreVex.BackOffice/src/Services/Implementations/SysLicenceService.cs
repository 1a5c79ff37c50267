/*
 * Fetches the web licence list from the Pantheon Web API, optionally narrowed by a search term,
 * after passing the current user's token to the inherited SetToken.
 */
using LanreVex.BackOffice.Services.Interfaces;
using LanreVex.WebClient.PantheonApi;
using System.Net.Http;
using System.Threading.Tasks;
using LanreVex.WebClient.PantheonApi.Interfaces;
using LanreVex.WebApi.Contracts.Common;
using LanreVex.WebApi.Contracts;
using System.Collections.Generic;

namespace LanreVex.BackOffice.Services.Implementations
{
    public class SysLicenceService : PantheonApiBaseClient, ISysLicenceService
    {
        public SysLicenceService(IApiUrlProvider provider) : base(provider)
        {   
        }

        public async Task<List<SysLicence>> GetWebLicences(string searchTerm = "")
        {
            SetToken(CurrentUser.PantheonWebApiToken);

            // The search term goes into the query as given, and the empty default sends
            // searchTerm= with no value.
            var response = await GetAsync(ApiUrl + $"/v1/sys-licence/get-web-licences?searchTerm={searchTerm}");

            return await response.Content.ReadAsAsync<List<SysLicence>>();
        }
    }
}
