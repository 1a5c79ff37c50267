/*
 * Serves document records from a SQL Server database, using the Entity Framework Core context and
 * DbEntitySet inherited from BaseManager. The list and permission lookups follow one sequence on a
 * single connection. They fetch and run a script that creates the #lMN_Documents temporary table,
 * then call pMN_GatherDocuments to fill it, then select from it joined to tmn_documents through
 * FromSqlRaw, with LINQ filtering, keyword matching, sorting and paging on top. A # table exists
 * only for its database session, so the connection must stay open from the script to the last
 * read. Create, Update, Delete, the metadata updates and AddMoveLink only stage changes on the
 * context, and the two move-link delete methods call SaveChanges themselves. The remaining methods
 * call procedures or resource scripts directly, through ADO.NET commands or SpCall, to build
 * invoice XML, link documents, find neighbouring keys and write calendar entries.
 */
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using Newtonsoft.Json.Linq;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Helpers.MetaDataSqlHelper;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Models.DocumentSystem;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Xml.Linq;

namespace LanreVex.WebApiDomain.Managers
{
    /// <summary>
    /// Every method works on the one context passed to the constructor, so changes staged by one
    /// method are saved together with anything else staged on that context.
    /// </summary>
    public class TmnDocumentManager : BaseManager<TMnDocuments>, ITmnDocumentManager
    {
        public TmnDocumentManager(PantheonDbContext context) : base(context)
        {

        }

        /// <summary>
        /// Runs both the count and the page query before returning, so the temporary table only has
        /// to live until the end of this call.
        /// </summary>
        [Obsolete]
        public PagedResult<TMnDocuments> GetDocuments(DocumentsListRequest data)
        {
            // GetDbConnection returns the context's own connection rather than a new one, so it is
            // closed at the end instead of being disposed.
            var dbconnection = Context.Database.GetDbConnection();
            {
                // Gets the text of the script that creates #lMN_Documents. The raw select below
                // reads from that table, so the script has to run before pMN_GatherDocuments fills
                // it.
                var temporary = StockProceduresHelper.GetScript(dbconnection, "ppa_temp_tables_create_text", "lMN_Documents");
                // Environment.NewLine depends on the host, so which line-break characters are
                // stripped here depends on where the service runs; tabs are always removed.
                temporary = temporary.Replace(Environment.NewLine, string.Empty).Replace("\t", string.Empty);

                // Creates the temporary table on this connection's session; pMN_GatherDocuments
                // and the select below both rely on it.
                StockProceduresHelper.ExecuteSqlQueryScript(dbconnection, temporary);

                using (var command = dbconnection.CreateCommand())
                {
                    // The procedure writes the ids of matching documents into #lMN_Documents under
                    // the form name "MNDocuments"; nothing is read back from the call itself.
                    command.CommandText = "pMN_GatherDocuments";
                    command.CommandType = CommandType.StoredProcedure;
                    command.Parameters.Add(new SqlParameter("@p_cFormName", "MNDocuments"));
                    command.Parameters.Add(new SqlParameter("@p_dDateFrom", data.DateFrom));
                    command.Parameters.Add(new SqlParameter("@p_dDateTo", data.DateTo));
                    // List filters travel as one joined string; a null or empty list becomes an
                    // empty string. For example, DocTypes ["100", "200"] becomes "100,200".
                    command.Parameters.Add(new SqlParameter("@p_cDocTypes",
                        data.DocTypes == null || data.DocTypes.Count == 0 ? string.Empty : string.Join(",", data.DocTypes)));
                    command.Parameters.Add(new SqlParameter("@p_cSubjects", string.IsNullOrEmpty(data.SubjectId) ? string.Empty : data.SubjectId));
                    command.Parameters.Add(new SqlParameter("@p_cClassifications",
                        data.Classifications == null || data.Classifications.Count == 0 ? string.Empty : string.Join(",", data.Classifications)));
                    command.Parameters.Add(new SqlParameter("@p_cStatuses",
                        data.Statuses == null || data.Statuses.Count == 0 ? string.Empty : string.Join(";", data.Statuses)));
                    command.Parameters.Add(new SqlParameter("@p_cClerks", data.Users == null || data.Users.Count == 0 ? string.Empty : string.Join(",", data.Users)));
                    command.Parameters.Add(new SqlParameter("@p_cMailBoxes", string.Empty));
                    // No metadata filter here; GetByQIdAuth uses this parameter to gather a single
                    // document.
                    command.Parameters.Add(new SqlParameter("@p_cMetaData", DBNull.Value));
                    command.Parameters.Add(new SqlParameter("@p_cDelimiter", ","));
                    // Uses the "T"/"F" flag convention that the code also uses for AcDeleted.
                    command.Parameters.Add(new SqlParameter("@p_cDeleted", data.ShowDeleted ? "T" : "F"));

                    // Opening the connection here, if it is not already open, keeps it open after
                    // the procedure, so the raw select below runs in the same session and still
                    // sees #lMN_Documents.
                    if (command.Connection.State != ConnectionState.Open)
                    {
                        command.Connection.Open();
                    }

                    command.ExecuteNonQuery();
                }

                // FromSqlRaw needs a column for each property that TMnDocuments maps, so a new
                // mapped property needs a matching column in this list. The join turns the
                // gathered ids into full document rows.
                string sql = $"select DC.anQId, DC.acDeleted, DC.acDocType, DC.acGUID, DC.acKey, DC.acNote, DC.acStatus, DC.acSubject, DC.acTitle, DC.adDate, DC.adDateDue, DC.adTimeChg, DC.adTimeIns, DC.anClassificationQid, DC.anClerk, DC.anMailBoxQid, DC.anStorageQid, DC.anUserChg, DC.anUserIns, DC.acKeyView from #lMN_Documents D join tmn_documents DC on DC.anQId = D.anDocumentQId";

                // When searchValue contains '%', the prefix-match clause below collapses to true,
                // and only the field-list Filter applies the keywords.
                var searchValue = SearchFilterHelper.GetSearchValue(data.Keywords);
                // Strips dashes and percent signs so that a key typed with separators can still
                // prefix-match a stored key. For example, "12-34%" becomes "1234".
                var ackey = data.Keywords?.Replace("-", string.Empty).Replace("%", string.Empty);
                // A third form of the keywords, compared for exact equality with AcKey below.
                var formatedAcKey = AcKeyHelper.Format(data.Keywords);

                // Composing LINQ over FromSqlRaw makes EF Core wrap the raw select as a subquery,
                // so the Includes, filters, sort and paging all run in the database against the
                // temporary table. Any document matches when Keywords is null.
                var result = Context
                    .Set<TMnDocuments>()
                    .FromSqlRaw(sql)
                    .Include(i => i.AnClassification)
                    .Include(i => i.AcSubjectNavigation)
                    .Include(i => i.AnClerkUser)
                    .Include(i => i.AcStatusNavigation)
                    .Filter(data)
                    .Filter(new List<string>() { "AcKey", "AcSubject", "AcDocType", "AnClassification.AcTypeDesc", "AnClerkUser.acUserId", "AnClerkUser.acTitle" }, searchValue)
                    .Where(x => (data.Keywords != null && !searchValue.Contains("%")) ?
                        x.AcKey.StartsWith(data.Keywords) || x.AcKey.StartsWith(ackey) || (x.AcKey == formatedAcKey) || x.AcSubject.StartsWith(data.Keywords) || x.AcNote.StartsWith(data.Keywords) ||
                        ((x.AnClassification != null) && (x.AnClassification.AcType.StartsWith(data.Keywords) || x.AnClassification.AcTypeDesc.StartsWith(data.Keywords))) ||
                        ((x.AnClerkUser != null) && x.AnClerkUser.AcTitle.StartsWith(data.Keywords)) ||
                        (x.AcStatusNavigation != null && (x.AcStatusNavigation.AcName.StartsWith(data.Keywords))) ||
                        x.AcDocType.StartsWith(data.Keywords) : true);
                // Sorting comes before both Count and Paginate, so each page is a slice of the
                // same ordering.
                result = result.Sort(data);
                var res = new PagedResult<TMnDocuments>();
                // Count runs the full filtered query once without paging. The page below is a
                // second round trip, and both need the temporary table.
                res.TotalItems = result.Count();
                res.Items = result.
                    Paginate(data).
                    ToList();

                // Closed only after both queries have materialised, because they read
                // #lMN_Documents.
                dbconnection.Close();

                return res;
            }
        }

