/*
 * Reads and writes per-warehouse item price rows through the entity set, and reads the context's
 * VHeSetItemPriceForWrhs set for lookups by ident and warehouse. Query methods return deferred
 * LINQ queries that run only when enumerated. Create and Update only stage changes in the change
 * tracker, while Delete saves at once.
 */
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers
{
    public class SetItemPriceForWrhManager : BaseManager<THeSetItemPriceForWrh>, ISetItemPriceForWrhManager
    {
        private readonly PantheonDbContext _context;

        public SetItemPriceForWrhManager(PantheonDbContext context) : base(context)
        {
            _context = context;
        }

        public IEnumerable<THeSetItemPriceForWrh> GetByIdent(string ident)
        {
            return DbEntitySet
                .Where(x => x.AcIdent == ident)
                .OrderBy(o => o.AcWarehouse);
        }

        public THeSetItemPriceForWrh GetByAnQid(int anQid)
        {
            return DbEntitySet
                .FirstOrDefault(x => x.AnQid == anQid);
        }

        public THeSetItemPriceForWrh Create(THeSetItemPriceForWrh model)
        {
            return DbEntitySet.Add(model).Entity;
        }

        public THeSetItemPriceForWrh Update(THeSetItemPriceForWrh model, int userId)
        {
            // The change time (UTC) and the changing user are stamped before the entity is marked
            // modified, so both go into the staged update; AnQid is then left out of the UPDATE
            // columns.
            model.AdTimeChg = DateTime.UtcNow;
            model.AnUserChg = userId;
            DbEntitySet.Update(model).Property(x => x.AnQid).IsModified = false;
            return model;
        }

        public bool Delete(int id)
        {
            var c = DbEntitySet.FirstOrDefault(s => s.AnQid == id);
            if (c != null)
            {
                DbEntitySet.Remove(c);
                Context.SaveChanges();
            }
            // Returns true whether or not a row with that AnQid existed.
            return true;
        }

        public IEnumerable<VHeSetItemPriceForWrh> GetViewByIdent(string ident)
        {
            return Context.VHeSetItemPriceForWrhs
                .Where(x => x.AcIdent == ident)
                .OrderBy(o => o.AcWarehouse);
        }

        public VHeSetItemPriceForWrh GetViewDataByIdentAndWarehouse(string ident, string warehouse)
        {
            return Context.VHeSetItemPriceForWrhs
                .FirstOrDefault(x => x.AcIdent == ident && x.AcWarehouse == warehouse);
        }

        public IEnumerable<VHeSetItemPriceForWrh> GetFilteredByIdentAndWarehouse(string ident, string warehouse)
        {
            return Context.VHeSetItemPriceForWrhs
                .Where(x => (string.IsNullOrEmpty(ident) || x.AcIdent.Contains(ident)) && x.AcWarehouse == warehouse);
        }
    }
}
