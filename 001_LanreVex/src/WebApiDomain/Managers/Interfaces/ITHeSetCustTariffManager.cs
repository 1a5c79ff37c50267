/*
 * Declares THeSetCustTariff access: lookup by string id, paged and filtered listing, an unfiltered
 * IQueryable, creation, and update with the acting user's id.
 */
using System.Linq;

using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ITHeSetCustTariffManager
    {
        THeSetCustTariff GetById(string id);
        PagedResult<THeSetCustTariff> Get(PagedRequest data);
        IQueryable<THeSetCustTariff> GetFiltered(string search);

        THeSetCustTariff Create(
            THeSetCustTariff model
        );

        THeSetCustTariff Update(
            THeSetCustTariff model,
            int userId);

        IQueryable<THeSetCustTariff> Get();
    }
}
