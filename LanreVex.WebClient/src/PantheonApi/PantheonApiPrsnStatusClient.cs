/*
 * Reads the list of person statuses and the statuses assigned to one worker, and replaces a
 * worker's statuses with a posted list, setting the caller's token before each request.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebClient.PantheonApi.Interfaces;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Http.Formatting;

namespace LanreVex.WebClient.PantheonApi
{
    public class PantheonApiPrsnStatusClient : PantheonApiBaseClient, IPantheonApiPrsnStatusClient
    {
        public PantheonApiPrsnStatusClient(IApiUrlProvider provider) : base(provider)
        {
        }

        public async Task<List<PaPrsnStatus>> GetAsync(string token)
        {
            SetToken(token);

            // The base prefix is needed because this class's GetAsync(string) has the same
            // signature as the inherited method, so an unqualified call would call itself.
            var response = await base.GetAsync(ApiUrl + "/PrsnStatus");
            return await response.Content.ReadAsAsync<List<PaPrsnStatus>>();
        }

        public async Task<List<string>> GetPersonStatusesAsync(string token, string workerId)
        {
            SetToken(token);

            var response = await base.GetAsync(ApiUrl + "/PrsnStatus/GetWorkerStatuses?workerId=" + workerId);
            return await response.Content.ReadAsAsync<List<string>>();
        }

        public async Task<bool> Update(string token, string workerId, List<string> selectedStatuses)
        {
            SetToken(token);

            // The worker id travels in the query string and the selected status names go as a JSON
            // array in the body. The result is the bool the server returns.
            var response = await this.PostAsJsonAsync(ApiUrl + "/PrsnStatus/UpdateWorkerStatuses?workerId=" + workerId, selectedStatuses);
            return await response.Content.ReadAsAsync<bool>();
        }
    }
}
