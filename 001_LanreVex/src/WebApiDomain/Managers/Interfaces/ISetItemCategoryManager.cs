/*
 * Declares the contract for THeSetItemCateg categories: unfiltered and search-filtered queries, an
 * existence check by category string, create, update with the acting user's id, lookup by id, and
 * per-category SetItemCategSecurity.
 */
using System.Linq;

using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ISetItemCategoryManager
    {
        IQueryable<THeSetItemCateg> Get();
        IQueryable<THeSetItemCateg> GetFiltered(string search);
        bool CheckIfCategoryExists(string category);
        THeSetItemCateg Create(THeSetItemCateg model);

        THeSetItemCateg Update(
            THeSetItemCateg model,
            int userId
        );

        THeSetItemCateg GetById(string id);

        /// <summary>
        /// Each classification list has two overloads: one returns an IQueryable that can be
        /// filtered further, and one builds a PagedResult from a PagedRequest.
        /// </summary>
        IQueryable<THeSetItemCateg> GetIdentPrimaryClassification();

        IQueryable<THeSetItemCateg> GetIdentSecondaryClassification();

        PagedResult<THeSetItemCateg> GetIdentPrimaryClassification(PagedRequest data);

        PagedResult<THeSetItemCateg> GetIdentSecondaryClassification(PagedRequest data);

        PagedResult<THeSetItemCateg> GetClassifications(PagedRequest data);

        SetItemCategSecurity GetSetItemCategorySecurity(
            string category);
    }
}
