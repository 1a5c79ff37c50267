/*
 * Declares read-only access to TMnSetClassification: a full query, a paged list, lookup by qid or
 * by nullable id, and two search filters.
 */
using System.Collections.Generic;
using System.Linq;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models.DocumentSystem;
using LanreVex.WebApiDomain.ProcedureModels;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface IClassificationManager
    {
        IQueryable<TMnSetClassification> GetClassifications();
        PagedResult<TMnSetClassification> Get(PagedRequest data);
        TMnSetClassification GetByQid(int qid);
        IQueryable<TMnSetClassification> GetFilteredClassifications(string search);
        IEnumerable<TMnSetClassification> GetClassificationsWithFilter(string searchTerm);
        /// <summary>
        /// Takes a nullable id, so callers can pass an absent value directly.
        /// </summary>
        TMnSetClassification GetById(int? id);
    }
}
