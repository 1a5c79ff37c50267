/*
 * Declares the contract for case documents: paged listing, async create and update carrying
 * WFApiData and a user id, lookup by QId, two delete forms, templates and classification metadata.
 * CreateAsync and CreateDocumentFromTemplateAsync both return a PaDocumentCreateResult, so callers
 * handle either way of creating a document the same way.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Cases;
using LanreVex.WFApi.Contracts;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LanreVex.WebApi.Services.Interfaces
{
    public interface ICaseDocumentService
    {
        PagedResult<PaDocument> Get(DocumentsListRequest data);
        Task<PaDocumentCreateResult> CreateAsync(PaDocument paDocument, WFApiData wfApiData, int userId);
        bool AddDocumentConnection(AddDocumentConnection doc);
        Task<bool> UpdateAsync(PaDocument paDocument, WFApiData wFApiData, int userId);
        Task<PaDocument> GetByQIdAsync(int qId, WFApiData wFApiData);
        DeleteResponse Delete(int docId);
        bool DeleteParams(DeleteDocumentsParam model, int userId);
        Task<ThemisTemplates> GetDocumentTemplatesAsync(WFApiData wFApiData);
        Task<PaDocumentCreateResult> CreateDocumentFromTemplateAsync(WFApiData wfApiData, int userId, CreateDocumentFromTemplateRequest request);
        List<PaTaskMetadata> GetMetaDataByClassificationId(int classificationQId);
    }
}
