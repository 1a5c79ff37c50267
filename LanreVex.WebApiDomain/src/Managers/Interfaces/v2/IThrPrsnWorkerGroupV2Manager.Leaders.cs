/*
 * Reads and writes ThrPrsnWorkerGroup leader rows keyed by worker and jobId. UpdateLeaders takes
 * both the existing leader rows and the new leader strings, while AddLeaders takes only the new
 * strings.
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
