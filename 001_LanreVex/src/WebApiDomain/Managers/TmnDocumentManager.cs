/*
 * Manages document records stored in a SQL Server database through an Entity Framework context,
 * mixing LINQ queries with raw stored procedure and function calls on the context's own
 * connection. The list search runs in a fixed order: it creates a session temp table from a named
 * script, fills it with a stored procedure, and then queries it with Entity Framework joined to
 * the document table, so all three steps must share one open connection. Create, Update, Delete,
 * UpdateDocumentMetadata and AddMoveLink only change tracked entities and never save. The raw-SQL
 * methods open the connection if needed and close it when done.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Models.DocumentSystem;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.ChangeTracking;

namespace LanreVex.WebApiDomain.Managers
{
    public class TmnDocumentManager : BaseManager<TMnDocuments>, ITmnDocumentManager
    {
        public TmnDocumentManager(PantheonDbContext context)
          : base(context)
        {
        }

        /// <summary>
        /// Builds one page of documents plus the total count after the stored procedure has chosen
        /// the candidate ids. Local "#" temp tables in SQL Server live only for their session, so
        /// the connection stays open from the create script through the count and page queries. It
        /// is closed only after both have run.
        /// </summary>
        public PagedResult<TMnDocuments> GetDocuments(DocumentsListRequest data)
        {
            string tableName = "lMN_Documents";
            var conn = Context.Database.GetDbConnection();
            {
                // Newlines and tabs are stripped from the fetched create script before it is
                // executed as a single statement.
                string sqlCreateTable = conn.GetScript("ppa_temp_tables_create_text", tableName, 0)
                     .Replace(Environment.NewLine, string.Empty).Replace("\t", string.Empty); ;
                conn.ExecuteSqlQueryScript(sqlCreateTable);

                using (var cmd = conn.CreateCommand())
                {
                    cmd.CommandText = "pMN_GatherDocuments";
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.Add(new SqlParameter("@p_cFormName", "MNDocuments"));
                    cmd.Parameters.Add(new SqlParameter("@p_dDateFrom", data.DateFrom));
                    cmd.Parameters.Add(new SqlParameter("@p_dDateTo", data.DateTo));
                    // Each list filter is sent as one comma-joined string, matching the delimiter
                    // at 48. A null or empty list becomes an empty string, for example DocTypes
                    // ["A","B"] gives "A,B" and an empty list gives "".
                    cmd.Parameters.Add(new SqlParameter("@p_cDocTypes", (data.DocTypes == null || data.DocTypes.Count == 0) ? string.Empty : string.Join(",", data.DocTypes)));
                    cmd.Parameters.Add(new SqlParameter("@p_cSubjects", (string.IsNullOrEmpty(data.SubjectId)) ? string.Empty : data.SubjectId));
                    cmd.Parameters.Add(new SqlParameter("@p_cClassifications", (data.Classifications == null || data.Classifications.Count == 0) ? string.Empty : string.Join(",", data.Classifications)));
                    cmd.Parameters.Add(new SqlParameter("@p_cStatuses", (data.Statuses == null || data.Statuses.Count == 0) ? string.Empty : string.Join(",", data.Statuses)));
                    cmd.Parameters.Add(new SqlParameter("@p_cClerks", (data.Users == null || data.Users.Count == 0) ? string.Empty : string.Join(",", data.Users)));
                    cmd.Parameters.Add(new SqlParameter("@p_cMailBoxes", string.Empty));
                    cmd.Parameters.Add(new SqlParameter("@p_cMetaData", DBNull.Value));
                    cmd.Parameters.Add(new SqlParameter("@p_cDelimiter", ","));
                    if (cmd.Connection.State != ConnectionState.Open) cmd.Connection.Open();
                    cmd.ExecuteNonQuery();
                }

                // The temp table supplies only document ids (anDocumentQId); every returned column
                // comes from the join to tmn_documents, so the mapped entity gets full rows.
                var sql = $"select DC.anQId, DC.acDeleted, DC.acDocType, DC.acGUID, DC.acKey, DC.acNote, DC.acStatus, DC.acSubject, DC.acTitle, DC.adDate, DC.adDateDue, DC.adTimeChg, DC.adTimeIns, DC.anClassificationQid, DC.anClerk, DC.anMailBoxQid, DC.anStorageQid, DC.anUserChg, DC.anUserIns from #{tableName} D join tmn_documents DC on DC.anQId = D.anDocumentQId";
                var searchValue = SearchFilterHelper.GetSearchValue(data.Keywords);

                // Strips dashes and percent signs for the key comparison, for example "21-0042%"
                // becomes "210042".
                string ackey = data.Keywords?.Replace("-", string.Empty).Replace("%", string.Empty);
                string formatedAcKey = AcKeyHelper.Format(data.Keywords);
                // Three filters are combined with AND: the request filter, the column text search
                // using searchValue, and the Where block. The Where block passes every row when
                // Keywords is null or searchValue contains "%". Otherwise a row must match at
                // least one prefix or key test.
                var Documents = Context.Set<TMnDocuments>()
                            .FromSql(sql)
                            .Include(i => i.AnClassification)
                            .Include(i => i.AcSubjectNavigation)
                            .Include(i => i.AnClerkUser)
                            .Include(i => i.AcStatusNavigation)
                                .Filter(data)
                                .Filter(new List<string>()
                                {
                                    nameof(TMnDocuments.AcKey),
                                    nameof(TMnDocuments.AcSubject),
                                    nameof(TMnDocuments.AcDocType),
                                    nameof(TMnDocuments.AnClassification) + "." + nameof(TMnSetClassification.AcTypeDesc),
                                    nameof(TMnDocuments.AnClerkUser) + ".acUserId",
                                    nameof(TMnDocuments.AnClerkUser) + ".acTitle"
                                }, searchValue)
                                .Where(x => (data.Keywords == null || searchValue.Contains("%")) ? true :
                                                                                x.AcKey.StartsWith(data.Keywords)
                                                                                || x.AcKey.StartsWith(ackey)
                                                                                || x.AcKey == formatedAcKey
                                                                                || x.AcSubject.StartsWith(data.Keywords)
                                                                                || x.AcNote.StartsWith(data.Keywords)
                                                                                || (x.AnClassification != null && (x.AnClassification.AcType.StartsWith(data.Keywords) || x.AnClassification.AcTypeDesc.StartsWith(data.Keywords) || x.AnClassification.AcDescription.StartsWith(data.Keywords)))
                                                                                || (x.AnClerkUser != null && x.AnClerkUser.AcTitle.StartsWith(data.Keywords))
                                                                                || x.AcDocType.StartsWith(data.Keywords));

                // Sorting comes before both Count and Paginate, so the total covers the whole
                // filtered set and the page is cut from the sorted order.
                Documents = Documents.Sort(data);
                var result = new PagedResult<TMnDocuments>
                {
                    TotalItems = Documents.Count(),
                    Items = Documents.Paginate(data).ToList()
                };
                conn.Close();
                return result;
            }
        }

        /// <summary>
        /// Loads a document with its workflow links, clerk, classification and move links by key.
        /// SingleOrDefault returns null when the key is not found and throws if more than one row
        /// shares it.
        /// </summary>
        public TMnDocuments GetById(string acKey)
        {
            return DbEntitySet.Include(x => x.LinkDocumentsWF)
                              .Include(x => x.AnClerkUser)
                              .Include(i => i.AnClassification)
                              .Include(i => i.LinkMnemoMove).ThenInclude(th => th.THeMove)
                              .SingleOrDefault(x => x.AcKey == acKey);
        }

        /// <summary>
        /// Looks up by numeric id with workflow links only; returns null when no row matches.
        /// </summary>
        public TMnDocuments GetByQId (int QId)
        {
            return DbEntitySet.Include(i => i.LinkDocumentsWF)
                              .SingleOrDefault(x => x.AnQid == QId);
        }

        /// <summary>
        /// The key is generated from the latest stored key of the same type before the entity is
        /// added. Two creates staged before a save would therefore compute the same key. Insert and
        /// change stamps both use UTC and the given user.
        /// </summary>
        public TMnDocuments Create(TMnDocuments model, int userId)
        {
            model.AcKey = CreateNewAcKey(model.AcDocType);

            model.AdTimeIns = DateTime.UtcNow;
            model.AnUserIns = userId;
            model.AdTimeChg = DateTime.UtcNow;
            model.AnUserChg = userId;

            // Add only starts tracking the entity; the row is written when the caller saves the
            // context.
            return DbEntitySet.Add(model).Entity;
        }

        public void Update(TMnDocuments model, int userId)
        {
            model.AdTimeChg = DateTime.UtcNow;
            model.AnUserChg = userId;

            // Update marks every property modified, then excludes AnQid so the id is never written
            // back.
            DbEntitySet.Update(model).Property(x => x.AnQid).IsModified = false;
        }

        /// <summary>
        /// Stages a removal; nothing is deleted until the context is saved.
        /// </summary>
        public void Delete(TMnDocuments document)
        {
            DbEntitySet.Remove(document);
        }

        public bool UpdateDocumentMetadata(PaDocument document)
        {
            // The query is deferred; each FirstOrDefault below runs its own database query against
            // it.
            var res = Context.TMnDocumentMetaData.Where(x => x.AnDocumentQid == document.Id);

            if (res == null)
            {
                return !document.Metadata.Any();
            }

            foreach (var metadata in document.Metadata)
            {
                // Each MetadataId must belong to a metadata row of this document. If none matches,
                // FirstOrDefault returns null and the assignment throws NullReferenceException. A
                // match changes the tracked entity, to be saved later.
                res.FirstOrDefault(x => x.AnQid == metadata.MetadataId).AcValue = metadata.Value;
            }

            return true;
        }

        /// <summary>
        /// Returns a deferred query over visible metadata only (AcVisible "T"), so callers can
        /// still add filters before it runs.
        /// </summary>
        public IQueryable<VMnDocumentMetaData> GetDocumentMetadataByQId(int QId)
        {
            return Context.VMnDocumentMetaData.Where(m => m.AnDocumentQid == QId && m.AcVisible == "T");
        }

        public void ConfirmDocuments(List<string> ids)
        {
        }

        /// <summary>
        /// Takes the highest-id document of the same type that has a key, reads its last eight
        /// characters as a number and adds one. The result is zero-padded to eight digits and
        /// prefixed with the two-digit current year plus the type with trailing zeros trimmed. For
        /// example, type "3100" and a last key ending "00000041" give YY + "31" + "00000042". The
        /// counter continues across a change of year.
        /// </summary>
        private string CreateNewAcKey(string documentType)
        {
            var last = DbEntitySet.Where(x => !string.IsNullOrEmpty(x.AcKey) && x.AcDocType == documentType).OrderByDescending(o => o.AnQid).FirstOrDefault();
            // The first key of a type counts on from 0.
            var key = last?.AcKey ?? "00000000";
            var newYear = DateTime.Now.ToString("yyyy");

            int newKeyNumberPart = Convert.ToInt32(key.Substring(key.Length - 8));
            var zeroDigits = "00000000";

            // Padding length is 8 minus the digit count of the new number. A counter above
            // 99999999 makes that length negative and Substring throws
            // ArgumentOutOfRangeException.
            string newKey = newYear.Substring(newYear.Length - 2) + documentType.TrimEnd('0') + zeroDigits.Substring(0, zeroDigits.Length - (newKeyNumberPart + 1).ToString().Length) + (newKeyNumberPart + 1).ToString();

            return newKey;
        }

        /// <summary>
        /// Ensures a document has a move link by adding at most one, using local time for its
        /// stamps. The key must match a document, since a null result is dereferenced at once.
        /// </summary>
        public TMnDocuments AddMoveLink(int currentUser, string acKey)
        {
            var document = DbEntitySet
                .Include(i => i.LinkMnemoMove)
                .ThenInclude(th => th.THeMove)
                .SingleOrDefault(x => x.AcKey == acKey);

            // An existing link means the document is returned unchanged, so repeated calls add
            // nothing.
            if (document.LinkMnemoMove != null && document.LinkMnemoMove.Any())
                return document;

            if (document.LinkMnemoMove == null)
                document.LinkMnemoMove = new List<TMnLinkMnemoMove>();

            // The new link is added through the navigation collection, so saving the context
            // inserts it with the document's id.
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
        /// Runs the invoice export procedure for one key and returns the XML text. Any exception is
        /// caught and returned as Success false with the message, so callers must check Success
        /// rather than expect a throw.
        /// </summary>
        public CreateInvoiceXMLResponse CreateInvoiceXML(CreateInvoiceXMLRequest invoice, int userId)
        {
            CreateInvoiceXMLResponse response = new CreateInvoiceXMLResponse();
            try
            {
                var conn = Context.Database.GetDbConnection();
                using (var cmd = conn.CreateCommand())
                {
                    cmd.CommandText = "pHE_moveXMLExportAllInOneProc";
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.Add(new SqlParameter("@cKljuc", invoice.AcKey));
                    cmd.Parameters.Add(new SqlParameter("@cVrstaRacuna", "380"));
                    cmd.Parameters.Add(new SqlParameter("@cFunkcijaRacuna", "9"));
                    cmd.Parameters.Add(new SqlParameter("@nUserId", userId));
                    cmd.Parameters.Add(new SqlParameter("@cStyle", String.Empty));
                    cmd.Parameters.Add(new SqlParameter("@cType", "2.0"));
                    cmd.Parameters.Add(new SqlParameter("@cExchange", "F"));
                    cmd.Parameters.Add(new SqlParameter("@cLnkDoc1", "F"));
                    cmd.Parameters.Add(new SqlParameter("@p_cZOI", String.Empty));
                    cmd.Parameters.Add(new SqlParameter("@p_cIOP", String.Empty));
                    cmd.Parameters.Add(new SqlParameter("@p_cFillData", "F"));
                    // The filter is passed as a SQL fragment with single quotes doubled inside the
                    // quoted key, for example AB'C becomes " AND G.acKey = 'AB''C'".
                    cmd.Parameters.Add(new SqlParameter("@p_acFilter", " AND G.acKey = '" + invoice.AcKey?.Replace("'", "''") + "'"));
                    cmd.Parameters.Add(new SqlParameter("@p_FilterProm", String.Empty));
                    cmd.Parameters.Add(new SqlParameter("@p_FilterNar", String.Empty));
                    cmd.Parameters.Add(new SqlParameter("@p_IRIS4871", String.Empty));
                    cmd.Parameters.Add(new SqlParameter("@p_IRIS4870", String.Empty));
                    cmd.Parameters.Add(new SqlParameter("@p_TipDok", String.Empty));
                    cmd.Parameters.Add(new SqlParameter("@p_VrstaDok", String.Empty));
                    cmd.Parameters.Add(new SqlParameter("@p_acType", String.Empty));
                    cmd.Parameters.Add(new SqlParameter("@p_cDocType", invoice.DocType));
                    cmd.Parameters.Add(new SqlParameter("@p_cEmailType1", "T"));
                    cmd.Parameters.Add(new SqlParameter("@p_cEmailType2", "F"));
                    cmd.Parameters.Add(new SqlParameter("@p_cEmailType3", "F"));
                    cmd.Parameters.Add(new SqlParameter("@p_cEmailType4", "F"));
                    cmd.Parameters.Add(new SqlParameter("@p_cReport", String.Empty));
                    cmd.Parameters.Add(new SqlParameter("@p_cLnkDoc1", "F"));
                    cmd.Parameters.Add(new SqlParameter("@p_cPDFXml", "F"));
                    if (cmd.Connection.State != ConnectionState.Open) cmd.Connection.Open();
                    var reader = cmd.ExecuteReader();
                    if (reader.HasRows)
                    {
                        while (reader.Read())
                        {
                            // The procedure may split the XML across several rows, so each MyXML
                            // value is appended in read order to form the full document.
                            response.XML += reader.GetString(reader.GetOrdinal("MyXML"));
                        }
                    }
                    response.Success = true;
                    conn.Close();
                }
            } catch (Exception ex)
            {
                response.Success = false;
                response.Error = ex.Message;
            }
            
            return response;
        }

        /// <summary>
        /// Same flow as CreateInvoiceXML, using the envelope procedure. Attachment data is built
        /// from the key by EInvoiceXmlHelper, and the MyXML rows are concatenated into one string.
        /// </summary>
        public CreateInvoiceXMLResponse CreateEnvelopeXML(CreateInvoiceXMLRequest invoice, int userId)
        {
            CreateInvoiceXMLResponse response = new CreateInvoiceXMLResponse();
            try
            {
                var conn = Context.Database.GetDbConnection();
                using (var cmd = conn.CreateCommand())
                {
                    cmd.CommandText = "phe_EnvelopeXMLExport";
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.Add(new SqlParameter("@cKey", invoice.AcKey));
                    cmd.Parameters.Add(new SqlParameter("@Attachments", EInvoiceXmlHelper.GetXMLAttachments(invoice.AcKey)));
                    cmd.Parameters.Add(new SqlParameter("@p_nCount", 2));
                    cmd.Parameters.Add(new SqlParameter("@p_cIsExchg", "F"));
                    cmd.Parameters.Add(new SqlParameter("@p_nUserId", userId));
                    if (cmd.Connection.State != ConnectionState.Open) cmd.Connection.Open();
                    var reader = cmd.ExecuteReader();
                    if (reader.HasRows)
                    {
                        while (reader.Read())
                        {
                            response.XML += reader.GetString(reader.GetOrdinal("MyXML"));
                        }
                    }
                    response.Success = true;
                    conn.Close();
                }
            }
            catch (Exception ex)
            {
                response.Success = false;
                response.Error = ex.Message;
            }

            return response;
        }

        /// <summary>
        /// Links a document to another record key through the procedure, passing the form name as
        /// the class name. Exceptions propagate to the caller, unlike the XML methods.
        /// </summary>
        public void AddDocumentConnections(AddDocumentConnection doc)
        {
            var conn = Context.Database.GetDbConnection();
            using (var cmd = conn.CreateCommand())
            {
                cmd.CommandText = "pMN_DocumentLinkKey";
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add(new SqlParameter("@p_nDocumentQId", doc.DocumentQid));
                cmd.Parameters.Add(new SqlParameter("@p_cKey", doc.AcKey));
                cmd.Parameters.Add(new SqlParameter("@p_cClassName", doc.FormName));
                if (cmd.Connection.State != ConnectionState.Open) cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                conn.Close();
            }
        }

        /// <summary>
        /// Removes the link between a document id and a linked key; the connection is closed after
        /// the procedure runs.
        /// </summary>
        public void DeleteDocumentConnections(AddDocumentConnection doc)
        {
            var conn = Context.Database.GetDbConnection();
            using (var cmd = conn.CreateCommand())
            {
                cmd.CommandText = "pMN_DocumentUnLinkKey";
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add(new SqlParameter("@p_nDocumentQId", doc.DocumentQid));
                cmd.Parameters.Add(new SqlParameter("@p_cLnkKey", doc.AcKey));
                if (cmd.Connection.State != ConnectionState.Open) cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                conn.Close();
            }
        }

        /// <summary>
        /// Lists linked documents, matching on acLnkKey when searchByLnkKey is true and on acKey
        /// otherwise. Only the column name is chosen by the flag; the value stays a parameter.
        /// </summary>
        public List<DocumentConnection> GetDocumentConnections(string acKey, bool searchByLnkKey)
        {
            var conn = Context.Database.GetDbConnection();
            using (var cmd = conn.CreateCommand())
            {
                cmd.CommandText = "select * from fMN_LinkedDocuments() WHERE " + (searchByLnkKey ? "acLnkKey" : "acKey") + " like @acKey";
                // The value is used with LIKE and no wildcards are added, so callers must include
                // "%" themselves for pattern matching; null becomes an empty string.
                cmd.Parameters.Add(new SqlParameter("@acKey", acKey ?? string.Empty));
                if (cmd.Connection.State != ConnectionState.Open) cmd.Connection.Open();
                List<DocumentConnection> docList = new List<DocumentConnection>();
                using (var reader = cmd.ExecuteReader())
                {
                    if (reader.HasRows)
                    {
                        while (reader.Read())
                        {
                                // A NULL column becomes 0 for the id and an empty string for text
                                // fields, so the returned objects never hold nulls.
                                docList.Add(new DocumentConnection
                                {
                                    DocumentQid = !reader.IsDBNull(reader.GetOrdinal("anDocumentQId")) ? reader.GetInt32(reader.GetOrdinal("anDocumentQId")) : 0,
                                    AcKey = !reader.IsDBNull(reader.GetOrdinal("acKey")) ? reader.GetString(reader.GetOrdinal("acKey")) : string.Empty,
                                    AcKeyView = !reader.IsDBNull(reader.GetOrdinal("acKeyView")) ? reader.GetString(reader.GetOrdinal("acKeyView")) : string.Empty,
                                    LnkKey = !reader.IsDBNull(reader.GetOrdinal("acLnkKey")) ? reader.GetString(reader.GetOrdinal("acLnkKey")) : string.Empty,
                                    LnkKeyView = !reader.IsDBNull(reader.GetOrdinal("acLnkKeyView")) ? reader.GetString(reader.GetOrdinal("acLnkKeyView")) : string.Empty,
                                    Subject = !reader.IsDBNull(reader.GetOrdinal("acSubject")) ? reader.GetString(reader.GetOrdinal("acSubject")) : string.Empty,
                                    Name = !reader.IsDBNull(reader.GetOrdinal("acName2")) ? reader.GetString(reader.GetOrdinal("acName2")) : string.Empty,
                                    DocType = !reader.IsDBNull(reader.GetOrdinal("acDocType")) ? reader.GetString(reader.GetOrdinal("acDocType")) : string.Empty
                                });
                        }
                    }
                }
                return docList;
            }
        }
        
        /// <summary>
        /// Returns link candidates whose key or display key starts with the filter, ordered by
        /// table name and then by key. DISTINCT removes duplicate rows coming from the function.
        /// </summary>
        public List<DocumentToLink> GetAvailableConnections(string filter)
        {
            var conn = Context.Database.GetDbConnection();
            using (var cmd = conn.CreateCommand())
            {
                cmd.CommandText = $@"select distinct acKey, acKeyView, acSubject, acSubjectName2, acTableName from [fMN_DocumentsToLink]() 
                                        WHERE acKey like @filter + '%' or acKeyView like @filter + '%' order by acTableName, acKey, acKeyView";
                cmd.Parameters.Add(new SqlParameter("@filter", filter ?? string.Empty));
                if (cmd.Connection.State != ConnectionState.Open) cmd.Connection.Open();
                List<DocumentToLink> docList = new List<DocumentToLink>();
                using (var reader = cmd.ExecuteReader())
                {
                    if (reader.HasRows)
                    {
                        while (reader.Read())
                        {
                            // Rows are added while the list holds at most MaxFilterTake items, so
                            // the result tops out at MaxFilterTake + 1 entries. The remaining rows
                            // are still read and then dropped.
                            if(docList.Count() <= TypeaheadHelper.MaxFilterTake)
                            {
                                docList.Add(new DocumentToLink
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
                }
                return docList;
            }
        }

        /// <summary>
        /// Finds the key of the adjacent document of the same type before or after acKey, depending
        /// on isPrevious. The lookup is delegated to the DocumentKeySelect extension with the table
        /// and column names.
        /// </summary>
        public string GetNeighbour(string acKey, string docType, bool isPrevious)
        {
            var conn = Context.Database.GetDbConnection();
            {
                return conn.DocumentKeySelect("TMn_Documents", "acKey", acKey, "acDocType", docType, isPrevious, null);
            }
        }
    }
}
