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

        public THrTrvlAttach Get(int qId) => DbEntitySet.FirstOrDefault(q => q.AnQId == qId);

        /// <summary>
        /// Returns all attachments of one document, ordered by their address (title).
        /// </summary>
        public IQueryable<THrTrvlAttach> Get(string acKey) => DbEntitySet.Where(q => q.AcKey == acKey).OrderBy(o=> o.AcAddress);

        public SpExecResult Add(TravelOrderAttachment attachment, int currentUserId)
        {
            // Title is passed as cAddress. The empty cStatus and cError are filled by the
            // procedure and come back in the result.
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
        /// Applies a batch against one document, taking its key from the first item; an empty list
        /// or a missing key returns Empty without calling anything.
        /// </summary>
        public SpExecResult Update(IEnumerable<TravelOrderAttachment> attachments, int currentUserId)
        {
            // FirstOrDefault on an empty sequence gives null, and the ?. turns that into a null
            // key, so both cases take this early return.
            if (string.IsNullOrEmpty(attachments.FirstOrDefault()?.AcKey))
            {
                return SpExecResult.Empty;
            }

            // These queries are lazy and run again in each loop below. A deleted item with QId 0
            // falls into both the delete set and the add set.
            var deletedRecords = attachments.Where(x => x.Deleted);
            var addingRecords = attachments.Where(x => x.QId == 0);
            var updatingRecords = attachments.Where(x => !x.Deleted && x.QId != 0);

            // Deletes run before adds and updates. Results from the individual procedure calls are
            // not checked, so the batch always reports "T".
            foreach (TravelOrderAttachment attachment in deletedRecords)
            {
                Delete(attachment.QId, currentUserId);
            }

            foreach (TravelOrderAttachment attachment in addingRecords)
            {
                Add(attachment, currentUserId);
            }

            foreach (TravelOrderAttachment attachment in updatingRecords)
            {
                Update(attachment, currentUserId);
            }

            return new SpExecResult { Status = "T" };
        }

        /// <summary>
        /// Deletes by the row id alone; the key and number are sent as empty and zero.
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

        public IQueryable<AttachmentLinkData> GetAttachmentLink(string acKey)
        {
            // Uses a named parameter, unlike the concatenated query in TPaSysParamSysManager.
            var sql = "select L.acKey AS LinkAcKey, L.acKeyView AS KeyView, L.anDocumentQId AS DocumentQId from dbo.fMN_LinkedDocuments() as L where L.acLnkKey = @acKey";

            var result = SpCall.WithContext(Context)
                .WithSql(sql)
                .WithParameter("acKey", acKey)
                .ExecuteScript<AttachmentLinkData>().AsQueryable();

            return result;
        }

        /// <summary>
        /// Sets only AttachmentsOnly to true, so the procedure is told to remove just the
        /// attachments of the document.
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
