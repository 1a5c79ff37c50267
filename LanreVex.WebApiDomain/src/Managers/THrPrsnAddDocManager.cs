/*
 * Stages inserts, updates and removals of THrPrsnAddDoc rows through the base manager's entity
 * set, and reads a single row by AnQid. Add numbers each new row per worker before staging it. No
 * method here calls SaveChanges, so callers must persist the changes themselves.
 */
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers
{
    public class THrPrsnAddDocManager : BaseManager<THrPrsnAddDoc>, ITHrPrsnAddDocManager
    {
        public THrPrsnAddDocManager(PantheonDbContext context) : base(context)
        {
        }

        /// <summary>
        /// Returns null when no row has that AnQid.
        /// </summary>
        public THrPrsnAddDoc Get(int qId)
        {
            return DbEntitySet.Where(x => x.AnQid == qId).FirstOrDefault();
        }

        public THrPrsnAddDoc Add(THrPrsnAddDoc thrPrsnAddDoc)
        {
            // AnId is numbered per worker: it is one more than that worker's highest saved AnId.
            thrPrsnAddDoc.AnId = GetIdForNewBooklet(thrPrsnAddDoc.AcWorker);
            return DbEntitySet.Add(thrPrsnAddDoc).Entity;
        }

        public THrPrsnAddDoc Update(THrPrsnAddDoc thrPrsnAddDoc)
        {
            var entity = DbEntitySet.Update(thrPrsnAddDoc);
            // Update marks every column as changed; this line keeps AnQid out of the written
            // columns, so it stays as stored.
            entity.Property(x => x.AnQid).IsModified = false;
            return entity.Entity;
        }

        public bool Delete(string worker, int qid)
        {
            var thrPrsnAddDoc = DbEntitySet.Where(s => s.AcWorker == worker && s.AnQid == qid).FirstOrDefault();

            if (thrPrsnAddDoc != null)
            {
                Remove(thrPrsnAddDoc);
                return true;
            }

            return false;
        }

        private int GetIdForNewBooklet(string worker)
        {
            var entities = DbEntitySet.Where(x => x.AcWorker == worker);

            // With no saved rows for the worker the result is 1; AnId values 1, 2 and 5 give 6.
            if (!entities.Any())
                return 1;
            return entities.Max(x => x.AnId) + 1;
        }
    }
}
