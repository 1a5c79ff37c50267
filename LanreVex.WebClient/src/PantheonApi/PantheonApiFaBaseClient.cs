/*
 * Looks up a company vehicle by registration number through the "/FaBase" endpoint, setting the
 * caller's token first and reading the body as a PaFaBase.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebClient.PantheonApi.Interfaces;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Http.Formatting;
using System.Threading.Tasks;

namespace LanreVex.WebClient.PantheonApi
{
    public class PantheonApiFaBaseClient : PantheonApiBaseClient, IPantheonApiFaBaseClient
    {
        public PantheonApiFaBaseClient(IApiUrlProvider provider) : base(provider)
        {
        }

        public async Task<PaFaBase> GetCompanyVehicleByRegistrationNumber(string token, string registrationNumber)
        {
            SetToken(token);

            // The registration number is added to the path without escaping.
            var response = await GetAsync(ApiUrl + "/FaBase/GetCompanyVehicleByRegistrationNumber/" + registrationNumber);
            return await response.Content.ReadAsAsync<PaFaBase>();
        }
    }
}
