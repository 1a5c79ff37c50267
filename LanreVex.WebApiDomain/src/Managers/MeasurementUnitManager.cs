/*
 * Reads and writes measurement-unit rows through the DbEntitySet supplied by BaseManager. The
 * query methods return unexecuted IQueryables, so callers can page or materialize them. Create and
 * Update only stage changes in the shared Context and leave saving to the caller. Delete is the
 * exception and saves at once.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers
{
  public class MeasurementUnitManager : BaseManager<THeSetUm>, IMeasurementUnitManager
  {
    public MeasurementUnitManager(PantheonDbContext context) : base(context) { }
    /// <summary>
    /// Applies the request's Filter and Sort extensions first. When Keywords is non-empty, it keeps
    /// only units whose code or name starts with it. When Keywords is null or empty, the condition
    /// is true for every row, so nothing extra is removed.
    /// </summary>
    IQueryable<THeSetUm> IMeasurementUnitManager.Get(PagedRequest data)
    {
      return DbEntitySet
              .Filter(data)
              .Sort(data)
              .Where(x => !string.IsNullOrEmpty(data.Keywords) ?
                     x.AcUm.StartsWith(data.Keywords) ||
                     x.AcName.StartsWith(data.Keywords) 
                     :
                     true)
              .Sort(data);
    }

    IQueryable<THeSetUm> IMeasurementUnitManager.GetUnitsForDropdown()
    {
      return DbEntitySet.OrderBy(o => o.AcUm);
    }

    /// <summary>
    /// Prefix match on code or name, ordered by code and capped at TypeaheadHelper.MaxFilterTake
    /// rows for typeahead lists.
    /// </summary>
    IQueryable<THeSetUm> IMeasurementUnitManager.GetFiltered(string search)
    {
      return DbEntitySet
            .Where(x => x.AcUm.StartsWith(search) || x.AcName.StartsWith(search))
            .OrderBy(o => o.AcUm)
            .Take(TypeaheadHelper.MaxFilterTake);
    }

    THeSetUm IMeasurementUnitManager.Create(THeSetUm model)
    {
      return DbEntitySet.Add(model).Entity;
    }

    /// <summary>
    /// Stamps the change time in UTC and the changing user, then marks the entity as updated. AnQid
    /// is excluded from the written columns, so its stored value is kept.
    /// </summary>
    THeSetUm IMeasurementUnitManager.Update(THeSetUm model, int userId)
    {
      model.AdTimeChg = DateTime.UtcNow;
      model.AnUserChg = userId;
      var entity = DbEntitySet.Update(model);
      entity.Property(x => x.AnQid).IsModified = false;
      return model;
    }

    THeSetUm IMeasurementUnitManager.GetById(string id)
    {
      return DbEntitySet.SingleOrDefault(x => x.AcUm == id);
    }

    /// <summary>
    /// Unlike Create and Update, this saves immediately. It returns false when no unit has the
    /// given code.
    /// </summary>
    public bool Delete(string id)
    {
      var model = DbEntitySet.FirstOrDefault(s => s.AcUm == id);
      if (model != null)
      {
        DbEntitySet.Remove(model);
        Context.SaveChanges();
        return true;
      }
      else return false;
    }
  }
}
