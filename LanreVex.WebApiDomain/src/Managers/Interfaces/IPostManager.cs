/*
 * Contract for THeSetPostCode records keyed by string: listing, search by text and country, lookup
 * items, create, update with a user id, delete, and an ensure-exists call.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface IPostManager
    {
        IQueryable<THeSetPostCode> Get();
        /// <summary>
        /// Unlike the parameterless Get, this overload returns a PagedResult instead of an
        /// IQueryable.
        /// </summary>
        PagedResult<THeSetPostCode> Get(PagedRequest data);
        THeSetPostCode GetById(string id);
        THeSetPostCode GetByCity(string city);
        IQueryable<THeSetPostCode> GetFiltered(string search, string country);
        List<THeSetPostCode> GetFilteredLookupItems(string search);
        THeSetPostCode Create(THeSetPostCode model);
        THeSetPostCode Update(THeSetPostCode model, int userId);
        bool Delete(string id);
        void EnsureExists(string post, string name);
    }
}
