/*
 * Calls the DailyPlan endpoints of the web API to read worker lists and lookup items and to save
 * the workers chosen for a key. Each call sets the token first and reads the body without checking
 * the status code.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using LanreVex.WebApi.Contracts;
using LanreVex.WebClient.PantheonApi.Interfaces;

namespace LanreVex.WebClient.PantheonApi
{
    public class PantheonApiDailyPlanClient : PantheonApiBaseClient, IPantheonApiDailyPlanClient
    {
        public PantheonApiDailyPlanClient(IApiUrlProvider apiUrlProvider) : base(apiUrlProvider)
        {
        }

        public async Task<List<string>> GetDailyPlanWorkers(string token, string acKey, int? anQId = null)
        {
            this.SetToken(token);
            // anQId is interpolated as it stands: with acKey "A" and anQId 5 the path ends "/A/5".
            // A null anQId becomes an empty string, so the path ends "/A/" with a trailing slash.
            var response = await this.GetAsync($"{this.ApiUrl}/DailyPlan/GetDailyPlanWorkers/{acKey}/{anQId}");
            return await response.Content.ReadAsAsync<List<string>>();
        }

        public async Task<IEnumerable<WorkersListResponse>> GetDailyPlanWorkersList(string token)
        {
            this.SetToken(token);
           var response = await this.GetAsync($"{this.ApiUrl}/DailyPlan/GetDailyPlanWorkersList");

           return await response.Content.ReadAsAsync<IEnumerable<WorkersListResponse>>();
        }

        public async Task<StatusResponse> SaveDailyPlanWorkersByAcKey(string token, SaveDailyPlanWorkersRequest request)
        {
            this.SetToken(token);
            // Saves by POSTing the whole request as JSON and reads the reply as a StatusResponse.
            var response = await this.PostAsJsonAsync($"{this.ApiUrl}/DailyPlan/SaveDailyPlanWorkers", request);

            return await response.Content.ReadAsAsync<StatusResponse>();
        }

        public async Task<IEnumerable<LookupItemResponse>> GetDailyPlanLookup(string token)
        {
            this.SetToken(token);
            var response = await this.GetAsync($"{this.ApiUrl}/DailyPlan/GetDailyPlanLookup");

            return await response.Content.ReadAsAsync<IEnumerable<LookupItemResponse>>();
        }
    }
}
