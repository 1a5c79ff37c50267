/*
 * Declares the asynchronous calls for classifications: plain and filtered lists, a paged list,
 * import, lookup, and create or update. Each takes a token string first.
 */
using LanreVex.WebApi.Contracts;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LanreVex.WebClient.PantheonApi.Interfaces
{
    public interface IPantheonApiClassificationClient
    {
        /// <summary>
        /// The filter is optional and defaults to null.
        /// </summary>
        Task<List<Classification>> GetClassificationsAsync(string token, string filter = null);
        Task<List<Classification>> GetFilteredClassificationsAsync(string token, string search);
        Task<PagedResult<Classification>> GetListAsync(string token, PagedRequest data);
        /// <summary>
        /// Shares its request type with ImportClassifications, but this call returns a response
        /// object while the import call answers only with a bool.
        /// </summary>
        Task<ImportClassificationResponse> GetImportClassifications(string token, ClassificationImportRequest data);
        Task<bool> ImportClassifications(string token, ClassificationImportRequest data);
        Task<Classification> GetClassificationByTypeAsync(string token, string type);
        Task<Classification> Update(string token, Classification data);
        Task<Classification> Create(string token, Classification data);
        Task<List<ClassificationLookupItemsResult>> ClassificationLookup(string token, string search);
        Task<List<ClassificationLookupItemsResult>> GetClassificationsAsyncAuth(string token, string filter = null);
    }

}
