/*
 * Declares reading, filtered and paged listing, creating, updating and deleting THeSetDocText rows
 * keyed by a string id. Delete reports its outcome as a bool.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface IDocTextManager
    {
        IQueryable<THeSetDocText> Get();
        THeSetDocText GetById(string id);
        IQueryable<THeSetDocText> GetList(PagedRequest data);
        IQueryable<THeSetDocText> GetFiltered(string? search);

        THeSetDocText Create(THeSetDocText docText);
        THeSetDocText Update(THeSetDocText docText, int userId);
        bool Delete(string id);
    }
}
