/*
 * Exposes a parameterless IQueryable of VHrLookEmployedFrom rows that callers can refine before it
 * runs.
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
