/*
 * Declares asynchronous reads of work order item resources and operations, each taking a token
 * first; GetAsync is overloaded, keyed either by acKey and anNo strings or by a PagedRequest.
 */
using LanreVex.WebApi.Contracts;
using System.Threading.Tasks;

namespace LanreVex.WebClient.PantheonApi.Interfaces
{
    public interface IPantheonApiWorkOrderItemResourcesClient
    {
        Task<PagedResult<PaWoExItemResources>> GetAsync(string token, string acKey, string anNo);
        Task<PagedResult<WorkOrderOperation>> GetAsync(string token, PagedRequest data);
        Task<PagedResult<PaWoExItemResources>> GetWoOperResourcesAsync(string token, string acKey, string anNo);
        Task<string> GetResourceIdByQId(string token, int qId);
    }
}
