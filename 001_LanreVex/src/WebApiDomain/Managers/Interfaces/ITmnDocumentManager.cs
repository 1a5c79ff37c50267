/*
 * Declares the TMnDocuments manager: paged listing, lookups by string acKey or int QId, and
 * create, update, delete and confirm. It also covers metadata reads and updates, building invoice
 * and envelope XML, adding a move link, and managing connections between documents.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models.DocumentSystem;
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ITmnDocumentManager
    {
        PagedResult<TMnDocuments> GetDocuments(DocumentsListRequest data);
        TMnDocuments GetById(string acKey);
        TMnDocuments Create(TMnDocuments model, int userId);
        void Update(TMnDocuments model, int userId);
        /// <summary>
        /// Delete takes the TMnDocuments object rather than its key, so callers first obtain it,
        /// for example through GetById.
        /// </summary>
        void Delete(TMnDocuments document);
        void ConfirmDocuments(List<string> ids);
        TMnDocuments GetByQId(int QId);
        /// <summary>
        /// Returns an unexecuted query of VMnDocumentMetaData rows, so the caller can add filters
        /// before it runs.
        /// </summary>
        IQueryable<VMnDocumentMetaData> GetDocumentMetadataByQId(int QId);
        bool UpdateDocumentMetadata(PaDocument document);
        TMnDocuments AddMoveLink(int currentUser, string acKey);
        CreateInvoiceXMLResponse CreateInvoiceXML(CreateInvoiceXMLRequest invoice, int userId);
        CreateInvoiceXMLResponse CreateEnvelopeXML(CreateInvoiceXMLRequest invoice, int userId);
        void AddDocumentConnections(AddDocumentConnection doc);
        void DeleteDocumentConnections(AddDocumentConnection doc);
        /// <summary>
        /// The bool searchByLnkKey changes how acKey is used in the search, so the same key can
        /// yield different connection lists.
        /// </summary>
        List<DocumentConnection> GetDocumentConnections(string acKey, bool searchByLnkKey);
        List<DocumentToLink> GetAvailableConnections(string filter);
        string GetNeighbour(string acKey, string docType, bool isPrevious);
    }
}
