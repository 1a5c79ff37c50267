/*
 * Provides one read of Foreigner contract items for a worker string.
 */
using LanreVex.WebApi.Contracts;
using System.Collections.Generic;

namespace LanreVex.WebApiDomain.Managers.Interfaces.v2
{
    public interface ITHrPrsnForeignV2Manager
    {
        IEnumerable<Foreigner> GetByWorker(string worker);
    }
}
