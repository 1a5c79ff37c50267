/*
 * Wraps the work-order item resource endpoints with the same steps as the other clients: set the
 * token, send one request, and read the body. The two GetAsync overloads differ by parameters. One
 * sends acKey and anNo in the path of a GET, while the other POSTs a PagedRequest to the same
 * route name and receives operations instead of resources.
 */
using LanreVex.WebApi.Contracts;
using System.Threading.Tasks;
using LanreVex.WebClient.PantheonApi.Interfaces;
using System.Net.Http;

namespace LanreVex.WebClient.PantheonApi
{
    public class PantheonApiWorkOrderItemResourcesClient : PantheonApiBaseClient, IPantheonApiWorkOrderItemResourcesClient
    {
        public PantheonApiWorkOrderItemResourcesClient(IApiUrlProvider apiUrlProvider) : base(apiUrlProvider) { }

        public async Task<PagedResult<PaWoExItemResources>> GetAsync(string token, string acKey, string anNo)
        {
            SetToken(token);
            // Given a single URL string, GetAsync binds to the inherited HTTP GET rather than to
            // either overload of this class.
            var response = await GetAsync($"{ApiUrl}/WorkOrderItemResources/GetWorkOrderItemResources/{acKey}/{anNo}");
            return await response.Content.ReadAsAsync<PagedResult<PaWoExItemResources>>();
        }

        public async Task<PagedResult<WorkOrderOperation>> GetAsync(string token, PagedRequest data)
        {
            SetToken(token);
            // The POST shares the route name with the GET above, and the server tells them apart
            // by HTTP method.
            var response = await this.PostAsJsonAsync($"{ApiUrl}/WorkOrderItemResources/GetWorkOrderItemResources", data);
            return await response.Content.ReadAsAsync<PagedResult<WorkOrderOperation>>();
        }

        public async Task<string> GetResourceIdByQId(string token, int qId)
        {
            SetToken(token);
            var response = await GetAsync($"{ApiUrl}/WorkOrderItemResources/GetResourceIdByQId/{qId}");
            // The resource id is returned as raw body text, so any JSON quoting stays in the
            // string.
            return await response.Content.ReadAsStringAsync();
        }

        public async Task<PagedResult<PaWoExItemResources>> GetWoOperResourcesAsync(string token, string acKey, string anNo)
        {
            SetToken(token);
            var response = await GetAsync($"{ApiUrl}/WorkOrderItemResources/GetWoOperResources/{acKey}/{anNo}");
            return await response.Content.ReadAsAsync<PagedResult<PaWoExItemResources>>();
        }
    }
}