        /// <summary>
        /// Pure LINQ with no temporary table: it returns one sorted page as an IQueryable that has
        /// not yet been run. There is no total count. A document qualifies through a metadata value
        /// equal to CaseNumber, or through a "TSifStrN" link.
        /// </summary>
        public IQueryable<TMnDocuments> GetThemisDocuments(DocumentsListRequest data)
        {
            var searchValue = SearchFilterHelper.GetSearchValue(data.Keywords);
            var ackey = data.Keywords?.Replace("-", string.Empty).Replace("%", string.Empty);
            var formatedAcKey = AcKeyHelper.Format(data.Keywords);

            var documentsFromMetaData = new List<int>();

            // When CaseNumber is null, the list stays empty and only the link clause can qualify a
            // document. In that case any TSifStrN link qualifies, whatever its key.
            if (data.CaseNumber != null)
            {
                // Materialised to a list so that Contains below becomes an IN list in the
                // generated SQL.
                documentsFromMetaData = Context.TMnDocumentMetaData.Where(d => data.CaseNumber == d.AcValue).Select(x => x.AnDocumentQid).ToList();
            }

            // A null filter skips its clause. A non-null but empty list matches nothing. SubjectId
            // is a string, so a document passes when its subject's AcName2 occurs inside
            // SubjectId: "ACME Ltd" passes AcName2 "ACME". Users are compared with the clerk's id
            // as text.
            return Context
                .TMnDocument
                .Where(x => (documentsFromMetaData.Contains(x.AnQid) || x.LinkMnemoAny.Any(c => (c.AnDocumentQid == x.AnQid && c.AcClassName == "TSifStrN" && (data.CaseNumber == null || c.AcKey == data.CaseNumber))))
                    && x.AcDeleted == "F"
                    && (data.SubjectId == null || data.SubjectId.Contains(x.AcSubjectNavigation.AcName2))
                    && (data.Users == null || data.Users.Contains(x.AnClerkUser.AnUserId.ToString()))
                    && (data.Statuses == null || data.Statuses.Contains(x.AcStatus))
                    && (data.DateFrom == null || x.AdDate >= data.DateFrom)
                    && (data.DateTo == null || x.AdDate <= data.DateTo)
                    && (data.DocTypes == null || data.DocTypes.Contains(x.AcDocType))
                    && (data.Keywords != null && !searchValue.Contains("%") ?
                        x.AcKey.StartsWith(data.Keywords) || x.AcKey.StartsWith(ackey) || (x.AcKey == formatedAcKey) || x.AcSubject.StartsWith(data.Keywords) || x.AcNote.StartsWith(data.Keywords) ||
                        ((x.AnClassification != null) && (x.AnClassification.AcType.StartsWith(data.Keywords) || x.AnClassification.AcTypeDesc.StartsWith(data.Keywords))) ||
                        ((x.AnClerkUser != null) && x.AnClerkUser.AcTitle.StartsWith(data.Keywords)) ||
                        (x.AcStatusNavigation != null && (x.AcStatusNavigation.AcName.StartsWith(data.Keywords))) ||
                        x.AcDocType.StartsWith(data.Keywords) : true))
                .Sort(data)
                .Paginate(data);
        }

