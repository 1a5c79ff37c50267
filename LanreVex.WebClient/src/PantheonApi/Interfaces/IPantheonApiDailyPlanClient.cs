/*
 * Declares the asynchronous calls for the daily plan worker lists and lookup, each taking a token
 * string first.
 */
using LanreVex.WebApi.Contracts;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LanreVex.WebClient.PantheonApi.Interfaces
{
    public interface IPantheonApiDailyPlanClient
    {
        /// <summary>
        /// anQId is optional and defaults to null, so a call may pass only the acKey.
        /// </summary>
        Task<List<string>> GetDailyPlanWorkers(string token, string acKey, int? anQId = null);
        Task<IEnumerable<WorkersListResponse>> GetDailyPlanWorkersList(string token);
        Task<StatusResponse> SaveDailyPlanWorkersByAcKey(string token, SaveDailyPlanWorkersRequest request);
        Task<IEnumerable<LookupItemResponse>> GetDailyPlanLookup(string token); 
    }
}
