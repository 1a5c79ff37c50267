/*
 * Exposes fiscal counter rows and stages inserts, updates and deletes on them, stamping the audit
 * fields in UTC. Saving is left to the caller.
 */
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers
{
    public class TPaSetFiscalCounterManager : BaseManager<TPaSetFiscalCounter>, Interfaces.ITPaSetFiscalCounterManager
    {
        public TPaSetFiscalCounterManager(PantheonDbContext context) : base(context) { }

        public IQueryable<TPaSetFiscalCounter> Get() => DbEntitySet;

        /// <summary>
        /// A positive AnQid means an existing row, which is attached as modified with the key
        /// excluded from the update. Any other value is treated as a new row and gets insert audit
        /// fields.
        /// </summary>
        public TPaSetFiscalCounter Update(TPaSetFiscalCounter docType, int userId)
        {
            docType.AdTimeChg = System.DateTime.UtcNow;
            docType.AnUserChg = userId;

            if (docType.AnQid > 0)
            {
                DbEntitySet.Update(docType).Property(x => x.AnQid).IsModified = false;
            }
            else
            {
                docType.AdTimeIns = System.DateTime.UtcNow;
                docType.AnUserIns = userId;
                DbEntitySet.Add(docType);
            }

            return docType;
        }

        /// <summary>
        /// An unknown id is ignored. Otherwise the removal is only staged.
        /// </summary>
        public void Delete(int qId)
        {
            var item = DbEntitySet.FirstOrDefault(q => q.AnQid == qId);
            if (item == null) return;
            DbEntitySet.Remove(item);
        }
    }
}
