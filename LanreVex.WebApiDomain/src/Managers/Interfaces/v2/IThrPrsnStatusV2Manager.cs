/*
 * Provides one write that updates a worker's statuses from a sequence of status strings for a
 * userId.
 */
using LanreVex.WebApiDomain.Models;
using System.Collections.Generic;

namespace LanreVex.WebApiDomain.Managers.Interfaces.v2
{
    public interface IThrPrsnStatusV2Manager
    {
        void UpdateWorkerStatuses(string workerId, IEnumerable<string> workerStatuses, int userId);
    }
}
