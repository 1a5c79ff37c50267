/*
 * Reads document type statuses from the DocTypeStatus routes after storing the caller's token,
 * returning each body as a list; both calls go through the GetAsync wrapper, so 401 and 403 throw.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebClient.PantheonApi.Interfaces;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace LanreVex.WebClient.PantheonApi
{
    public class PantheonApiDocTypeStatusClient : PantheonApiBaseClient, IPantheonApiDocTypeStatusClient
    {
        public PantheonApiDocTypeStatusClient(IApiUrlProvider apiUrlProvider)
            : base(apiUrlProvider)
        {
        }

        public async Task<List<PaDocTypeStatus>> GetAsync(string token, string docType)
        {
            SetToken(token);
            // docType goes into the path unescaped, so a docType of "GetForDMS" yields the same
            // URL as GetForDMSAsync.
            var response = await GetAsync($"{ApiUrl}/DocTypeStatus/{docType}");
            return await response.Content.ReadAsAsync<List<PaDocTypeStatus>>();
        }

        public async Task<List<PaDocTypeStatus>> GetForDMSAsync(string token)
        {
            SetToken(token);
            var response = await GetAsync($"{ApiUrl}/DocTypeStatus/GetForDMS");
            return await response.Content.ReadAsAsync<List<PaDocTypeStatus>>();
        }
    }
}
