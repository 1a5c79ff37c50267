/*
 * Contract for THeSetItemCateg records keyed by string: search, existence check, create, update
 * with a user id, delete, primary and secondary classification listings, and a security query.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ISetItemCategoryManager
    {
        IQueryable<THeSetItemCateg> Get();
        IQueryable<THeSetItemCateg> GetFiltered(string search);
        bool CheckIfCategoryExists(string category);
        THeSetItemCateg Create(THeSetItemCateg model);
        THeSetItemCateg Update(THeSetItemCateg model, int userId);
        THeSetItemCateg GetById(string id);
        IQueryable<THeSetItemCateg> GetIdentPrimaryClassification();
        IQueryable<THeSetItemCateg> GetIdentSecondaryClassification();
        /// <summary>
        /// Both classification calls have a paged overload returning PagedResult, while their
        /// parameterless versions return IQueryable results.
        /// </summary>
        PagedResult<THeSetItemCateg> GetIdentPrimaryClassification(PagedRequest data);
        PagedResult<THeSetItemCateg> GetIdentSecondaryClassification(PagedRequest data);
        IQueryable<THeSetItemCateg> GetClassifications(PagedRequest data);
        IQueryable<SetItemCategSecurity> GetSetItemCategorySecurity();
        bool Delete(string id);
    }
}
