/*
 * Provides one parameterless composable query over VHrLookEmployedFrom rows.
 */
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface IWorkerManager
    {
        IQueryable<VHrLookEmployedFrom> GetWorkers();
    }
}