        /// <summary>
        /// Like GetDocuments, but it adds department and cost-driver filters and the permission,
        /// storage and mailbox columns. The result is a no-tracking query that has not yet been
        /// run. It reads #lMN_Documents, so the caller must enumerate it on this context while the
        /// connection is still open.
        /// </summary>
        public IQueryable<TMnDocumentsAuth> GetDocumentsAuth(DocumentsListRequest data)
        {
            var dbconnection = Context.Database.GetDbConnection();

            var temporary = StockProceduresHelper.GetScript(dbconnection, "ppa_temp_tables_create_text", "lMN_Documents");
            temporary = temporary.Replace(Environment.NewLine, string.Empty).Replace("\t", string.Empty);

            // Used both to join the list filters and as @p_cDelimiter, so the procedure splits on
            // the same character. For example, DocTypes ["100", "200"] becomes "100;200". A value
            // must not itself contain ';'.
            string paramsSeparator = ";";

            StockProceduresHelper.ExecuteSqlQueryScript(dbconnection, temporary);

            using (var command = dbconnection.CreateCommand())
            {
                command.CommandText = "pMN_GatherDocuments";
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.Add(new SqlParameter("@p_cFormName", "MNDocuments"));
                command.Parameters.Add(new SqlParameter("@p_dDateFrom", data.DateFrom));
                command.Parameters.Add(new SqlParameter("@p_dDateTo", data.DateTo));
                command.Parameters.Add(new SqlParameter("@p_cDocTypes",
                    data.DocTypes == null || data.DocTypes.Count == 0 ?
                     string.Empty :
                     string.Join(paramsSeparator, data.DocTypes)));
                command.Parameters.Add(new SqlParameter("@p_cSubjects",
                    string.IsNullOrEmpty(data.SubjectId) ?
                    string.Empty :
                    data.SubjectId));
                command.Parameters.Add(new SqlParameter("@p_cClassifications",
                    data.Classifications == null || data.Classifications.Count == 0 ?
                    string.Empty :
                    string.Join(paramsSeparator, data.Classifications)));
                command.Parameters.Add(new SqlParameter("@p_cStatuses",
                    data.Statuses == null || data.Statuses.Count == 0 ?
                    string.Empty :
                    string.Join(paramsSeparator, data.Statuses)));
                command.Parameters.Add(new SqlParameter("@p_cClerks",
                    data.Users == null || data.Users.Count == 0 ?
                    string.Empty :
                    string.Join(paramsSeparator, data.Users)));
                command.Parameters.Add(new SqlParameter("@p_cMailBoxes", string.Empty));
                command.Parameters.Add(new SqlParameter("@p_cMetaData", DBNull.Value));
                command.Parameters.Add(new SqlParameter("@p_cDelimiter", paramsSeparator));
                command.Parameters.Add(new SqlParameter("@p_cDeleted", data.ShowDeleted ? "T" : "F"));
                // Departments and cost drivers are filters that only this method passes to the
                // procedure.
                command.Parameters.Add(new SqlParameter("@p_cDepts",
                    data.Departments == null || data.Departments.Count == 0 ?
                    string.Empty :
                    string.Join(paramsSeparator, data.Departments)));
                command.Parameters.Add(new SqlParameter("@p_cCostDrvs",
                    data.CostDrvs == null || data.CostDrvs.Count == 0 ?
                    string.Empty :
                    string.Join(paramsSeparator, data.CostDrvs)));

                // Keeps the connection open after the call, so the select the caller runs later
                // still finds #lMN_Documents in this session.
                if (command.Connection.State != ConnectionState.Open)
                {
                    command.Connection.Open();
                }

                command.ExecuteNonQuery();
            }

            // acPermission comes from the temporary table. The inner joins to tmn_storage and
            // tmn_mailbox drop any document without a matching storage or mailbox row. The
            // acFormName condition keeps only rows gathered for "MNDocuments".
            string sql = $"select DC.anQId, DC.acDeleted, DC.acDocType, DC.acGUID, DC.acKey, DC.acNote, DC.acStatus, DC.acSubject, DC.acTitle, DC.adDate, DC.adDateDue, DC.adTimeChg, DC.adTimeIns, DC.anClassificationQid, DC.anClerk, DC.anMailBoxQid, DC.anStorageQid, DC.anUserChg, DC.anUserIns, DC.acKeyView, D.acPermission, DC.acDept, DC.acCostDrv, DC.acRefNo, S.acName as StorageName, M.acName as MailBoxName from #lMN_Documents D join tmn_documents DC on DC.anQId = D.anDocumentQId join tmn_storage S on DC.anStorageQid = S.anQId join tmn_mailbox M on DC.anMailBoxQid = M.anQId where D.acFormName = 'MNDocuments'";

            var searchValue = SearchFilterHelper.GetSearchValue(data.Keywords);
            var ackey = data.Keywords?.Replace("-", string.Empty).Replace("%", string.Empty);
            var formatedAcKey = AcKeyHelper.Format(data.Keywords);

            // Uses the same keyword logic as GetDocuments, and also matches the classification's
            // AcDescription. The Include of AcDocTypeNavigation loads the document-type row as
            // well.
            var result = Context
                .Set<TMnDocumentsAuth>()
                .FromSqlRaw(sql)
                .Include(i => i.AnClassification)
                .Include(i => i.AcSubjectNavigation)
                .Include(i => i.AnClerkUser)
                .Include(i => i.AcStatusNavigation)
                .Include(i => i.AcDocTypeNavigation)
                .Filter(data)
                .Filter(new List<string>() { "AcKey", "AcSubject", "AcDocType", "AnClassification.AcTypeDesc", "AnClerkUser.acUserId", "AnClerkUser.acTitle" }, searchValue)

                .Where(x => (data.Keywords != null && !searchValue.Contains("%")) ?
                    x.AcKey.StartsWith(data.Keywords) || x.AcKey.StartsWith(ackey) || (x.AcKey == formatedAcKey) || x.AcSubject.StartsWith(data.Keywords) || x.AcNote.StartsWith(data.Keywords) ||
                    ((x.AnClassification != null) && (x.AnClassification.AcType.StartsWith(data.Keywords) || x.AnClassification.AcTypeDesc.StartsWith(data.Keywords) || x.AnClassification.AcDescription.StartsWith(data.Keywords))) ||
                    ((x.AnClerkUser != null) && x.AnClerkUser.AcTitle.StartsWith(data.Keywords)) ||
                    (x.AcStatusNavigation != null && (x.AcStatusNavigation.AcName.StartsWith(data.Keywords))) ||
                    x.AcDocType.StartsWith(data.Keywords) : true);

            // The optional exact-match filters below are added only when their value is set. Each
            // one narrows the result further.
            if (data.StorageId.HasValue)
            {
                result = result.Where(w => w.AnStorageQid == data.StorageId);
            }

            if (data.MailBoxId.HasValue)
            {
                result = result.Where(w => w.AnMailBoxQid == data.MailBoxId);
            }
            if (!string.IsNullOrEmpty(data.GUID))
            {
                // The GUID is compared as text against the column converted to a string.
                result = result.Where(w => w.AcGuid.ToString() == data.GUID);
            }
            if (data.Id.HasValue)
            {
                result = result.Where(w => w.AnQid == data.Id);
            }
            if (!string.IsNullOrEmpty(data.RefNo))
            {
                result = result.Where(w => w.AcRefNo == data.RefNo);
            }

            // AsNoTracking means edits to the returned entities are not saved through this
            // context.
            result = result.Sort(data);
            return result.AsNoTracking();
        }

        /// <summary>
        /// Loads one document by key, together with its classification, clerk, workflow links, and
        /// move links with their moves. SingleOrDefault returns null when no document has the key
        /// and throws when more than one does.
        /// </summary>
        public TMnDocuments GetById(string acKey)
        {
            return DbEntitySet
                .Include(i => i.AnClassification)
                .Include(i => i.AnClerkUser)
                .Include(i => i.LinkDocumentsWF)
                .Include(i => i.LinkMnemoMove).ThenInclude(th => th.THeMove)
                .SingleOrDefault(x => x.AcKey == acKey);
        }

        /// <summary>
        /// Loads only the workflow links. It returns null when no row has this QId.
        /// </summary>
        public TMnDocuments GetByQId(int QId)
        {
            return DbEntitySet
                .Include(i => i.LinkDocumentsWF)
                .SingleOrDefault(x => x.AnQid == QId);
        }

