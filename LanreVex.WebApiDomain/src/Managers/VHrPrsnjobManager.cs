/*
 * Lists the job rows that belong to one worker.
 */
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers
{
    public class VHrPrsnjobManager : BaseManager<VHrPrsnjobView>, IVHrPrsnjobManager
    {
        public VHrPrsnjobManager(PantheonDbContext context) : base(context)
        {
        }

        /// <summary>
        /// An exact match on the worker code; no ordering is applied.
        /// </summary>
        public IQueryable<VHrPrsnjobView> GetByWorker(string worker)
            => DbEntitySet.Where(x => x.AcWorker == worker);
    }
}
