/*
 * Fetches a Site record by domain name from a web API whose base URL is given to the constructor,
 * reading the JSON body into the contract type.
 */
using System.Net.Http;
using System.Threading.Tasks;
using LanreVex.WebApi.Contracts;
using LanreVex.WebClient.PantheonApi.Interfaces;

namespace LanreVex.WebClient.PantheonApi
{
    public class PantheonApiSiteClient : IPantheonApiSiteClient
    {
        /// <summary>
        /// Static, so one HttpClient instance serves every PantheonApiSiteClient.
        /// </summary>
        protected static HttpClient _client = new HttpClient();
        protected readonly string _seltatixMasterWebApiUrl;

        public PantheonApiSiteClient(string seltatixMasterWebApiUrl)
        {
            _seltatixMasterWebApiUrl = seltatixMasterWebApiUrl;
        }

        public async Task<Site> GetSiteAsync(string domainName)
        {
            // The domain name goes into the path as given, and the body is read as a Site whatever
            // the status code.
            return await (await _client.GetAsync($"{_seltatixMasterWebApiUrl}/Site/{domainName}")).Content.ReadAsAsync<Site>();
        }
    }
}
