using LanreVex.WebApi.Contracts;
using LanreVex.WebClient.PantheonApi.Interfaces;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace LanreVex.WebClient.PantheonApi
{
    /// <summary>
    /// Typed client for the FiscalTemplate endpoints.
    /// </summary>
    public class PantheonApiTheFiscTemplateClient : PantheonApiBaseClient, IPantheonApiTheFiscTemplateClient
    {
        public PantheonApiTheFiscTemplateClient(IApiUrlProvider apiUrlProvider) : base(apiUrlProvider) { }

        public async Task<PagedResult<PaFiscTemplate>> GetAsync(string token, PagedRequest data)
        {
            SetToken(token);
            var response = await PostAsJsonAsync(ApiUrl + "/FiscalTemplate/Get", data);
            return await response.Content.ReadAsAsync<PagedResult<PaFiscTemplate>>();
        }

        public async Task<List<PaFiscTemplate>> GetFilteredAsync(string token, string search = null)
        {
            SetToken(token);
            var response = await base.GetAsync(ApiUrl + "/FiscalTemplate/" + System.Uri.EscapeDataString(search ?? string.Empty));
            return await response.Content.ReadAsAsync<List<PaFiscTemplate>>();
        }
    }
}
