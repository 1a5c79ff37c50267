/*
 * Declares an asynchronous call that runs a travel-order approval workflow.
 */
using System.Threading.Tasks;
using LanreVex.WFApi.Contracts;

namespace LanreVex.WFClient.Interfaces
{
    public interface IWFApiTravelOrdersClient
    {
        /// <summary>
        /// The result is untyped, so callers must cast it.
        /// </summary>
        Task<object> RunWorkflow(WFApiData auth, TravelOrderApproveRequest data);
    }
}