        /// <summary>
        /// Returns the document with its permission, storage and mailbox names, or null. Null comes
        /// back when no document has this id, or when no gathered row joins to storage and mailbox.
        /// </summary>
        public TMnDocumentsAuth GetByQIdAuth(int qId)
        {
            // The variable holds the document itself. It gives the early null return and the
            // AcDeleted flag passed to the procedure below, so a deleted document can still be
            // gathered.
            var deleted = DbEntitySet.SingleOrDefault(x => x.AnQid == qId);

            if (deleted == null)
            {
                return null;
            }

            //storage, mailbox and auth check
            var dbconnection = Context.Database.GetDbConnection();

            var temporary = StockProceduresHelper.GetScript(dbconnection, "ppa_temp_tables_create_text", "lMN_Documents");
            temporary = temporary.Replace(Environment.NewLine, string.Empty).Replace("\t", string.Empty);

            StockProceduresHelper.ExecuteSqlQueryScript(dbconnection, temporary);

            using (var command = dbconnection.CreateCommand())
            {
                command.CommandText = "pMN_GatherDocuments";
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.Add(new SqlParameter("@p_cFormName", "MNDocuments"));
                // Every list and date filter is left empty, so only the metadata filter below
                // narrows what the procedure gathers.
                command.Parameters.Add(new SqlParameter("@p_dDateFrom", DBNull.Value));
                command.Parameters.Add(new SqlParameter("@p_dDateTo", DBNull.Value));
                command.Parameters.Add(new SqlParameter("@p_cDocTypes", string.Empty));
                command.Parameters.Add(new SqlParameter("@p_cSubjects", string.Empty));
                command.Parameters.Add(new SqlParameter("@p_cClassifications", string.Empty));
                command.Parameters.Add(new SqlParameter("@p_cStatuses", string.Empty));
                command.Parameters.Add(new SqlParameter("@p_cClerks", string.Empty));
                command.Parameters.Add(new SqlParameter("@p_cMailBoxes", string.Empty));
                // Targets a single id. For example, qId 42 gives "QID:42".
                command.Parameters.Add(new SqlParameter("@p_cMetaData", "QID:" + qId.ToString()));
                // No list parameter is sent, so no delimiter is needed.
                command.Parameters.Add(new SqlParameter("@p_cDelimiter", DBNull.Value));
                command.Parameters.Add(new SqlParameter("@p_cDeleted", deleted.AcDeleted));

                if (command.Connection.State != ConnectionState.Open)
                {
                    command.Connection.Open();
                }

                command.ExecuteNonQuery();
            }

            // DC.* makes the column set follow the table, so TMnDocumentsAuth's mapping has to
            // match the table's columns plus the three added ones.
            var sql = "select DC.*, D.acPermission, S.acName as StorageName, M.acName as MailBoxName  from #lMN_Documents D join tmn_documents DC on DC.anQId = D.anDocumentQId join tmn_storage S on DC.anStorageQid = S.anQId join tmn_mailbox M on DC.anMailBoxQid = M.anQId where D.acFormName = 'MNDocuments'";

            // SingleOrDefault runs the query at once, while the temporary table still exists on
            // the open connection.
            var result = Context
                .Set<TMnDocumentsAuth>()
                .FromSqlRaw(sql)
                .Include(i => i.AnClassification)
                .Include(i => i.AnClerkUser)
                .Include(i => i.AcStatusNavigation)
                .SingleOrDefault(x => x.AnQid == qId);

            return result;
        }

        /// <summary>
        /// Adds the new document to the context with a generated key and creation and change stamps
        /// in UTC. It is written only when the context is saved.
        /// </summary>
        public TMnDocuments Create(TMnDocuments model, int userId)
        {
            // The key depends on rows already in the database, so it is computed from saved
            // documents of the same type.
            model.AcKey = CreateNewAcKey(model.AcDocType);
            model.AdTimeIns = DateTime.UtcNow;
            model.AnUserIns = userId;
            model.AdTimeChg = DateTime.UtcNow;
            model.AnUserChg = userId;

            return DbEntitySet.Add(model).Entity;
        }

        /// <summary>
        /// Stamps the change time and user, then attaches the entity as modified.
        /// </summary>
        public void Update(TMnDocuments model, int userId)
        {
            model.AdTimeChg = DateTime.UtcNow;
            model.AnUserChg = userId;

            // Update marks the whole entity as modified. AnQid is then marked unmodified so it is
            // not written.
            DbEntitySet.Update(model).Property(x => x.AnQid).IsModified = false;

        }

        /// <summary>
        /// Staged only; the row is deleted when the context is saved.
        /// </summary>
        public void Delete(TMnDocuments document)
        {
            DbEntitySet.Remove(document);
        }

        /// <summary>
        /// A document with this qId must exist. Find checks tracked entities first, then the
        /// database, and returns null when none is found, which Entry cannot take.
        /// </summary>
        public void DeleteByQId(int qId)
        {
            var toDelete = DbEntitySet.Find(qId);

            Context.Entry(toDelete).State = EntityState.Deleted;

        }

        /// <summary>
        /// The query stays unexecuted. Each FirstOrDefault below runs one query, restricted to this
        /// document. Changed values are written when the context is saved.
        /// </summary>
        public bool UpdateDocumentMetadata(PaDocument document)
        {
            var documentMetadata = Context.TMnDocumentMetaData.Where(x => x.AnDocumentQid == document.Id);

            if (documentMetadata == null)
            {
                return !document.Metadata.Any();
            }

            foreach (var metadata in document.Metadata)
            {
                // Each item's MetadataId must be the AnQid of one of this document's metadata
                // rows.
                var md = documentMetadata.FirstOrDefault(x => x.AnQid == metadata.MetadataId);
                md.AcValue = metadata.Value;
            }

            return true;
        }

        /// <summary>
        /// Returns false only when the document has no metadata rows at all. Items whose
        /// classification-meta id has no row are skipped, and true is still returned. For example,
        /// with rows for ids 5 and 7, updating ids 5 and 9 changes 5, ignores 9 and returns true.
        /// </summary>
        public bool UpdateDocumentMetadataByClassification(int documentId, List<PaTaskMetadata> updatedMetadata)
        {
            var documentMetadataExists = Context.TMnDocumentMetaData.Any(x => x.AnDocumentQid == documentId);

            if (!documentMetadataExists)
            {
                return false;
            }

            foreach (var metadata in updatedMetadata)
            {
                // Matches on the classification-meta id, not on the metadata row id as
                // UpdateDocumentMetadata does.
                var entry = Context.TMnDocumentMetaData.Where(x => x.AnDocumentQid == documentId && x.AnClassificationMetaQid == metadata.ClassificationMetaQId).FirstOrDefault();
                if (entry != null)
                {
                    entry.AcValue = metadata.Value;
                }
            }

            return true;
        }

        /// <summary>
        /// Only rows flagged visible ("T") are returned. The query stays open for the caller to
        /// compose.
        /// </summary>
        public IQueryable<VMnDocumentMetaData> GetDocumentMetadataByQId(int QId)
        {
            return Context
                .VMnDocumentMetaData
                .Where(m => m.AnDocumentQid == QId && m.AcVisible == "T");
        }

        public void ConfirmDocuments(List<string> ids)
        {
        }

