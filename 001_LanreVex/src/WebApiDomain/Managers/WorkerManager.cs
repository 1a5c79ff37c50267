/*
 * Exposes VHrLookEmployedFrom rows ordered by AcWorker as a deferred query that callers can filter
 * or page further.
 */
using System.Linq;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers
{
    public class WorkerManager : BaseManager<VHrLookEmployedFrom>, IWorkerManager
    {
        public WorkerManager(PantheonDbContext context) : base(context)
        {
        }

        public IQueryable<VHrLookEmployedFrom> GetWorkers()
        {
            return DbEntitySet.OrderBy(o => o.AcWorker);
        }
    }
}
