using LanreVex.WebApi.Contracts;
using LanreVex.WebClient.PantheonApi.Interfaces;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace LanreVex.WebClient.PantheonApi
{
    /// <summary>
    /// Typed client for the PosMoveReceipt list; the request goes in the query string.
    /// </summary>
    public class PantheonApiPosMoveReceiptClient : PantheonApiBaseClient, IPantheonApiPosMoveReceiptClient
    {
        public PantheonApiPosMoveReceiptClient(IApiUrlProvider apiUrlProvider) : base(apiUrlProvider) { }

        public async Task<PagedResultCashReg<PosMoveReceiptListResponse>> GetAsync(string token, PosMoveReceiptListRequest data)
        {
            SetToken(token);
            var response = await base.GetAsync(ApiUrl + "/PosMoveReceipt" + data.GenerateProperties());
            return await response.Content.ReadAsAsync<PagedResultCashReg<PosMoveReceiptListResponse>>();
        }
    }
}
