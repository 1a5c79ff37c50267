/*
 * Reads the TpxParam settings and changes the parallel payment method, setting the token before
 * each request.
 */
using System.Net.Http;
using System.Threading.Tasks;
using LanreVex.WebApi.Contracts;
using LanreVex.WebClient.PantheonApi.Interfaces;

namespace LanreVex.WebClient.PantheonApi
{
    public class PantheonApiTpxSettingsClient : PantheonApiBaseClient, IPantheonApiTpxSettingsClient
    {
        public PantheonApiTpxSettingsClient(IApiUrlProvider apiUrlProvider) : base(apiUrlProvider) { }

        public async Task<PaTpxParams> GetSettings(string token)
        {
            SetToken(token);

            var response = await GetAsync($"{ApiUrl}/TpxParam/");
            return await response.Content.ReadAsAsync<PaTpxParams>();
        }

        public async Task<bool> UpdateParallelPaymentMethod(string token, string parallelPaymentMethod)
        {
            SetToken(token);

            // The new method travels in the path and the POST has no content. Only the status code
            // is reported: true for any success code, with the body ignored.
            var response = await PostAsync($"{ApiUrl}/TpxParam/UpdateParallelPaymentType/{parallelPaymentMethod}", null);
            return response.IsSuccessStatusCode;
        }
    }
}
