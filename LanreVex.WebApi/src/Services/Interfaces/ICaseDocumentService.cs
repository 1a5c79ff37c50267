/*
 * Declares document operations for cases: paged listing, lookup by QId, create, update, delete,
 * template listing and creation from a template, document connections and classification metadata.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Cases;
using LanreVex.WFApi.Contracts;

namespace LanreVex.WebApi.Services.Interfaces
{
    public interface ICaseDocumentService
    {
        /// <summary>
        /// Every async member takes WFApiData, while this listing call, AddDocumentConnection,
        /// Delete, DeleteParams and GetMetaDataByClassificationId are synchronous and take none.
        /// </summary>
        PagedResult<PaDocument> Get(DocumentsListRequest data);
        Task<PaDocumentCreateResult> CreateAsync(PaDocument paDocument, WFApiData wfApiData, int userId);
        bool AddDocumentConnection(AddDocumentConnection doc);
        Task<bool> UpdateAsync(PaDocument paDocument, WFApiData wFApiData, int userId);
        Task<PaDocument> GetByQIdAsync(int qId, WFApiData wFApiData);
        /// <summary>
        /// Returns a DeleteResponse, whereas DeleteParams below returns only a bool.
        /// </summary>
        DeleteResponse Delete(int docId);
        bool DeleteParams(DeleteDocumentsParam model, int userId);
        Task<ThemisTemplates> GetDocumentTemplatesAsync(WFApiData wFApiData);
        Task<PaDocumentCreateResult> CreateDocumentFromTemplateAsync(WFApiData wfApiData, int userId, CreateDocumentFromTemplateRequest request);
        List<PaTaskMetadata> GetMetaDataByClassificationId(int classificationQId);
    }
}
