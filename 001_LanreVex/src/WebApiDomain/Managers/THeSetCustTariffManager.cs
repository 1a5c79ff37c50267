/*
 * Serves THeSetCustTariff rows for paged lists, typeahead lookups and lookups by the Accusttariff
 * code, and handles inserts and updates. Queries are returned unexecuted or already paged. Create
 * and Update only stage changes in the context for a later save.
 */
using System.Linq;

using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers
{
    public class THeSetCustTariffManager : BaseManager<THeSetCustTariff>, ITHeSetCustTariffManager
    {
        public THeSetCustTariffManager(PantheonDbContext context)
            : base(context)
        {
        }

        THeSetCustTariff ITHeSetCustTariffManager.GetById(string id)
        {
            // Matches on the Accusttariff code; returns null when there is no match and throws if
            // several rows share the code.
            return DbEntitySet.SingleOrDefault(x => x.Accusttariff == id);
        }

        PagedResult<THeSetCustTariff> ITHeSetCustTariffManager.Get(PagedRequest data)
        {
            var query = DbEntitySet
                .Filter(data)
                .Sort(data)
                .Where(x => !string.IsNullOrEmpty(data.Keywords) ? x.Accusttariff.StartsWith(data.Keywords) || x.Acname.StartsWith(data.Keywords) : true)
                .Sort(data);

            var result = new PagedResult<THeSetCustTariff>
            {
                TotalItems = query.Count(),
                Items = query.Paginate(data)
            };

            return result;
        }

        IQueryable<THeSetCustTariff> ITHeSetCustTariffManager.Get()
        {
            return DbEntitySet.OrderBy(o => o.Accusttariff);
        }

        IQueryable<THeSetCustTariff> ITHeSetCustTariffManager.GetFiltered(string search)
        {
            // Prefix match on code or name, ordered by code and capped at
            // TypeaheadHelper.MaxFilterTake rows.
            return DbEntitySet.Where(x => x.Accusttariff.StartsWith(search) || x.Acname.StartsWith(search)).OrderBy(o => o.Accusttariff).Take(TypeaheadHelper.MaxFilterTake);
        }

        THeSetCustTariff ITHeSetCustTariffManager.Create(THeSetCustTariff model)
        {
            return DbEntitySet.Add(model).Entity;
        }

        THeSetCustTariff ITHeSetCustTariffManager.Update(THeSetCustTariff model, int userId)
        {
            model.Adtimechg = System.DateTime.UtcNow;
            model.Anuserchg = userId;

            // Excluding AnQid keeps the key out of the UPDATE, while every other field of the
            // passed model is written.
            DbEntitySet.Update(model).Property(x => x.AnQid).IsModified = false;

            return model;
        }
    }
}
