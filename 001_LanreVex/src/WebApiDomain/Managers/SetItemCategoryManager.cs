/*
 * Reads and writes item classification rows keyed by AcClassif, through explicit implementations
 * of ISetItemCategoryManager. Unpaged queries return IQueryable results ordered by AcClassif and
 * leave execution to the caller. The paged overloads filter by keyword prefix, sort, count and
 * then take one page. AcType decides which rows count as primary ("P") or secondary ("S"), and
 * rows of type "O" fall into both lists. Create and Update only stage changes on the shared
 * context, which the caller saves.
 */
using System;
using System.Linq;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using Microsoft.EntityFrameworkCore;

namespace LanreVex.WebApiDomain.Managers
{
    public class SetItemCategoryManager : BaseManager<THeSetItemCateg>, ISetItemCategoryManager
    {
        public SetItemCategoryManager(PantheonDbContext context)
            : base(context)
        {
        }

        IQueryable<THeSetItemCateg> ISetItemCategoryManager.Get()
        {
            return DbEntitySet.OrderBy(o => o.AcClassif);
        }

        SetItemCategSecurity ISetItemCategoryManager.GetSetItemCategorySecurity(string category)
        {
            return SetItemCategSecurityHelper.GetSetItemCategorySecurity(Context, category);
        }

        IQueryable<THeSetItemCateg> ISetItemCategoryManager.GetFiltered(string search)
        {
            // Matches a prefix on either the name or the code. The cap of
            // TypeaheadHelper.MaxFilterTake rows applies after ordering, so it keeps the lowest
            // codes.
            return DbEntitySet
                .Where(x => x.AcName.StartsWith(search) || x.AcClassif.StartsWith(search))
                .OrderBy(o => o.AcClassif)
                .Take(TypeaheadHelper.MaxFilterTake);
        }

        bool ISetItemCategoryManager.CheckIfCategoryExists(string category)
        {
            return DbEntitySet.Any(x => x.AcClassif == category);
        }

        THeSetItemCateg ISetItemCategoryManager.Create(THeSetItemCateg model)
        {
            // Add returns an EntityEntry, and its Entity is the tracked instance, inserted when
            // the context is saved.
            return DbEntitySet.Add(model).Entity;
        }

        THeSetItemCateg ISetItemCategoryManager.Update(THeSetItemCateg model, int userId)
        {
            model.AdTimeChg = DateTime.UtcNow; // time changed
            model.AnUserChg = userId; // user id

            // Update marks every property modified. Turning AnQid back off leaves its stored value
            // untouched, whatever the incoming model holds.
            DbEntitySet.Update(model)
                .Property(x => x.AnQid)
                .IsModified = false;

            return model;
        }

        THeSetItemCateg ISetItemCategoryManager.GetById(string id)
        {
            return DbEntitySet.SingleOrDefault(x => x.AcClassif == id);
        }

        IQueryable<THeSetItemCateg> ISetItemCategoryManager.GetIdentPrimaryClassification()
        {
            return DbEntitySet.Where(x => (x.AcType == "P" || x.AcType == "O"))
                .OrderBy(o => o.AcClassif);
        }

        IQueryable<THeSetItemCateg> ISetItemCategoryManager.GetIdentSecondaryClassification()
        {
            return DbEntitySet.Where(x => (x.AcType == "S" || x.AcType == "O"))
                .OrderBy(o => o.AcClassif);
        }

        PagedResult<THeSetItemCateg> ISetItemCategoryManager.GetIdentPrimaryClassification(PagedRequest data)
        {
            // Keywords is a prefix on AcName or AcClassif, and with none, every primary or
            // shared-type row is kept. TotalItems below counts these rows before Paginate cuts the
            // page.
            var repo = DbEntitySet.Where(x => (x.AcType == "P" || x.AcType == "O")
            && (!string.IsNullOrEmpty(data.Keywords)
            ? x.AcName.StartsWith(data.Keywords) || x.AcClassif.StartsWith(data.Keywords)
            : true))
            .Sort(data);

            var result = new PagedResult<THeSetItemCateg>
            {
                TotalItems = repo.Count(),
                Items = repo.Paginate(data)
            };

            return result;
        }

        PagedResult<THeSetItemCateg> ISetItemCategoryManager.GetIdentSecondaryClassification(PagedRequest data)
        {
            var repo = DbEntitySet.Where(x => (x.AcType == "S" || x.AcType == "O")
            && (!string.IsNullOrEmpty(data.Keywords)
            ? x.AcName.StartsWith(data.Keywords) || x.AcClassif.StartsWith(data.Keywords)
            : true))
            .Sort(data);

            var result = new PagedResult<THeSetItemCateg>
            {
                TotalItems = repo.Count(),
                Items = repo.Paginate(data)
            };

            return result;
        }

        PagedResult<THeSetItemCateg> ISetItemCategoryManager.GetClassifications(PagedRequest data)
        {
            // Unlike the typed listings, no AcType condition applies here. Filter runs after Sort,
            // so the count covers the rows left by both the keyword prefix and the request's
            // filter.
            var repo = DbEntitySet.Where(x => (!string.IsNullOrEmpty(data.Keywords)
            ? x.AcName.StartsWith(data.Keywords) || x.AcClassif.StartsWith(data.Keywords)
            : true))
            .Sort(data)
            .Filter(data);

            var result = new PagedResult<THeSetItemCateg>
            {
                TotalItems = repo.Count(),
                Items = repo.Paginate(data)
            };

            return result;
        }
    }
}
