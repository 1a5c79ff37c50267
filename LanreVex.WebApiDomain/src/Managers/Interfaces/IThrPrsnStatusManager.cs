/*
 * Reads a worker's ThrPrsnStatus rows, and updates them from a list of status strings, reporting
 * the outcome as bool.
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
