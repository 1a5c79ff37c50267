/*
 * Declares THeSetItemType access: unfiltered, paged and search-filtered listing, lookup by id,
 * create, update with the acting user's id, and a GetGoods subset.
 */
using System.Linq;

using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ISetItemTypeManager
    {
        IQueryable<THeSetItemType> Get();
        PagedResult<THeSetItemType> Get(PagedRequest data);
        IQueryable<THeSetItemType> GetFiltered(string search);
        THeSetItemType Create(THeSetItemType model);
        THeSetItemType Update(THeSetItemType model, int userId);
        THeSetItemType GetById(string id);

        IQueryable<THeSetItemType> GetGoods();
    }
}
