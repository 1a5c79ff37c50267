/*
 * Queries ThrPrsnWorkerGroup leader rows for a worker, optionally narrowed by job id, active state
 * or last active job. The update takes the new leader list and returns the resulting rows.
 * GetLeadersObject returns object, so callers must cast to the runtime type they expect.
 */
using LanreVex.WebApi.Contracts;
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface IThrPrsnWorkerGroupManager
    {
        List<ThrPrsnWorkerGroup> GetLeaders(string worker);

        List<ThrPrsnWorkerGroup> GetLeadersByWorkerAndJob(string worker, int jobId);

        List<ThrPrsnWorkerGroup> GetActiveLeaders(string worker);

        IQueryable<ThrPrsnWorkerGroup> GetLeadersFromLastActiveJob(string worker);

        List<ThrPrsnWorkerGroup> UpdateLeaders(string worker, List<string> newLeaders, int UserId);

        object GetLeadersObject(string worker);

        IEnumerable<ThrPrsnWorkerGroup> GetAllActiveLeaders();
    }
}
