/*
 * Reads health rows for a worker, either all of them or those with a given id.
 */
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers
{
    public class VHrPrsnHealthManager : BaseManager<VHrPrsnHealth>, IVHrPrsnHealthManager
    {
        public VHrPrsnHealthManager(PantheonDbContext context) : base(context)
        {
        }

        public IQueryable<VHrPrsnHealth> GetByWorker(string worker)
        {
            return DbEntitySet.Where(x => x.AcWorker == worker);
        }

        /// <summary>
        /// Returns a query rather than a single entity, so the caller decides whether to take the
        /// first row or all matches.
        /// </summary>
        public IQueryable<VHrPrsnHealth> GetEmployeeHealth(string acWorker, int id)
            => DbEntitySet.Where(x => x.AcWorker == acWorker && x.AnId == id);
    }
}
