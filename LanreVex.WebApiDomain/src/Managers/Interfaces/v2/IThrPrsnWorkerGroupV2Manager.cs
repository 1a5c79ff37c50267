/*
 * Manages leaders for each worker and job id: a query of the existing ThrPrsnWorkerGroup entries,
 * an update that takes the old entries and the new leader codes, and an add of new leader codes.
 */
using LanreVex.WebApi.Contracts;
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces.v2
{
    public interface IThrPrsnWorkerGroupV2Manager
    {
        IQueryable<ThrPrsnWorkerGroup> GetLeadersByWorkerAndJob(string worker, int jobId);

        void UpdateLeaders(int jobId, string worker, IEnumerable<ThrPrsnWorkerGroup> oldLeaders, IEnumerable<string> newLeaders);

        void AddLeaders(int jobId, string worker, IEnumerable<string> newLeaders);
    }
}
