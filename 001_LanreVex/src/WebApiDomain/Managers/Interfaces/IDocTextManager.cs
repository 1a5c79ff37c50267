/*
 * Declares create, read, update and delete for THeSetDocText keyed by a string id, with queryable,
 * filtered and paged reads.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface IDocTextManager
    {
        IQueryable<THeSetDocText> Get();

        THeSetDocText GetById(string id);
        PagedResult<THeSetDocText> GetList(PagedRequest data);

        IQueryable<THeSetDocText> GetFiltered(string search);
        THeSetDocText Create(THeSetDocText docText);
        THeSetDocText Update(THeSetDocText docText, int userId);
        /// <summary>
        /// Delete reports its outcome as a bool, and Update also takes the acting user id.
        /// </summary>
        bool Delete(string id);
    }
}
