/*
 * Reads and stages changes to THrPrsnDisability rows, looked up by worker and period start, and
 * exposes the VHrLookPeriod view as a query. Update first loads the stored row by AnQid. When its
 * period start has changed, Update stages a delete of the old row and an add of the incoming one
 * instead of editing in place. Nothing here calls SaveChanges.
 */
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers
{
    public class THrPrsnDisabilityManager : BaseManager<THrPrsnDisability>, ITHrPrsnDisabilityManager
    {
        public THrPrsnDisabilityManager(PantheonDbContext context) : base(context)
        {
        }

        public IQueryable<THrPrsnDisability> GetByWorker(string worker)
        {
            return DbEntitySet.Where(x => x.AcWorker == worker);
        }

        public IQueryable<THrPrsnDisability> GetEmployeeDisability(string acWorker, string periodStart)
        {
            return DbEntitySet.Where(x => x.AcWorker == acWorker && x.AcPeriodStart == periodStart);
        }

        public THrPrsnDisability? GetEmployeeDisabilityByQId(int qId)
        {
            // The lookup is untracked, so the returned copy is not attached to the context that
            // Update later attaches the incoming object to.
            return DbEntitySet.Where(x => x.AnQid == qId).AsNoTracking().FirstOrDefault();
        }

        public THrPrsnDisability Add(THrPrsnDisability thrPrsnDisability)
        {
            return DbEntitySet.Add(thrPrsnDisability).Entity;
        }

        public THrPrsnDisability Update(THrPrsnDisability thrPrsnDisability)
        {
            var item = GetEmployeeDisabilityByQId(thrPrsnDisability.AnQid);

            // Example: stored period start A, incoming B. The row found by worker and A is
            // removed, and the incoming object is added as a new row with AnQid reset to 0.
            if (item != null && item.AcPeriodStart != thrPrsnDisability.AcPeriodStart)
            {
                Delete(item.AcWorker, item.AcPeriodStart);
                thrPrsnDisability.AnQid = 0;
                return Add(thrPrsnDisability);
            }

            // When no stored row exists or the period start is unchanged, this is a plain update
            // with AnQid left out of the written columns.
            var entity = DbEntitySet.Update(thrPrsnDisability);
            entity.Property(x => x.AnQid).IsModified = false;
            return entity.Entity;
        }

        /// <summary>
        /// Removes the first row matching worker and period start, and returns false when none
        /// matches.
        /// </summary>
        public bool Delete(string worker, string periodStart)
        {
            var employeeDisability = DbEntitySet.Where(s => s.AcWorker == worker && s.AcPeriodStart == periodStart).FirstOrDefault();

            if (employeeDisability != null)
            {
                Remove(employeeDisability);
                return true;
            }

            return false;
        }

        public IQueryable<VHrLookPeriod> GetPeriods()
        {
            return Context.VHrLookPeriod;
        }
    }
}
