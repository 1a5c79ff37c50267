/*
 * Declares access to THeSetPostCode records: unfiltered and paged listing, lookup by id or by
 * city, filtering by search text and country, and create, update and delete.
 */
using System.Collections.Generic;
using System.Linq;

using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface IPostManager
    {
        IQueryable<THeSetPostCode> Get();

        PagedResult<THeSetPostCode> Get(PagedRequest data);

        THeSetPostCode GetById(string id);

        THeSetPostCode GetByCity(string city);

        IQueryable<THeSetPostCode> GetFiltered(string search, string country);

        /// <summary>
        /// Returns a List, so the results are already in memory when the call returns, unlike the
        /// IQueryable that GetFiltered returns.
        /// </summary>
        List<THeSetPostCode> GetFilteredLookupItems(string search);

        THeSetPostCode Create(THeSetPostCode model);

        THeSetPostCode Update(THeSetPostCode model, int userId);

        bool Delete(string id);
    }
}
