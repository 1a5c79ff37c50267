/*
 * Reads and writes measurement-unit records keyed by unit code through the context's entity set.
 * It offers paged search, a sorted dropdown list, a capped typeahead lookup, creation and update.
 */
using System.Linq;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers
{
    public class MeasurementUnitManager : BaseManager<THeSetUm>, IMeasurementUnitManager
    {
        public MeasurementUnitManager(PantheonDbContext context) : base(context)
        {
        }

        PagedResult<THeSetUm> IMeasurementUnitManager.Get(PagedRequest data)
        {
            // With no keywords the predicate is always true; otherwise the code or the name must
            // start with them.
            var query = DbEntitySet
                        .Filter(data)
                        .Sort(data)
                        .Where(x => !string.IsNullOrEmpty(data.Keywords) ? x.AcUm.StartsWith(data.Keywords) || x.AcName.StartsWith(data.Keywords) : true)
                        .Sort(data);

                // TotalItems counts every filtered row before Paginate cuts out the requested
                // page.
                return new PagedResult<THeSetUm>
            {
                TotalItems = query.Count(),
                Items = query.Paginate(data)
            };
        }

        IQueryable<THeSetUm> IMeasurementUnitManager.GetUnitsForDropdown()
        {
            return DbEntitySet.OrderBy(o => o.AcUm);
        }

        IQueryable<THeSetUm> IMeasurementUnitManager.GetFiltered(string search)
        {
            // Returns at most TypeaheadHelper.MaxFilterTake units.
            return DbEntitySet.Where(x => x.AcUm.StartsWith(search) || x.AcName.StartsWith(search)).OrderBy(o => o.AcUm).Take(TypeaheadHelper.MaxFilterTake);
        }

        THeSetUm IMeasurementUnitManager.Create(THeSetUm model)
        {
            // Add only starts tracking the entity; nothing is written until the context is saved.
            return DbEntitySet.Add(model).Entity;
        }

        THeSetUm IMeasurementUnitManager.Update(THeSetUm model, int userId)
        {
            model.AdTimeChg = System.DateTime.UtcNow;
            model.AnUserChg = userId;
            // The change time and user are stamped first, and AnQid is left out of the update so
            // its stored value is kept.
            DbEntitySet.Update(model)
                .Property(x => x.AnQid).IsModified = false;
            return model;
        }

         THeSetUm IMeasurementUnitManager.GetById(string id)
        {
            // Gives null when no code matches and throws if more than one does.
            return DbEntitySet.SingleOrDefault(x => x.AcUm == id);
        }
    }
}
