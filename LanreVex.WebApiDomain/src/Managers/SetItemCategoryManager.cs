/*
 * Manages item classification records keyed by their classification code, with plain,
 * prefix-searched, type-filtered and paged queries. Create and Update only stage changes on the
 * context for a later save, but Delete saves at once. Type codes "P" and "S" select the primary
 * and secondary lists, while "O" rows appear in both.
 */
using Microsoft.EntityFrameworkCore;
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
    public class SetItemCategoryManager : BaseManager<THeSetItemCateg>, ISetItemCategoryManager
    {
        public SetItemCategoryManager(PantheonDbContext context) : base(context)
        {
        }

        IQueryable<THeSetItemCateg> ISetItemCategoryManager.Get()
        {
            var result = DbEntitySet.OrderBy(o => o.AcClassif);
            return result;
        }

        IQueryable<SetItemCategSecurity> ISetItemCategoryManager.GetSetItemCategorySecurity()
        {
            // The current user's auth id is passed to the database function, so the result depends
            // on who is signed in. It is read without tracking, which means changes to these rows
            // cannot be saved.
            var userId = Context.GetUserAuthId();

            var result = Context.fHE_SetItemCategSecurity(userId, null)
                .AsNoTracking();

            return result;
        }

        IQueryable<THeSetItemCateg> ISetItemCategoryManager.GetFiltered(string search)
        {
            // This is a prefix match on either the name or the code, ordered by code and capped at
            // TypeaheadHelper.MaxFilterTake rows.
            var result = DbEntitySet.Where(x => x.AcName.StartsWith(search) || x.AcClassif.StartsWith(search)).OrderBy(o => o.AcClassif)
                .Take(TypeaheadHelper.MaxFilterTake);

            return result;
        }

        bool ISetItemCategoryManager.CheckIfCategoryExists(string category)
        {
            var result = DbEntitySet.Any(x => x.AcClassif == category);

            return result;
        }

        THeSetItemCateg ISetItemCategoryManager.Create(THeSetItemCateg model)
        {
            // The entity is only added to the context here, and the row is not written until the
            // caller saves.
            var result = DbEntitySet.Add(model);

            return result.Entity;
        }

        THeSetItemCateg ISetItemCategoryManager.Update(THeSetItemCateg model, int userId)
        {
            // The change time is stamped in UTC and the change user comes from the argument, not
            // from the context.
            model.AdTimeChg = DateTime.UtcNow;
            model.AnUserChg = userId;

            // Update marks every property as modified, so AnQid is then excluded to keep its
            // stored value out of the update.
            DbEntitySet.Update(model).Property(x => x.AnQid).IsModified = false;

            return model;
        }

        THeSetItemCateg ISetItemCategoryManager.GetById(string id)
        {
            // The id is the classification code, and SingleOrDefault throws if that code is stored
            // more than once.
            var result = DbEntitySet.SingleOrDefault(x => x.AcClassif == id);

            return result;
        }

        IQueryable<THeSetItemCateg> ISetItemCategoryManager.GetIdentPrimaryClassification()
        {
            var result = DbEntitySet.Where(x => x.AcType == "P" || x.AcType == "O").OrderBy(o => o.AcClassif);
            return result;
        }

        IQueryable<THeSetItemCateg> ISetItemCategoryManager.GetIdentSecondaryClassification()
        {
            var result = DbEntitySet.Where(x => x.AcType == "S" || x.AcType == "O").OrderBy(o => o.AcClassif);
            return result;
        }

        PagedResult<THeSetItemCateg> ISetItemCategoryManager.GetIdentPrimaryClassification(PagedRequest data)
        {
            var query = DbEntitySet
                .Where(x => ((x.AcType == "P" || x.AcType == "O") && (!String.IsNullOrEmpty(data.Keywords) ? x.AcName.StartsWith(data.Keywords) || x.AcClassif.StartsWith(data.Keywords) : true)))
                .Sort(data);

            // The total is counted over the whole filtered query before Paginate cuts out one
            // page, so it reports all matches rather than just the page size.
            var result = new PagedResult<THeSetItemCateg>
            {
                TotalItems = query.Count(),
                Items = query.Paginate(data)
            };

            return result;
        }

        PagedResult<THeSetItemCateg> ISetItemCategoryManager.GetIdentSecondaryClassification(PagedRequest data)
        {
            var query = DbEntitySet
                .Where(x => ((x.AcType == "S" || x.AcType == "O") && (!String.IsNullOrEmpty(data.Keywords) ? x.AcName.StartsWith(data.Keywords) || x.AcClassif.StartsWith(data.Keywords) : true)))
                .Sort(data);

            var result = new PagedResult<THeSetItemCateg>
            {
                TotalItems = query.Count(),
                Items = query.Paginate(data)
            };

            return result;
        }

        IQueryable<THeSetItemCateg> ISetItemCategoryManager.GetClassifications(PagedRequest data)
        {
            // Unlike the paged variants, this query has no type condition, so classifications of
            // every type are returned.
            var query = DbEntitySet.Where(x => (!String.IsNullOrEmpty(data.Keywords) ? x.AcName.StartsWith(data.Keywords) || x.AcClassif.StartsWith(data.Keywords) : true))
                .Sort(data);

            // Filter is applied after Sort, and the query is returned unexecuted.
            var result = query.Filter(data);

            return result;
        }

        public bool Delete(string id)
        {
            // A missing code returns false. A found row is removed and saved immediately, which
            // also commits any other pending changes on the shared context.
            var result = DbEntitySet.FirstOrDefault(s => s.AcClassif == id);
            if (result != null)
            {
                DbEntitySet.Remove(result);
                Context.SaveChanges();
                return true;
            }
            return false;
        }
    }
}
