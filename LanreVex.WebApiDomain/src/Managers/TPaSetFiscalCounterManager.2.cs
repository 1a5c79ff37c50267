/*
 * Maintains fiscal counter rows on the shared context. Update either marks an existing row as
 * modified or adds a new one, and Delete removes a row by key when it exists. Neither method
 * saves, so changes stay tracked until a caller saves the context.
 */
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers
{
    public class TPaSetFiscalCounterManager : BaseManager<TPaSetFiscalCounter>, ITPaSetFiscalCounterManager
    {
        public TPaSetFiscalCounterManager(PantheonDbContext context) : base(context)
        {
        }

        public IQueryable<TPaSetFiscalCounter> Get()
        {
            return DbEntitySet;

        }

        public TPaSetFiscalCounter Update(TPaSetFiscalCounter docType, int userId)
        {
            // Change stamps use UTC and are set on both paths, inserts included.
            docType.AdTimeChg = DateTime.UtcNow;
            docType.AnUserChg = userId;
            if (docType.AnQid > 0)
            {
                // A positive AnQid counts as an existing row; for example, 5 is updated while 0 is
                // inserted. The key is excluded from the update so it is never written.
                DbEntitySet.Update(docType).Property(x => x.AnQid).IsModified = false;
            }
            else
            {
                docType.AdTimeIns = DateTime.UtcNow;
                docType.AnUserIns = userId;
                DbEntitySet.Add(docType);
            }
            return docType;
        }

        public void Delete(int qId)
        {
            var entityToDelete = DbEntitySet.FirstOrDefault(q => q.AnQid == qId);
            if (entityToDelete is null)
            {
                // An unknown key does nothing and raises no error.
                return;
            }

            DbEntitySet.Remove(entityToDelete);
        }
    }
}
