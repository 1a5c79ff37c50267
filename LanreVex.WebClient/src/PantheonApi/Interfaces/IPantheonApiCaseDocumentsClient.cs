/*
 * Async case document calls: paged listing, fetch by numeric QId, update, delete by id or by
 * parameters, template listing, creation from a template, and metadata lookup by classification.
 */
using LanreVex.WebApi.Contracts;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using LanreVex.WebApi.Contracts.Cases;

namespace LanreVex.WebClient.PantheonApi.Interfaces
{
    public interface IPantheonApiCaseDocumentsClient
    {
        Task<PagedResult<PaDocument>> GetDocumentsAsync(string token, DocumentsListRequest data);

        Task<PaDocument> GetDocumentByQIdAsync(string token, int qId);

        /// <summary>
        /// Returns the raw HTTP response, so the caller must check the status itself.
        /// </summary>
        Task<HttpResponseMessage> UpdateDocument(string token, PaDocument document);

        Task<DeleteResponse> DeleteDocument(string token, int docId);

        Task<bool> DeleteParams(string token, DeleteDocumentsParam data);

        Task<ThemisTemplates> GetDocumentTemplatesAsync(string token);

        Task<PaDocumentCreateResult> CreateDocumentFromTemplateAsync(string token, CreateDocumentFromTemplateRequest request);
        
        Task<List<PaTaskMetadata>> GetMetadataByClassificationId(string token, int classificationQId);
    }
}
