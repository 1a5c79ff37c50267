/*
 * Declares leader lookups for a worker: all leaders, active ones, or those from the last active
 * job as a composable query. It also declares replacing leaders from a list of strings and
 * fetching all active leaders.
 */
using System.Collections.Generic;
using System.Linq;
using LanreVex.WebApi.Contracts;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface IThrPrsnWorkerGroupManager
    {
        List<ThrPrsnWorkerGroup> GetLeaders(string worker);
        List<ThrPrsnWorkerGroup> GetActiveLeaders(string worker);
        IQueryable<ThrPrsnWorkerGroup> GetLeadersFromLastActiveJob(string worker);
        List<ThrPrsnWorkerGroup> UpdateLeaders(string worker, List<string> newLeaders, int UserId);
        /// <summary>
        /// Returns object, so callers must cast or serialize the result without compile-time type
        /// information.
        /// </summary>
        object GetLeadersObject(string worker);
        IEnumerable<ThrPrsnWorkerGroup> GetAllActiveLeaders();
    }
}
