/*
 * Provides one read, GetLeadersList, which returns VhrPrsnWorkerGroup items from the contracts
 * namespace for a worker string.
 */
using LanreVex.WebApi.Contracts;
using System.Collections.Generic;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface IVhrPrsnWorkerGroupManager
    {
        IEnumerable<VhrPrsnWorkerGroup> GetLeadersList(string worker);
    }
}
