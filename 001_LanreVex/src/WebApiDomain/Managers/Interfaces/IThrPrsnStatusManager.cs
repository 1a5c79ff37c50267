/*
 * Declares reading a worker's statuses and updating them from a list of status strings, with a
 * bool result.
 */
using LanreVex.WebApiDomain.Models;
using System.Collections.Generic;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface IThrPrsnStatusManager
    {
        IEnumerable<ThrPrsnStatus> GetWorkerStatusesById(string workerId);
        bool UpdateWorkerStatuses(string workerId, List<string> workerStatuses, int userId);
    }
}