        /// <summary>
        /// Builds the next key for a type from the last two digits of the current year, the type
        /// with trailing zeros removed, and an 8-digit counter. For type "3000" with a last key
        /// ending "00000041": count 42, key YY + "3" + "00000042". With no earlier key the count is
        /// 1.
        /// </summary>
        private string CreateNewAcKey(string documentType)
        {
            // The previous document is the one with the highest AnQid, not the highest key. Keys
            // of every year count, so the counter does not restart when the year changes.
            var lastTMnDoc = DbEntitySet.Where(x => !string.IsNullOrEmpty(x.AcKey) && x.AcDocType == documentType)
                                        .OrderByDescending(o => o.AnQid)
                                        .FirstOrDefault(x => x.AcDocType == documentType);

            string tmpKey = lastTMnDoc?.AcKey ?? "00000000";

            var currYear = DateTime.Now.ToString("yyyy");
            // The last key must end in 8 digits. The counter fits up to 99999999; one more digit
            // makes the padding length negative.
            var docCount = Convert.ToInt32(tmpKey.Substring(tmpKey.Length - 8)) + 1;
            string x = "00000000";
            // TrimEnd removes only trailing zeros: "3010" becomes "301", and "3000" becomes "3".
            tmpKey = currYear.Substring(currYear.Length - 2) + documentType.TrimEnd('0') + x.Substring(0, x.Length - docCount.ToString().Length) + docCount.ToString();
            return tmpKey;
        }

        /// <summary>
        /// Returns the document unchanged when it already has a move link. Otherwise it adds a link
        /// stamped with local time, which is saved with the context. A document with acKey must
        /// exist.
        /// </summary>
        public TMnDocuments AddMoveLink(int currentUser, string acKey)
        {
            var document = DbEntitySet
                .Include(i => i.LinkMnemoMove).ThenInclude(th => th.THeMove)
                .SingleOrDefault(x => x.AcKey == acKey);

            if (document.LinkMnemoMove != null && document.LinkMnemoMove.Any())
            {

                return document;
            }

            // Guards against a null collection before adding.
            if (document.LinkMnemoMove == null)
            {
                document.LinkMnemoMove = new List<TMnLinkMnemoMove>();
            }


            document.LinkMnemoMove.Add(new TMnLinkMnemoMove
            {
                AdTimeChg = DateTime.Now,
                AdTimeIns = DateTime.Now,
                AnUserChg = currentUser,
                AnUserIns = currentUser,
                AnDocumentQid = document.AnQid
            });

            return document;

        }
        /// <summary>
        /// Returns the whole set as a query for the caller to filter.
        /// </summary>
        public IQueryable<TMnLinkMnemoMove> GetLinkMnemoMove()
        {
            return Context.TMnLinkMnemoMove;

        }

        /// <summary>
        /// Removes the link row and saves at once. SaveChanges also writes anything else already
        /// staged on this context. Nothing happens when no link matches.
        /// </summary>
        public void DeleteLinkMnemoMove(int moveQid, int docQid)
        {
            var moveLink = Context.TMnLinkMnemoMove.FirstOrDefault(x => x.AnMoveQid == moveQid && x.AnDocumentQid == docQid);
            if (moveLink != null)
            {
                Context.TMnLinkMnemoMove.Remove(moveLink);
                Context.SaveChanges();
            }
        }

        /// <summary>
        /// Soft delete: the link row stays and its document is flagged "T".
        /// </summary>
        public void SetDeleteLinkMnemoMove(int moveQid, int docQid)
        {
            // AnDocument is included so its flag can be set. The save also commits other staged
            // changes, and a missing link leaves everything untouched.
            var moveLink = Context.TMnLinkMnemoMove.Include(x => x.AnDocument).FirstOrDefault(x => x.AnMoveQid == moveQid && x.AnDocumentQid == docQid);
            if (moveLink?.AnDocument != null)
            {
                moveLink.AnDocument.AcDeleted = "T";
                Context.SaveChanges();
            }
        }

