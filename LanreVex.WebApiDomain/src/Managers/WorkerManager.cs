/*
 * Lists the rows of the VHrLookEmployedFrom view ordered by AcWorker, as a deferred query that the
 * caller can filter or page further.
 */
using System.Linq;
using System.Linq.Expressions;

using LanreVex.WebApiLibs.Extensions;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Managers.Interfaces;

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
