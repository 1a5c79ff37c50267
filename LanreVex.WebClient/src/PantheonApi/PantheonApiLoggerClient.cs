/*
 * Sends log entries with PUT to the Log endpoint under a base URL given at construction, and
 * reports success only as the response's status flag.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebClient.PantheonApi.Interfaces;
using System.Net.Http;
using System.Threading.Tasks;

namespace LanreVex.WebClient.PantheonApi
{
    public class PantheonApiLoggerClient : IPantheonApiLoggerClient
    {
        protected readonly string _seltatixMasterWebApiUrl;

        public PantheonApiLoggerClient(string seltatixMasterWebApiUrl)
        {
            _seltatixMasterWebApiUrl = seltatixMasterWebApiUrl;
        }

        public async Task<bool> Log(LogModel data)
        {
            var response = await _client.PutAsJsonAsync($"{_seltatixMasterWebApiUrl}/Log/", data);

            return response.IsSuccessStatusCode;
        }

        /// <summary>
        /// Static, so every instance of this class shares one HttpClient.
        /// </summary>
        protected static HttpClient _client = new HttpClient();
    }
}
