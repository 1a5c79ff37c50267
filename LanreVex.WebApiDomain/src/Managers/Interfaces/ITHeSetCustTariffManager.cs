/*
 * Contract for THeSetCustTariff records: get by string id, paged, search-filtered or unfiltered
 * queries, create, and update with the acting user id.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces;

public interface ITHeSetCustTariffManager
{
    THeSetCustTariff GetById(string id);
    IQueryable<THeSetCustTariff> Get(PagedRequest data);
    IQueryable<THeSetCustTariff> GetFiltered(string search);
    THeSetCustTariff Create(THeSetCustTariff model);
    THeSetCustTariff Update(THeSetCustTariff model, int userId);
    IQueryable<THeSetCustTariff> Get();
}
