/*
 * Contract for THeSetUm records keyed by a string id: paged, dropdown and search IQueryable
 * results, plus create, update with a user id, lookup by id and bool-returning delete.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface IMeasurementUnitManager
    {
        IQueryable<THeSetUm> Get(PagedRequest data);
        IQueryable<THeSetUm> GetUnitsForDropdown();
        IQueryable<THeSetUm> GetFiltered(string search);
        THeSetUm Create(THeSetUm model);
        THeSetUm Update(THeSetUm model, int userId);
        THeSetUm GetById(string id);
        bool Delete(string id);
    }
}
