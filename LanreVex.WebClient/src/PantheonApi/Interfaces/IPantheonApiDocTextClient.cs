/*
 * Declares asynchronous list, paged, fetch, create, update, remove and by-document-type calls for
 * PaDocText entries, each taking a token first.
 */
using LanreVex.WebApi.Contracts;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LanreVex.WebClient.PantheonApi.Interfaces
{
    public interface IPantheonApiDocTextClient
    {
        Task<List<PaDocText>> GetAsync(string token);
        Task<PaDocText> GetByIdAsync(string token, string id);
        Task<PagedResult<PaDocText>> GetListAsync(string token, PagedRequest data);
        Task<string> CreateAsync(string token, PaDocText docText);
        Task<PaDocText> UpdateAsync(string token, PaDocText document);
        Task<List<PaDocText>> GetByDocTypeAsync(string token, string docType);

        /// <summary>
        /// Removal is keyed by a GetByIdRequest, while fetching by id takes a plain string.
        /// </summary>
        Task<DeleteResponse> Remove(string token, GetByIdRequest model);
    }
}
