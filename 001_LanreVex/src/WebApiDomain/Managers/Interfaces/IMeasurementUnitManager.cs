/*
 * Declares measurement unit create, read and update keyed by a string id, with paged, dropdown and
 * search-filtered reads.
 */
using System.Linq;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.ProcedureModels;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface IMeasurementUnitManager
    {
        PagedResult<THeSetUm> Get(PagedRequest data);
        IQueryable<THeSetUm> GetUnitsForDropdown();
        IQueryable<THeSetUm> GetFiltered(string search);
        THeSetUm Create(THeSetUm model);
        /// <summary>
        /// Update records the acting user id; Create takes only the model.
        /// </summary>
        THeSetUm Update(THeSetUm model, int userId);
        THeSetUm GetById(string id);
    }
}
