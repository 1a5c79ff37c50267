/*
 * Stages updates and removals of THrPrsnEduc rows; neither method saves, so the caller must call
 * SaveChanges.
 */
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers
{
    public class THrPrsnEducManager : BaseManager<THrPrsnEduc>, ITHrPrsnEducManager
    {
        public THrPrsnEducManager(PantheonDbContext context) : base(context)
        {
        }

        public THrPrsnEduc Update(THrPrsnEduc prsnEduc)
        {
            var entity = DbEntitySet.Update(prsnEduc);
            // AnQid, AcWorker and AnId are left out of the written columns, so an update cannot
            // move a record to another worker or renumber it.
            entity.Property(x => x.AnQid).IsModified = false;
            entity.Property(x => x.AcWorker).IsModified = false;
            entity.Property(x => x.AnId).IsModified = false;
            return entity.Entity;
        }

        public void Delete(string worker, int educationId)
        {
            // When no row has this worker and AnId, nothing is removed and no error is raised.
            var prsnEduc = DbEntitySet.FirstOrDefault(x => x.AcWorker == worker && x.AnId == educationId);

            if (prsnEduc != null)
            {
                DbEntitySet.Remove(prsnEduc);
            }
        }
    }
}
