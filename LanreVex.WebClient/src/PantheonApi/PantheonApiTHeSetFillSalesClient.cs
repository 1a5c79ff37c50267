using System.Net.Http;
using System.Threading.Tasks;
using LanreVex.WebClient.PantheonApi.Interfaces;
using LanreVex.WebApi.Contracts;

namespace LanreVex.WebClient.PantheonApi
{
    /// <summary>
    /// The class for performing all CRUD operations for the "Zaokroûzuvanje" page
    /// </summary>
    public class PantheonApiTHeSetFillSalesClient : PantheonApiBaseClient, IPantheonApiTHeSetFillSalesClient
    {
        public PantheonApiTHeSetFillSalesClient(IApiUrlProvider apiUrlProvider) : base(apiUrlProvider) { }

        /// <summary>
        /// The method takes data on the "Zaokroûzuvanje" page
        /// </summary>
        /// <param name="token"></param>
        /// <returns></returns>
        public async Task<PaFillSales> GetAsync(string token)
        {
            SetToken(token);
            // The base GetAsync is named explicitly because this class declares its own GetAsync
            // with a string parameter.
            var response = await base.GetAsync($"{ApiUrl}/SetFillSales");
            return await response.Content.ReadAsAsync<PaFillSales>();
        }
    }
}
