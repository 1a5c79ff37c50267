/*
 * Declares the asynchronous document calls: paging and fetching documents, creating, updating and
 * deleting them, running workflows, sending e-invoices, handling attachments and printing, linking
 * documents to each other and stepping to the next or previous document. Every method takes a
 * token string first. Documents are addressed in three ways, by a string acKey, an integer qId or
 * an integer docId, so each call needs the key kind its signature asks for.
 */
using LanreVex.WebApi.Contracts;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace LanreVex.WebClient.PantheonApi.Interfaces
{
    public interface IPantheonApiDocumentClient
    {
        Task<PagedResult<PaDocument>> GetDocumentsAsync(string token, DocumentsListRequest data);
        Task<PaDocument> GetDocumentByIdAsync(string token, string acKey);
        Task<List<PaFile>> GetAttachmentsForDocumentAsync(string token, int qid);
        /// <summary>
        /// Returns a plain Task with no value, so the caller gets nothing back to inspect.
        /// </summary>
        Task ConfirmDocuments(string token, DocumentsConfirmRequest ids);
        /// <summary>
        /// Returns the raw HttpResponseMessage instead of a contract, so the caller reads its
        /// status and body itself.
        /// </summary>
        Task<HttpResponseMessage> UpdateDocument(string token, PaDocument document);
        Task<DeleteResponse> DeleteDocument(string token, int docId);
        /// <summary>
        /// Takes a single document id and an isDeleted flag, and DeleteParams is the request-object
        /// form.
        /// </summary>
        Task<bool> DeleteParam(string token, int docId, bool isDeleted);
        Task<bool> DeleteParams(string token, DeleteDocumentsParam data);
        Task<PaDocumentCreateResult> CreateDocument(string token, PaDocument document);
        Task<PaDocumentCreateResult> RunWorkflowAsync(string token, int qId);
        Task<string> GetNewAcKey(string token);
        Task<AttachmentDownloadResponse> GetAttachmentByteAsync(
            string token,
            AttachmentDownloadViewModel data);
        Task<string> AddMoveLink(string token, string acKey);
        Task<PaDocumentCreateResult> SendEInvoice(string token, SendEInvoiceRequest data);

        Task<PaasPrintingErrorResponse> PAASPrintDocument(
            string token,
            int docKey,
            int attachId);

        /// <summary>
        /// searchByLnkKey is optional and defaults to false.
        /// </summary>
        Task<List<DocumentConnection>> GetDocumentConnections(
            string token,
            string acKey,
            bool searchByLnkKey = false);

        Task<bool> AddDocumentConnections(
            string token,
            AddDocumentConnection doc);

        Task<bool> DeleteDocumentConnections(
            string token,
            AddDocumentConnection doc);

        Task<List<DocumentToLink>> GetAvailableDocumentLinks(
            string token,
            string filter);

        /// <summary>
        /// The next and previous calls come in pairs with identical parameters, an acKey and a
        /// docType. The AcKey pair returns a string key and the Id pair returns an integer.
        /// </summary>
        Task<string> GetNextAcKey(
            string token,
            string acKey,
            string docType);

        Task<string> GetPrevAcKey(
            string token,
            string acKey,
            string docType);

        Task<int> GetNextId(
            string token,
            string acKey,
            string docType);

        Task<int> GetPrevId(
            string token,
            string acKey,
            string docType);

        Task<bool> DeleteAttachmentAsync(string token, int docKey, int attachId);

        Task<AttachmentCreateResponse> CreateNewAttachmentAsync(
            string token,
            PaFile file);

        Task<bool> CreateDocumentAndAddConnection(
            string token,
            CreateDocumentAndConnection data);

        Task<PaasSendEInvoiceResponse> CheckSentStatus(string token, string identify);

        Task<PaasSendEInvoiceResponse> RunWorkflowById(string token, int id);

        Task<PaasSendEInvoiceResponse> RunDocumentWF(
            string token,
            InvoiceWFRequest data);

        Task<PaDocument> GetDocumentByQIdAsync(string token, int qId);

        Task<DocumentMetaDataLookupResult> MetaDataSetterLookup(
            string token,
            string setterType,
            string find);

        /// <summary>
        /// Takes two integers, the document id and the workflow id, in that order.
        /// </summary>
        Task<PaasSendEInvoiceResponse> RunWorkflowForDocument(
            string token,
            int documentId,
            int workflowId);
    }
}