        /// <summary>
        /// Runs pHE_moveXMLExportAllInOneProc for one invoice key and returns the XML it produces.
        /// Any exception is caught and returned as Success false with its message, instead of being
        /// thrown.
        /// </summary>
        public CreateInvoiceXMLResponse CreateInvoiceXML(CreateInvoiceXMLRequest invoice, int userId)
        {
            CreateInvoiceXMLResponse responseObj = new CreateInvoiceXMLResponse();
            try
            {
                using (var command = Context.Database.GetDbConnection().CreateCommand())
                {
                    command.CommandText = "pHE_moveXMLExportAllInOneProc";
                    command.CommandType = CommandType.StoredProcedure;

                    command.Parameters.Add(new SqlParameter("@cKljuc", invoice.AcKey));
                    command.Parameters.Add(new SqlParameter("@cVrstaRacuna", "380"));
                    command.Parameters.Add(new SqlParameter("@cFunkcijaRacuna", "9"));
                    command.Parameters.Add(new SqlParameter("@nUserId", userId));
                    command.Parameters.Add(new SqlParameter("@cStyle", string.Empty));
                    command.Parameters.Add(new SqlParameter("@cType", "2.0"));

                    command.Parameters.Add(new SqlParameter("@cExchange", "F"));
                    command.Parameters.Add(new SqlParameter("@cLnkDoc1", "F"));
                    command.Parameters.Add(new SqlParameter("@p_cZOI", string.Empty));
                    command.Parameters.Add(new SqlParameter("@p_cIOP", string.Empty));
                    command.Parameters.Add(new SqlParameter("@p_cFillData", "F"));
                    // A text fragment for the procedure's filter. Single quotes in the key are
                    // doubled so the key stays one literal: O'B becomes ' AND G.acKey = 'O''B''.
                    command.Parameters.Add(new SqlParameter("@p_acFilter", $" AND G.acKey = '{invoice.AcKey?.Replace("'", "''")}'"));
                    command.Parameters.Add(new SqlParameter("@p_FilterProm", string.Empty));
                    command.Parameters.Add(new SqlParameter("@p_FilterNar", string.Empty));
                    command.Parameters.Add(new SqlParameter("@p_IRIS4871", string.Empty));
                    command.Parameters.Add(new SqlParameter("@p_IRIS4870", string.Empty));
                    command.Parameters.Add(new SqlParameter("@p_TipDok", string.Empty));
                    command.Parameters.Add(new SqlParameter("@p_VrstaDok", string.Empty));
                    command.Parameters.Add(new SqlParameter("@p_acType", string.Empty));
                    command.Parameters.Add(new SqlParameter("@p_cDocType", invoice.DocType));
                    command.Parameters.Add(new SqlParameter("@p_cEmailType1", "T"));
                    command.Parameters.Add(new SqlParameter("@p_cEmailType2", "F"));
                    command.Parameters.Add(new SqlParameter("@p_cEmailType3", "F"));
                    command.Parameters.Add(new SqlParameter("@p_cEmailType4", "F"));
                    command.Parameters.Add(new SqlParameter("@p_cReport", string.Empty));
                    command.Parameters.Add(new SqlParameter("@p_cLnkDoc1", "F"));
                    command.Parameters.Add(new SqlParameter("@p_cPDFXml", "F"));

                    if (command.Connection.State != ConnectionState.Open)
                    {
                        command.Connection.Open();
                    }

                    // The XML can come back split over several rows, so each row's MyXML is read
                    // in turn.
                    var reader = command.ExecuteReader();

                    if (reader.HasRows)
                    {
                        while (reader.Read())
                        {
                            // Appends each row in order. The first append onto a null XML yields
                            // the row's text alone.
                            responseObj.XML += reader.GetString(reader.GetOrdinal("MyXML"));
                        }
                    }
                    // Success is true even when no row came back; XML then stays null.
                    responseObj.Success = true;
                    command.Connection.Close();
                }


            }
            catch (Exception ex)
            {
                responseObj.Success = false;
                responseObj.Error = ex.Message;
            }
            return responseObj;
        }

        /// <summary>
        /// Builds the envelope XML for the invoice key in the same way as CreateInvoiceXML. It
        /// sends attachment data from EInvoiceXmlHelper for that key, and catches errors the same
        /// way.
        /// </summary>
        public CreateInvoiceXMLResponse CreateEnvelopeXML(CreateInvoiceXMLRequest invoice, int userId)
        {
            CreateInvoiceXMLResponse responseObj = new CreateInvoiceXMLResponse();
            try
            {
                using (var command = Context.Database.GetDbConnection().CreateCommand())
                {
                    command.CommandText = "phe_EnvelopeXMLExport";
                    command.CommandType = CommandType.StoredProcedure;

                    command.Parameters.Add(new SqlParameter("@cKey", invoice.AcKey));
                    command.Parameters.Add(new SqlParameter("@Attachments", EInvoiceXmlHelper.GetXMLAttachments(invoice.AcKey)));
                    command.Parameters.Add(new SqlParameter("@p_nCount", 2));
                    command.Parameters.Add(new SqlParameter("@p_cIsExchg", "F"));
                    command.Parameters.Add(new SqlParameter("@p_nUserId", userId));

                    if (command.Connection.State != ConnectionState.Open)
                    {
                        command.Connection.Open();
                    }

                    var reader = command.ExecuteReader();

                    if (reader.HasRows)
                    {
                        while (reader.Read())
                        {
                            responseObj.XML += reader.GetString(reader.GetOrdinal("MyXML"));
                        }
                    }
                    responseObj.Success = true;
                    command.Connection.Close();
                }


            }
            catch (Exception ex)
            {
                responseObj.Success = false;
                responseObj.Error = ex.Message;
            }
            return responseObj;
        }

        /// <summary>
        /// Links a document to another record's key through pMN_DocumentLinkKey, passing FormName
        /// as the class name. The connection is closed afterwards, so the next command opens a new
        /// session.
        /// </summary>
        public void AddDocumentConnections(AddDocumentConnection doc)
        {
            using (var command = Context.Database.GetDbConnection().CreateCommand())
            {
                command.CommandText = "pMN_DocumentLinkKey";
                command.CommandType = CommandType.StoredProcedure;

                command.Parameters.Add(new SqlParameter("@p_nDocumentQId", doc.DocumentQid));
                command.Parameters.Add(new SqlParameter("@p_cKey", doc.AcKey));
                command.Parameters.Add(new SqlParameter("@p_cClassName", doc.FormName));

                if (command.Connection.State != ConnectionState.Open)
                {
                    command.Connection.Open();
                }

                command.ExecuteNonQuery();
                command.Connection.Close();
            }
        }

        /// <summary>
        /// Removes the link between the document and the given linked key through
        /// pMN_DocumentUnLinkKey, then closes the connection.
        /// </summary>
        public void DeleteDocumentConnections(AddDocumentConnection doc)
        {
            using (var command = Context.Database.GetDbConnection().CreateCommand())
            {
                command.CommandText = "pMN_DocumentUnLinkKey";
                command.CommandType = CommandType.StoredProcedure;

                command.Parameters.Add(new SqlParameter("@p_nDocumentQId", doc.DocumentQid));
                command.Parameters.Add(new SqlParameter("@p_cLnkKey", doc.AcKey));

                if (command.Connection.State != ConnectionState.Open)
                {
                    command.Connection.Open();
                }

                command.ExecuteNonQuery();
                command.Connection.Close();
            }
        }

        /// <summary>
        /// Lists linked documents, searching either the linked key or the document's own key. The
        /// column name comes from two fixed literals, and the value travels as a parameter.
        /// </summary>
        public List<DocumentConnection> GetDocumentConnections(string acKey, bool searchByLnkKey)
        {
            using (var command = Context.Database.GetDbConnection().CreateCommand())
            {
                // No wildcard is added, so LIKE acts as an exact match unless acKey itself
                // contains % or _.
                command.CommandText = $"select * from fMN_LinkedDocuments() WHERE {(searchByLnkKey ? "acLnkKey" : "acKey")} like @acKey";

                var acKeyParam = command.CreateParameter();
                acKeyParam.ParameterName = "@acKey";
                // A null key is sent as an empty string, which matches only empty keys.
                acKeyParam.Value = acKey ?? string.Empty;
                command.Parameters.Add(acKeyParam);

                if (command.Connection.State != ConnectionState.Open)
                {
                    command.Connection.Open();
                }

                var toReturn = new List<DocumentConnection>();

                using (var reader = command.ExecuteReader())
                {
                    if (reader.HasRows)
                    {
                        while (reader.Read())
                        {
                            // NULL columns become 0 or an empty string, so every returned item has
                            // all fields filled.
                            toReturn.Add(new DocumentConnection()
                            {
                                DocumentQid = !reader.IsDBNull(reader.GetOrdinal("anDocumentQId")) ? reader.GetInt32(reader.GetOrdinal("anDocumentQId")) : 0,
                                AcKey = !reader.IsDBNull(reader.GetOrdinal("acKey")) ? reader.GetString(reader.GetOrdinal("acKey")) : string.Empty,
                                AcKeyView = !reader.IsDBNull(reader.GetOrdinal("acKeyView")) ? reader.GetString(reader.GetOrdinal("acKeyView")) : string.Empty,
                                LnkKey = !reader.IsDBNull(reader.GetOrdinal("acLnkKey")) ? reader.GetString(reader.GetOrdinal("acLnkKey")) : string.Empty,
                                LnkKeyView = !reader.IsDBNull(reader.GetOrdinal("acLnkKeyView")) ? reader.GetString(reader.GetOrdinal("acLnkKeyView")) : string.Empty,
                                Subject = !reader.IsDBNull(reader.GetOrdinal("acSubject")) ? reader.GetString(reader.GetOrdinal("acSubject")) : string.Empty,
                                Name = !reader.IsDBNull(reader.GetOrdinal("acName2")) ? reader.GetString(reader.GetOrdinal("acName2")) : string.Empty,
                                DocType = !reader.IsDBNull(reader.GetOrdinal("acDocType")) ? reader.GetString(reader.GetOrdinal("acDocType")) : string.Empty,
                            });
                        }
                    }
                }
                return toReturn;
            }
        }

        /// <summary>
        /// Typeahead search over keys and display keys of documents that can be linked. It is a
        /// prefix match that returns at most MaxFilterTake rows, ordered by table name, then key.
        /// </summary>
        public List<DocumentToLink> GetAvailableConnections(string filter)
        {
            using (var command = Context.Database.GetDbConnection().CreateCommand())
            {
                command.CommandText = $@"
        SELECT DISTINCT 
            acKey, acKeyView, acSubject, acSubjectName2, acTableName
        FROM [fMN_DocumentsToLink]() 
        WHERE acKey LIKE @filter OR acKeyView LIKE @filter
        ORDER BY acTableName, acKey, acKeyView
        OFFSET 0 ROWS FETCH NEXT {TypeaheadHelper.MaxFilterTake.ToString()} ROWS ONLY;";

                var acKeyParam = command.CreateParameter();
                acKeyParam.ParameterName = "@filter";
                // The trailing % makes this a prefix match: "INV" matches "INV0001".
                acKeyParam.Value = $"{filter}%";
                command.Parameters.Add(acKeyParam);

                if (command.Connection.State != ConnectionState.Open)
                {
                    command.Connection.Open();
                }

                var toReturn = new List<DocumentToLink>();

                using (var reader = command.ExecuteReader())
                {
                    if (reader.HasRows)
                    {
                        while (reader.Read())
                        {
                            if (toReturn.Count() > TypeaheadHelper.MaxFilterTake) break;

                            toReturn.Add(new DocumentToLink()
                            {
                                AcKey = !reader.IsDBNull(reader.GetOrdinal("acKey")) ? reader.GetString(reader.GetOrdinal("acKey")) : string.Empty,

                                AcKeyView = !reader.IsDBNull(reader.GetOrdinal("acKeyView")) ? reader.GetString(reader.GetOrdinal("acKeyView")) : string.Empty,

                                Subject = !reader.IsDBNull(reader.GetOrdinal("acSubject")) ? reader.GetString(reader.GetOrdinal("acSubject")) : string.Empty,

                                SubjectName = !reader.IsDBNull(reader.GetOrdinal("acSubjectName2")) ? reader.GetString(reader.GetOrdinal("acSubjectName2")) : string.Empty,

                                TableName = !reader.IsDBNull(reader.GetOrdinal("acTableName")) ? reader.GetString(reader.GetOrdinal("acTableName")) : string.Empty
                            });
                        }
                    }
                }
                return toReturn;
            }
        }

        /// <summary>
        /// Returns the key of the neighbouring document of the same type, as chosen by
        /// NavigationHelper from the table and column names and the isPrevious flag.
        /// </summary>
        public string GetNeighbour(string acKey, string docType, bool isPrevious)
        {
            var dbconnection = Context.Database.GetDbConnection();
            {
                return NavigationHelper.DocumentKeySelect(dbconnection, "TMn_Documents", "acKey", acKey, "acDocType", docType, isPrevious);
            }

        }

        /// <summary>
        /// Resolves the neighbour key to its AnQid and returns -1 when no document has that key.
        /// The projection reads only the id and key columns.
        /// </summary>
        public int GetNeighbourId(string acKey, string docType, bool isPrevious)
        {
            var dbconnection = Context.Database.GetDbConnection();
            {
                string neighbourKey = NavigationHelper.DocumentKeySelect(dbconnection, "TMn_Documents", "acKey", acKey, "acDocType", docType, isPrevious);
                var dbset = Context.Set<TMnDocuments>();
                var doc = dbset.Select(d => new { id = d.AnQid, key = d.AcKey }).FirstOrDefault(d => d.key == neighbourKey);

                if (doc == null)
                {
                    return -1;
                }

                return doc.id;
            }
        }

        /// <summary>
        /// Takes the same steps as GetNeighbourId and gives the same result, including -1 when
        /// nothing matches.
        /// </summary>
        public int GetNeighbourDocumentId(string acKey, string docType, bool isPrevious)
        {
            var dbconnection = Context.Database.GetDbConnection();
            {
                string neighbourKey = NavigationHelper.DocumentKeySelect(dbconnection, "TMn_Documents", "acKey", acKey, "acDocType", docType, isPrevious);

                var dbset = Context.Set<TMnDocuments>();

                var doc = dbset.Select(d => new { id = d.AnQid, key = d.AcKey }).FirstOrDefault(d => d.key == neighbourKey);

                if (doc == null)
                {
                    return -1;
                }

                return doc.id;
            }

        }

        /// <summary>
        /// Runs at once and returns the ids of documents whose classification type equals
        /// classificationType. The list is empty when none match.
        /// </summary>
        public List<int> GetTemplateDocumentQIds(string classificationType)
        {
            return DbEntitySet
                .Where(x => x.AnClassification.AcType == classificationType)
                .Select(x => x.AnQid)
                .ToList();
        }

        /// <summary>
        /// Inserts a calendar entry for a document by running an embedded SQL resource with fixed
        /// calendar and template codes. It returns the AnQId from the first result row, so the
        /// script must return at least one row. A null acStatus is sent as "L", and isFinished maps
        /// to "T"/"F".
        /// </summary>
        public int AddDocumentRecordIntoCalendar(TPACalendar model, int userId, int documentQId, bool isFinished = false, int nStatus = 0, string acStatus = null)
        {
            string script = LanreVex.WebApiDomain.Resources.SqlResourceHelper.GetResourceContent("CaseEvents.CalendarDocumentInsert");

            return SpCall
                .WithContext(Context)
                .WithSql(script)
                .WithParameter("nDocumentQId", documentQId)
                .WithParameter("cCalendarId", "T01")
                .WithParameter("cTaskTemplateId", "019")
                .WithParameter("nUserId", userId)
                .WithParameter("cType2New", string.Empty)
                .WithParameter("cCostDrv", string.Empty)
                .WithParameter("dDate", model.AdDate)
                .WithParameter("dDateStart", model.AdDateStart)
                .WithParameter("dDateEnd", model.AdDateEnd)
                .WithParameter("cDept", string.Empty)
                .WithParameter("cFinished", isFinished ? "T" : "F")
                .WithParameter("cHolidays", "F")
                .WithParameter("cEbolID", null)
                .WithParameter("nYearFromUpdate", null)
                .WithParameter("cNote", string.Empty)
                .WithParameter("cStatus", acStatus ?? "L")
                .WithParameter("nStatus", nStatus)
                .WithParameter("nEventType", 0)
                .WithParameter("cTitle", string.Empty)
                .WithParameter("cWorkHourCode", string.Empty)
                .WithParameter("nAccessEventId", null)
                .WithParameter("nAccessEventId1", null)
                .WithParameter("nDayGroup", 0)
                .WithParameter("cWorkShift", string.Empty)
                .WithParameter("nWarningBefore", model.AnWarningBefore)
                .WithParameter("cWarningUM", "H")
                .WithParameter("nQId", model.AnQId)
                .ExecuteScript<SpExecCalendarResult>()
                .AsEnumerable()
                .FirstOrDefault()
                .AnQId;
        }
        /// <summary>
        /// Updates the entry named by model.AnQId using the same resource-script pattern. Finished,
        /// status and status number are fixed to "F", "L" and 0, and no document id or access-event
        /// parameters are sent.
        /// </summary>
        public int UpdateDocumentRecordIntoCalendar(TPACalendar model, int userId)
        {
            string script = LanreVex.WebApiDomain.Resources.SqlResourceHelper.GetResourceContent("CaseEvents.CalendarDocumentUpdate");

            return SpCall
                .WithContext(Context)
                .WithSql(script)
                .WithParameter("cCalendarId", "T01")
                .WithParameter("cTaskTemplateId", "019")
                .WithParameter("nUserId", userId)
                .WithParameter("cType2New", string.Empty)
                .WithParameter("cCostDrv", string.Empty)
                .WithParameter("dDate", model.AdDate)
                .WithParameter("dDateStart", model.AdDateStart)
                .WithParameter("dDateEnd", model.AdDateEnd)
                .WithParameter("cDept", string.Empty)
                .WithParameter("cFinished", "F")
                .WithParameter("cHolidays", "F")
                .WithParameter("cEbolID", null)
                .WithParameter("nYearFromUpdate", null)
                .WithParameter("cNote", string.Empty)
                .WithParameter("cStatus", "L")
                .WithParameter("nStatus", 0)
                .WithParameter("nEventType", 0)
                .WithParameter("cTitle", string.Empty)
                .WithParameter("cWorkHourCode", string.Empty)
                .WithParameter("nDayGroup", 0)
                .WithParameter("cWorkShift", string.Empty)
                .WithParameter("nWarningBefore", model.AnWarningBefore)
                .WithParameter("cWarningUM", "H")
                .WithParameter("nQId", model.AnQId)
                .ExecuteScript<SpExecCalendarResult>()
                .AsEnumerable()
                .FirstOrDefault()
                .AnQId;
        }

        /// <summary>
        /// Parses the metadata SQL, adds a condition for each criteria parameter, runs the rebuilt
        /// statement capped at MaxFilterTake rows, and returns every row as column-name/value
        /// pairs. Any exception comes back as Error instead of being thrown.
        /// </summary>
        public DocumentMetaDataLookupResultModel MetaDataLookup(GetMetaData metaData, List<Helpers.MetaDataCriteriaHelper.CriteriaParam> parameters)
        {
            var dbconnection = Context.Database.GetDbConnection();
            {
                try
                {
                    var builder = new CriteriaParser(metaData.Sql);
                    builder.Parse();

                    using (var command = dbconnection.CreateCommand())
                    {
                        foreach (var criteriaParam in parameters)
                        {
                            builder.Expression.Where(criteriaParam);
                            var toSearch = CriteriaParser.EvalCriteriaParamValue(criteriaParam);
                            // The parameter name takes the count before the add, so each is
                            // unique: fields acCode and acName become acCode_0 and acName_1.
                            var param = new SqlParameter(criteriaParam.Field + "_" + command.Parameters.Count, toSearch);
                            command.Parameters.Add(param);
                        }

                        command.CommandText = builder.RebuildSql();

                        // The paging clause is appended as-is. SQL Server allows OFFSET only after
                        // an ORDER BY, so the rebuilt SQL must end with one.
                        command.CommandText += " OFFSET 0 ROWS FETCH NEXT " + TypeaheadHelper.MaxFilterTake.ToString() + " ROWS ONLY";
                        if (command.Connection.State != ConnectionState.Open)
                        {
                            command.Connection.Open();
                        }

                        using (var reader = command.ExecuteReader())
                        {
                            var results = new List<DocumentMetaDataResultModel>();
                            while (reader.Read())
                            {
                                var result = new DocumentMetaDataResultModel();

                                for (int i = 0; i < reader.FieldCount; i++)
                                {
                                    // Every column is copied under its own name. GetValue gives
                                    // DBNull.Value for NULL columns, so callers see DBNull rather
                                    // than null.
                                    result[reader.GetName(i)] = reader.GetValue(i);
                                }

                                results.Add(result);
                            }

                            return new DocumentMetaDataLookupResultModel() { Results = results };
                        }
                    }
                }
                catch (Exception ex)
                {
                    return new DocumentMetaDataLookupResultModel() { Error = ex.Message };
                }
            }
        }

        /// <summary>
        /// Finds the documents linked to acKey by searching the linked-key column, then returns a
        /// no-tracking query of those documents that are not deleted.
        /// </summary>
        public IQueryable<TMnDocuments> GetTravelOrderDocuments(string acKey)
        {
            // Runs at once, so the ids are a fixed list turned into an IN clause below.
            var documentQIds = GetDocumentConnections(acKey, true).Select(x => x.DocumentQid).ToList();

            return Context.TMnDocument
                .Where(x => x.AcDeleted == "F" && documentQIds.Contains(x.AnQid))
                .AsNoTracking();
        }

        /// <summary>
        /// Runs an embedded resource script with the from and to keys and returns whatever rows it
        /// maps to GetDocumentQidFromInvoiceModel.
        /// </summary>
        public IEnumerable<GetDocumentQidFromInvoiceModel> GetDocumentQidFromInvoice(string acKeyFrom, string acKeyTo)
        {
            string script = LanreVex.WebApiDomain.Resources.SqlResourceHelper.GetResourceContent("Documentation.GetDocumentQidFromInvoice");

            return SpCall
                .WithContext(Context)
                .WithSql(script)
                .WithParameter("AcKeyFrom", acKeyFrom)
                .WithParameter("AcKeyTo", acKeyTo)
                .ExecuteScript<GetDocumentQidFromInvoiceModel>();
        }

        /// <summary>
        /// The ids of the documents that the full-text search's raw result names.
        /// </summary>
        public IEnumerable<int> MapSearchResultToDocumentIds(string searchResult)
        {
            // The raw result string goes to the script as a single parameter, and each returned
            // row contributes its AnDocumentQid.
            string script = LanreVex.WebApiDomain.Resources.SqlResourceHelper.GetResourceContent(LanreVex.WebApiDomain.Resources.ResourceName.MapSearchResultToDocumentIds);

            return SpCall
                .WithContext(Context)
                .WithSql(script)
                .WithParameter("SearchResult", searchResult)
                .ExecuteScript<DocumentIdResult>()
                .Select(x => x.AnDocumentQid);
        }
    }
}
