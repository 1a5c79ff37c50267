/*
 * Fetches host-upgrade news from the web API with the current user's token, either in general or
 * for one database.
 */
using LanreVex.BackOffice.Models;
using LanreVex.BackOffice.Services.Interfaces;
using LanreVex.WebClient.PantheonApi;
using LanreVex.WebClient;
using LanreVex.WebClient.PantheonApi.Interfaces;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Loc = LanreVex_Data.Localizations.Localizer.Loc;

namespace LanreVex.BackOffice.Services.Implementations
{
    public class PaNewsService : PantheonApiBaseClient, IPaNewsService
    {
        public PaNewsService(IApiUrlProvider provider)
            : base(provider)
        { }

        public async Task<List<PaNews>> GetHostUpgradeNews()
        {
            SetToken(CurrentUser.PantheonWebApiToken);
            // The sn query value comes from the localization resource Loc.PaNewsSN rather than
            // from a caller argument.
            var result = await GetAsync(ApiUrl + "/v1/pa-news/get-host-upgrade-news?sn=" + Loc.PaNewsSN);
            return await result.Content.ReadAsAsync<List<PaNews>>();
        }

        public async Task<List<PaNews>> GetDbHostUpgradeNews(string database)
        {
            SetToken(CurrentUser.PantheonWebApiToken);
            // The database name is added unchanged as the db query value, after sn, and the body
            // is read whatever status code came back.
            var result = await GetAsync(ApiUrl + "/v1/pa-news/get-db-host-upgrade-news?sn=" + Loc.PaNewsSN + "&db=" + database);
            return await result.Content.ReadAsAsync<List<PaNews>>();
        }
    }
}
