/*
 * Reads and switches the trace key through the Trace endpoints, returning each response body as
 * raw text rather than a typed object.
 */
using System.Threading.Tasks;
using LanreVex.WebClient.PantheonApi.Interfaces;

namespace LanreVex.WebClient.PantheonApi
{
    public class PantheonApiTraceClient : PantheonApiBaseClient,IPantheonApiTraceClient
    {
        public PantheonApiTraceClient(IApiUrlProvider apiUrlProvider) : base(apiUrlProvider)
        {
        }

        public async Task<string> GetTraceKey(string token)
        {
            SetToken(token);
            var response = await GetAsync($"{ApiUrl}/Trace/GetTraceKey/");
            return await response.Content.ReadAsStringAsync();
        }
        
        public async Task<string> SetTraceKey(string token, bool active)
        {
            SetToken(token);
            // The bool is interpolated as "True" or "False", so active true requests
            // "{ApiUrl}/Trace/SetTraceKey/True".
            var response = await GetAsync($"{ApiUrl}/Trace/SetTraceKey/{active}");
            return await response.Content.ReadAsStringAsync();
        }
    }
}
