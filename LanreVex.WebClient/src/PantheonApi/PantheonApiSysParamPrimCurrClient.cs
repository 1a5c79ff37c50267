using LanreVex.WebClient.PantheonApi.Interfaces;
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace LanreVex.WebClient.PantheonApi
{
    /// <summary>
    /// Class for performing all CRUD operations as a SYS pages
    /// </summary>
    public class PantheonApiSysParamPrimCurrClient : PantheonApiBaseClient, IPantheonApiSysParamPrimCurrClient
    {
        public PantheonApiSysParamPrimCurrClient(IApiUrlProvider apiUrlProvider) : base(apiUrlProvider) { }

        /// <summary>
        /// Gets the calculation operation for the given date
        /// </summary>
        /// <param name="token"></param>
        /// <returns><see cref="string"/></returns>
        public async Task<string> GetCalcOperationAsync(string token, DateTime date)
        {
            SetToken(token);

            // The "s" format writes the sortable date and time, for example 2024-03-05T14:30:00,
            // with no time zone part.
            var response = await GetAsync($"{ApiUrl}/SysParamPrimCurr/GetCalcOperation/{date:s}");
            // The body is returned as raw text, so a JSON string value keeps its quotes.
            return await response.Content.ReadAsStringAsync();
        }
    }
}
