/*
 * Declares querying TPaSetDocTypeDe rows by string id as a deferred query, and updating one.
 */
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface IDocTypeDeManager
    {
        IQueryable<TPaSetDocTypeDe> GetById(string id);
        void Update(TPaSetDocTypeDe docType, int userId);
    }
}
