/*
 * Reads and maintains item-type rows keyed by AcSetOfItem. Most members are explicit
 * ISetItemTypeManager implementations, so they can be called only through that interface, while
 * Delete is public. Queries return deferred IQueryable results. Create and Update only stage
 * changes, and Delete saves immediately.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers
{
    public class SetItemTypeManager : BaseManager<THeSetItemType>, ISetItemTypeManager
    {
        public SetItemTypeManager(PantheonDbContext context) : base(context)
        { }

        IQueryable<THeSetItemType> ISetItemTypeManager.Get()
        {
            return DbEntitySet
                .Where(x => !string.IsNullOrEmpty(x.AcSetOfItem))
                .OrderBy(o => o.AcSetOfItem);
        }

        IQueryable<THeSetItemType> ISetItemTypeManager.GetGoods()
        {
            return DbEntitySet
                .Where(x => x.AcType == "B")
                .OrderBy(o => o.AcSetOfItem);
        }

        IQueryable<THeSetItemType> ISetItemTypeManager.Get(PagedRequest data)
        {
            return DbEntitySet
                .Filter(data)
                .Where(x => !string.IsNullOrEmpty(data.Keywords) ? x.AcName.StartsWith(data.Keywords)
                        || x.AcSetOfItem.StartsWith(data.Keywords) : true)
                .Sort(data);
        }

        IQueryable<THeSetItemType> ISetItemTypeManager.GetFiltered(string search)
        {
            return DbEntitySet
                .Where(x => x.AcSetOfItem.StartsWith(search) || x.AcName.StartsWith(search))
                .OrderBy(o => o.AcSetOfItem).Take(TypeaheadHelper.MaxFilterTake);
        }

        THeSetItemType ISetItemTypeManager.Create(THeSetItemType model)
        {
            return DbEntitySet.Add(model).Entity;
        }

        THeSetItemType ISetItemTypeManager.Update(THeSetItemType model, int userId)
        {
            model.AdTimeChg = DateTime.UtcNow;
            model.AnUserChg = userId;
            DbEntitySet.Update(model).Property(x => x.AnQid).IsModified = false;
            return model;
        }

        THeSetItemType ISetItemTypeManager.GetById(string id)
        {
            // SingleOrDefault returns null when no row matches and throws when more than one row
            // shares the code.
            return DbEntitySet.SingleOrDefault(x => x.AcSetOfItem == id);
        }

        public bool Delete(string id)
        {
            var c = DbEntitySet.FirstOrDefault(s => s.AcSetOfItem == id);
            if (c != null)
            {
                DbEntitySet.Remove(c);
                Context.SaveChanges();
                return true;
            }
            // False means no row had that code, so nothing was removed or saved.
            return false;
        }
    }
}
