/*
 * Updates a worker's statuses from a collection of status strings, together with the acting
 * userId.
 */
using System.Collections.Generic;

namespace LanreVex.WebApiDomain.Managers.Interfaces.v2
{
    public interface IThrPrsnStatusV2Manager
    {
        void UpdateWorkerStatuses(string workerId, IEnumerable<string> workerStatuses, int userId);
    }
}
