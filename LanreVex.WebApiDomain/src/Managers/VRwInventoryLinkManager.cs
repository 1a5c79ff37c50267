/*
 * Reads inventory link rows for listing and detail, and deletes inventory documents through stored
 * procedures. Get combines keyword, document-type, status and allowed-type filters in one
 * predicate, then layers paging, column search, date and sort helpers on top. InventoryDelete runs
 * a script and then two procedures, in that order, on the context's own connection. It returns the
 * status that the first procedure reports.
 */
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiLibs.Extensions;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Linq.Expressions;

namespace LanreVex.WebApiDomain.Managers
{
    public class VRwInventoryLinkManager : BaseManager<VRwInventoryLink>, IVRwInventoryLinkManager
    {
        /// <summary>
        /// Supplies the document types that Get restricts results to.
        /// </summary>
        private readonly IDocumentTypeManager _documentTypeManager;

        public VRwInventoryLinkManager(PantheonDbContext context, IDocumentTypeManager documentTypeManager) : base(context)
        {
            this._documentTypeManager = documentTypeManager;
        }

        IQueryable<VRwInventoryLink> IVRwInventoryLinkManager.Get(PaMoveListRequest data)
        {
            // searchValue is taken before the % signs are stripped, so it still shows whether the
            // user typed a wildcard. The column filter below uses it.
            string searchValue = SearchFilterHelper.GetSearchValue(data.Keywords);
            data.Keywords = data.Keywords?.Replace("%", string.Empty);
            // The dash-free and formatted variants let a key match whether or not it was typed
            // with separators.
            string ackey = data.Keywords?.Replace("-", "");            
            string formatedAcKey = AcKeyHelper.Format(data.Keywords);
            // Numbers found in the keywords are compared with each row's total inventory value.
            List<decimal> keywordsNumber = data.Keywords.ExtractAmounts().Select(a => Convert.ToDecimal(a)).ToList();
            List<string> docTypes = _documentTypeManager.GetInventoryDocumentTypes("").Select(s => s.AcDocType).ToList();
            // The outer parentheses group three alternatives (text match, value match, status-name
            // prefix) before the AND conditions. With empty keywords or a wildcard, the text
            // branch is true, so only the type and status filters restrict rows. The allowed
            // document types always apply.
            var filterAfterDateBase = Get(out _, out _, x =>
               ((!string.IsNullOrEmpty(data.Keywords) && !searchValue.Contains("%") ? x.AcReceiver.Contains(data.Keywords) || x.AcKey.Contains(ackey) || x.AcKey == formatedAcKey || x.AcKeyM.Contains(ackey) || x.AcKeyM == formatedAcKey || x.AcKeyV.Contains(ackey) || x.AcKeyV == formatedAcKey : true)
               || x.AcKeyNavigation != null && x.AcKeyNavigation.AnTotalInventoryValue != null
               && keywordsNumber.Any(k => k == x.AcKeyNavigation.AnTotalInventoryValue.Value)
               || x.AcVerifyStatusNavigation != null && !string.IsNullOrEmpty(x.AcVerifyStatusNavigation.AcName) && x.AcVerifyStatusNavigation.AcName.StartsWith(data.Keywords))
               && (data.DocType != null ? x.AcDocType == data.DocType : true)
               && (string.IsNullOrEmpty(data.Status) || x.AcVerifyStatus == data.Status)
               && docTypes.Contains(x.AcDocType),
               null,
               null,
               new Expression<Func<VRwInventoryLink, object>>[]
               {
                   i => i.AcKeyNavigation,
                   i => i.AcDocTypeNavigation,
                   i => i.AcVerifyStatusNavigation
               },
               null,
               null);

             // Paging, a search across the listed columns, the date range and then sorting are
             // applied to the already filtered query.
             var filtered = InventoryFilterHelper.DateFilter(filterAfterDateBase
                .Filter((PagedRequest)data)
                .Filter(new List<string> { "AcKey", "AcReceiver", "AcDocType", "AcKeyV", "AcKeyM", "AcKeyNavigation.AnTotalInventoryValue" }, searchValue), data)
                .Sort(data);

            return filtered;
        }

        VRwInventoryLink IVRwInventoryLinkManager.GetById(string id)
        {
            // SingleOrDefault throws if more than one row shares the key and returns null when no
            // row does.
            return DbEntitySet.Include(i => i.AcVerifyStatusNavigation).SingleOrDefault(x => x.AcKey == id);
        }

        public string InventoryDelete(InventoryDeleteRequest data, int userId)
        {
            // All commands below use the context's connection, so they share one session.
            var connection = Context.Database.GetDbConnection();

            //temp
            var script = StockProceduresHelper.GetScript(connection, "ppa_temp_tables_create_text", "lHE_MovePrepayments").Replace(System.Environment.NewLine, string.Empty).Replace("\t", string.Empty);
            // The script text has line breaks and tabs removed. It then runs on the same
            // connection before the procedures, so anything it sets up in that session is visible
            // to them.
            StockProceduresHelper.ExecuteSqlQueryScript(connection, script);

            var result = string.Empty;
            using (var cmd = connection.CreateCommand())
            {
                cmd.CommandText = "pHE_StockUpdDelMoveItems";
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@cKljuc", data.AcKey));
                cmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@nPoz", data.AnNo));
                // A single position is deleted only when AnNo is positive: AnNo 3 sends "T", and
                // AnNo 0 sends "F".
                cmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@cDelOnePoz", data.AnNo > 0 ? "T" : "F"));
                cmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@cSkladSestBlago", data.StockForMadeItems));
                cmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@cSNPoMS", "T"));
                cmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@cOdpremnaLista", "T"));
                cmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@p_nUserId", userId));
                cmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@p_cIsVet", "F"));
                cmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@p_cDeleteMainTable", "T"));
                cmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@p_cStartInTransaction", System.DBNull.Value));
                cmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@p_DelLinkDoc", "T"));
                // This output parameter carries up to 102 characters of status text back from the
                // procedure.
                cmd.Parameters.Add(ProcedureHelper.CreateParameter("@cStatus", SqlDbType.NVarChar, 102, null, ParameterDirection.Output));

                // The connection is opened only if needed and is not closed here.
                if (cmd.Connection.State != ConnectionState.Open)
                {
                    cmd.Connection.Open();
                }
                cmd.ExecuteNonQuery();
                // The status is read after execution; a database NULL becomes an empty string
                // through DBNull.ToString.
                result = cmd.Parameters["@cStatus"].Value.ToString();
            }

            //Update
            using (var cmd = connection.CreateCommand())
            {
                // Runs after the delete for the same key, whatever status came back.
                cmd.CommandText = "pHE_UpdateWhDateInvent";
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@p_cKey", data.AcKey));

                if (cmd.Connection.State != ConnectionState.Open)
                {
                    cmd.Connection.Open();
                }
                cmd.ExecuteNonQuery();
            }
            return result;
        }
    }
}
