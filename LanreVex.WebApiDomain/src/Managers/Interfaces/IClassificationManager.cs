/*
 * Declares lookups and edits of TMnSetClassification rows and the VMnSetClassificationLook view,
 * plus a per-user permission list. Query methods return IQueryable and leave execution to the
 * caller, while the single-row getters return nullable results.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Models.DocumentSystem;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface IClassificationManager
    {
        IQueryable<TMnSetClassification> GetClassifications(string? search);
        IQueryable<TMnSetClassification> Get(PagedRequest data);
        TMnSetClassification? GetByQid(int qid);
        TMnSetClassification? GetByType(string type);
        IQueryable<TMnSetClassification> GetFilteredClassifications(string search);
        IQueryable<TMnSetClassification> GetClassificationsWithFilter(string? searchTerm);
        /// <summary>
        /// Accepts a null id and returns a nullable entity, so callers must handle null on both
        /// sides.
        /// </summary>
        TMnSetClassification? GetById(int? id);
        TMnSetClassification Create(TMnSetClassification classif);
        TMnSetClassification Update(TMnSetClassification classif, int userId);
        IQueryable<VMnSetClassificationLook> GetAuth();
        IQueryable<VMnSetClassificationLook> Lookup(string search);
        IQueryable<VMnSetClassificationLook> GetClassificationsAuth(string search);
        /// <summary>
        /// Unlike the other lists here, this returns a materialized List rather than a deferred
        /// query.
        /// </summary>
        List<Classification> GetClassificationsWithPermissions(int userId, string search);
        IQueryable<TMnSetClassification> Get();
        Task<bool> DeleteAsync(int id);
    }
}
