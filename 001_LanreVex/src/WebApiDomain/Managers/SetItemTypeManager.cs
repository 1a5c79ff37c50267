/*
 * Serves item-set type rows from the entity set inherited from BaseManager. It provides a full
 * list and a goods-only list ordered by AcSetOfItem, a paged keyword search, a capped prefix
 * lookup, and add, update and lookup by code. Create and Update only change what the context
 * tracks, so nothing reaches the database until the context saves its changes.
 */
namespace LanreVex.WebApiDomain.Managers
{
    using System;
    using LanreVex.WebApiDomain.Managers.Interfaces;
    using LanreVex.WebApiDomain.Models;
    using System.Linq;
    using LanreVex.WebApiDomain.Extensions;
    using LanreVex.WebApi.Contracts;
    using LanreVex.WebApiDomain.Helpers;

    public class SetItemTypeManager : BaseManager<Models.THeSetItemType>, ISetItemTypeManager
    {
        public SetItemTypeManager(PantheonDbContext context) : base(context)
        {
        }

        IQueryable<Models.THeSetItemType> ISetItemTypeManager.Get()
        {
            return DbEntitySet.OrderBy(o => o.AcSetOfItem);
        }

        IQueryable<Models.THeSetItemType> ISetItemTypeManager.GetGoods()
        {
            // Keeps only rows whose AcType equals "B", ordered the same way as the full list.
            return DbEntitySet.Where(x => x.AcType == "B").OrderBy(o => o.AcSetOfItem);
        }

        PagedResult<THeSetItemType> ISetItemTypeManager.Get(PagedRequest data)
        {
            // When Keywords is null or empty the condition is true for every row; otherwise a row
            // stays only if its name or its code starts with the keywords. This keyword test runs
            // after Filter and before Sort.
            var result = DbEntitySet
                .Filter(data)
                .Where(x => !String.IsNullOrEmpty(data.Keywords) ? x.AcName.StartsWith(data.Keywords) || x.AcSetOfItem.StartsWith(data.Keywords): true)
                .Sort(data);

            // TotalItems counts every row that passes the filters before Paginate cuts out the
            // requested page, so it can be larger than the number of Items returned.
            return new PagedResult<THeSetItemType>
            {
                TotalItems = result.Count(),
                Items = result.Paginate(data)
            };
        }

        IQueryable<Models.THeSetItemType> ISetItemTypeManager.GetFiltered(string search)
        {
            // Prefix match on code or name for typeahead lists, ordered by code and capped at
            // TypeaheadHelper.MaxFilterTake rows.
            return DbEntitySet.Where(x => x.AcSetOfItem.StartsWith(search) || x.AcName.StartsWith(search))
                .OrderBy(o => o.AcSetOfItem).Take(TypeaheadHelper.MaxFilterTake);
        }

        Models.THeSetItemType ISetItemTypeManager.Create(Models.THeSetItemType model)
        {
            var result = DbEntitySet.Add(model);

            return result.Entity;
        }

        Models.THeSetItemType ISetItemTypeManager.Update(Models.THeSetItemType model, int userId)
        {
            // Stamps the change time in UTC and the acting user. It then marks the whole entity
            // modified except AnQid, so an AnQid value on the incoming model is not written.
            model.AdTimeChg = DateTime.UtcNow;
            model.AnUserChg = userId;
            DbEntitySet.Update(model).Property(x => x.AnQid).IsModified = false;

            return model;
        }

        Models.THeSetItemType ISetItemTypeManager.GetById(string id)
        {
            // Returns null when no row has this code; SingleOrDefault throws if more than one
            // does.
            return DbEntitySet.SingleOrDefault(x => x.AcSetOfItem == id);
        }
    }
}
