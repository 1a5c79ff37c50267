/*
 * Contract for THeSetItemType records keyed by string: full, paged, searched and GetGoods
 * IQueryable results, plus create, update with a user id, lookup by id and bool-returning delete.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ISetItemTypeManager
    {
        IQueryable<THeSetItemType> Get();
        IQueryable<THeSetItemType> Get(PagedRequest data);
        IQueryable<THeSetItemType> GetFiltered(string search);
        THeSetItemType Create(THeSetItemType model);
        THeSetItemType Update(THeSetItemType model, int userId);
        THeSetItemType GetById(string id);
        IQueryable<THeSetItemType> GetGoods();
        bool Delete(string id);
    }
}
