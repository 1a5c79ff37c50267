/*
 * Maps a worker string to its Foreigner contract records, returned as an IEnumerable.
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
