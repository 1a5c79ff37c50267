/*
 * Manages TMnDocuments: paged and IQueryable listing, create, update and delete, metadata reads
 * and updates, connections between documents, calendar records, invoice and envelope XML, and
 * links to moves. Documents are addressed by either a string acKey or an int QId, and members
 * differ in which one they take. The three neighbour members share the same key, docType and
 * direction inputs but return a string, an int id and an int document id respectively.
 */
using System;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Models.DocumentSystem;
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ITmnDocumentManager
    {
        /// <summary>
        /// Returns a materialised PagedResult, unlike the next member, which takes the same request
        /// but returns an IQueryable the caller can still compose.
        /// </summary>
        PagedResult<TMnDocuments> GetDocuments(DocumentsListRequest data);

        IQueryable<TMnDocuments> GetThemisDocuments(DocumentsListRequest data);

        TMnDocuments GetById(string acKey);

        TMnDocuments Create(TMnDocuments model, int userId);

        void Update(TMnDocuments model, int userId);

        /// <summary>
        /// Takes the whole TMnDocuments entity, while DeleteByQId removes by its int id.
        /// </summary>
        void Delete(TMnDocuments document);
        void ConfirmDocuments(List<string> ids);
        TMnDocuments GetByQId(int QId);

        IQueryable<VMnDocumentMetaData> GetDocumentMetadataByQId(int QId);

        bool UpdateDocumentMetadata(PaDocument document);
        
        TMnDocuments AddMoveLink(int currentUser, string acKey);

        CreateInvoiceXMLResponse CreateInvoiceXML(CreateInvoiceXMLRequest invoice, int userId);

        CreateInvoiceXMLResponse CreateEnvelopeXML(CreateInvoiceXMLRequest invoice, int userId);

        void AddDocumentConnections(AddDocumentConnection doc);

        void DeleteDocumentConnections(AddDocumentConnection doc);

        List<DocumentConnection> GetDocumentConnections(string acKey, bool searchByLnkKey);

        List<DocumentToLink> GetAvailableConnections(string filter);

        System.String GetNeighbour(System.String acKey, System.String docType, System.Boolean isPrevious);

        IQueryable<TMnDocumentsAuth> GetDocumentsAuth(DocumentsListRequest data);

        TMnDocumentsAuth GetByQIdAuth(int qId);

        void DeleteByQId(int qId);

        int GetNeighbourId(System.String acKey, System.String docType, System.Boolean isPrevious);

        List<int> GetTemplateDocumentQIds(string classificationType);

        bool UpdateDocumentMetadataByClassification(int documentId, List<PaTaskMetadata> updatedMetadata);
        /// <summary>
        /// isFinished, nStatus and acStatus are optional and their defaults are compiled into
        /// callers; the result is an int.
        /// </summary>
        int AddDocumentRecordIntoCalendar(TPACalendar model, int userId, int documentQId, bool isFinished = false, int nStatus = 0, string acStatus = null);

        int UpdateDocumentRecordIntoCalendar(TPACalendar model, int userId);

        /// <summary>
        /// Criteria travel as a list of MetaDataCriteriaHelper.CriteriaParam from the Helpers
        /// namespace alongside the GetMetaData request.
        /// </summary>
        DocumentMetaDataLookupResultModel MetaDataLookup(GetMetaData metaData, List<Helpers.MetaDataCriteriaHelper.CriteriaParam> parameters);
        int GetNeighbourDocumentId(System.String acKey, System.String docType, System.Boolean isPrevious);

        IQueryable<TMnDocuments> GetTravelOrderDocuments(string acKey);
        IQueryable<TMnLinkMnemoMove> GetLinkMnemoMove();

        /// <summary>
        /// Both link members take the move QId first and the document QId second; because both are
        /// int, swapped arguments still compile.
        /// </summary>
        void DeleteLinkMnemoMove(int moveQid, int docQid);
        void SetDeleteLinkMnemoMove(int moveQid, int docQid);

        /// <summary>
        /// Takes a from and a to key and returns one GetDocumentQidFromInvoiceModel per match as an
        /// IEnumerable.
        /// </summary>
        IEnumerable<GetDocumentQidFromInvoiceModel> GetDocumentQidFromInvoice(string acKeyFrom, string acKeyTo);

        IEnumerable<int> MapSearchResultToDocumentIds(string searchResult);
    }
}
