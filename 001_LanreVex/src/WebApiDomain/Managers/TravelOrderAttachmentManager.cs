/*
 * Manages travel order attachments: reads go through the entity set and the linked-documents
 * function, while every write goes through stored procedures called via SpCall. The batch Update
 * sorts incoming items by their Deleted flag and QId, then calls Delete, Add and the single-item
 * Update in that order, stopping at the first reported failure. Each procedure call passes empty
 * status and error values and returns the first row mapped to SpExecResult.
 */
using System.Collections.Generic;
using System.Linq;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Enums;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers
{
    public class TravelOrderAttachmentManager : BaseManager<THrTrvlAttach>, ITravelOrderAttachmentManager
    {
        public TravelOrderAttachmentManager(PantheonDbContext context) : base(context)
        {
        }

        /// <summary>
        /// Returns null when no attachment has that QId.
        /// </summary>
        public THrTrvlAttach Get(int qId) => DbEntitySet.FirstOrDefault(q => q.AnQId == qId);

        /// <summary>
        /// Deferred query of all attachments sharing the document key, ordered by AcAddress, which
        /// holds the title written by Add and Update.
        /// </summary>
        public IQueryable<THrTrvlAttach> Get(string acKey) => DbEntitySet.Where(q => q.AcKey == acKey).OrderBy(o=> o.AcAddress);

        /// <summary>
        /// Title is sent as cAddress and the file content as cAttachmentBin; the result may be null
        /// if the procedure returns no row.
        /// </summary>
        public SpExecResult Add(TravelOrderAttachment attachment, int currentUserId)
        {
            return SpCall.WithContext(Context)
                .WithSpName("pRW_TrvlAttachInsert")
                .WithParameter("cKey", attachment.AcKey)
                .WithParameter("cStatus", string.Empty)
                .WithParameter("cError", string.Empty)
                .WithParameter("nUserId", currentUserId)
                .WithParameter("cAddress", attachment.Title)
                .WithParameter("cDoc", attachment.DocName)
                .WithParameter("cAttachmentBin", attachment.Bytes)
                .Execute<SpExecResult>().FirstOrDefault();
        }

        /// <summary>
        /// Unlike Add, this also passes the attachment's QId as nNo so the procedure can target the
        /// existing row.
        /// </summary>
        public SpExecResult Update(TravelOrderAttachment attachment, int currentUserId)
        {
            return SpCall.WithContext(Context)
                .WithSpName("pRW_TrvlAttachUpdate")
                .WithParameter("cKey", attachment.AcKey)
                .WithParameter("nNo", attachment.QId)
                .WithParameter("cStatus", string.Empty)
                .WithParameter("cError", string.Empty)
                .WithParameter("nUserId", currentUserId)
                .WithParameter("cAddress", attachment.Title)
                .WithParameter("cDoc", attachment.DocName)
                .WithParameter("cAttachmentBin", attachment.Bytes)
                .Execute<SpExecResult>().FirstOrDefault();
        }

        /// <summary>
        /// The document key of the first item stands for the whole batch. An empty collection or an
        /// empty key on that first item returns SpExecResult.Empty without any calls.
        /// </summary>
        public SpExecResult Update(IEnumerable<TravelOrderAttachment> attachments, int currentUserId)
        {
            if (string.IsNullOrEmpty(attachments.FirstOrDefault()?.AcKey))
            {
                return SpExecResult.Empty;
            }

            // These queries are lazy and run again in each loop below. A deleted item with QId 0
            // was never stored, so it falls into none of the sets.
            var deletedRecords = attachments.Where(x => x.Deleted && x.QId != 0);
            // Example: items {QId 5, Deleted}, {QId 0, not deleted} and {QId 0, Deleted} give one
            // delete of row 5, one add and nothing for the third.
            var addingRecords = attachments.Where(x => !x.Deleted && x.QId == 0);
            var updatingRecords = attachments.Where(x => !x.Deleted && x.QId != 0);

            // Deletes run before adds and updates. The first individual result whose status is not
            // "T" is returned; otherwise the batch reports "T".
            foreach (TravelOrderAttachment attachment in deletedRecords)
            {
                var result = Delete(attachment.QId, currentUserId);
                // A null result counts as success, so a call returning no row does not stop the
                // batch.
                if (result != null && result.Status != "T")
                {
                    return result;
                }
            }

            foreach (TravelOrderAttachment attachment in addingRecords)
            {
                var result = Add(attachment, currentUserId);
                if (result != null && result.Status != "T")
                {
                    return result;
                }
            }

            foreach (TravelOrderAttachment attachment in updatingRecords)
            {
                var result = Update(attachment, currentUserId);
                if (result != null && result.Status != "T")
                {
                    return result;
                }
            }

            // Reached only when no call reported a status other than "T"; earlier successful calls
            // are not undone when a later one fails.
            return new SpExecResult { Status = "T" };
        }

        /// <summary>
        /// Identifies the row by nQid alone; the key is sent empty and nNo as 0.
        /// </summary>
        public SpExecResult Delete(int qId, int currentUserId) =>
            SpCall.WithContext(Context)
                .WithSpName("pRW_TrvlAttachDelete")
                .WithParameter("cKey",  string.Empty)
                .WithParameter("nNo", 0)
                .WithParameter("cStatus", string.Empty)
                .WithParameter("cError", string.Empty)
                .WithParameter("nUserId", currentUserId)
                .WithParameter("nQid", qId)
                .Execute<SpExecResult>().FirstOrDefault();

        /// <summary>
        /// The key is passed as an SQL parameter; each linked-document row maps its key, view key
        /// and document QId onto AttachmentLinkData.
        /// </summary>
        public IQueryable<AttachmentLinkData> GetAttachmentLink(string acKey)
        {
            var sql = "select L.acKey AS LinkAcKey, L.acKeyView AS KeyView, L.anDocumentQId AS DocumentQId from dbo.fMN_LinkedDocuments() as L where L.acLnkKey = @acKey";

            var result = SpCall.WithContext(Context)
                .WithSql(sql)
                .WithParameter("acKey", acKey)
                .ExecuteScript<AttachmentLinkData>().AsQueryable();

            return result;
        }

        /// <summary>
        /// The flags ask pRW_TrvlDelete to remove only the attachments of the document with that
        /// key, leaving the document, items, daily allowances and expenses untouched.
        /// </summary>
        private SpExecResult DeleteAll(string acKey, int currentUserId) =>
            SpCall.WithContext(Context)
                .WithSpName("pRW_TrvlDelete")
                .WithParameter("cKey", acKey)
                .WithParameter("cStatus", string.Empty)
                .WithParameter("cError", string.Empty)
                .WithParameter("nUserId", currentUserId)
                .WithParameter("WholeDocument", SqlParamBool.False)
                .WithParameter("ItemsOnly", SqlParamBool.False)
                .WithParameter("DailyAllowsOnly", SqlParamBool.False)
                .WithParameter("ExpensesOnly", SqlParamBool.False)
                .WithParameter("AttachmentsOnly", SqlParamBool.True)
                .Execute<SpExecResult>().FirstOrDefault();
    }
}
