/*
 * Searches and deletes inventory link records stored in the database. Searching builds one Entity
 * Framework predicate from the request keywords, loads matching rows with their key, document type
 * and verify status navigations, then narrows, sorts and pages them through request-driven
 * extensions. Deletion runs two stored procedures in order on the context's own connection: the
 * first removes move items and yields a status text, the second refreshes warehouse inventory
 * dates for the same key.
 */
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System;
using System.Linq;
using System.Linq.Expressions;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiLibs.Extensions;
using LanreVex.WebApiDomain.Extensions;
using System.Data;
using System.Data.SqlClient;

namespace LanreVex.WebApiDomain.Managers
{
    public class VRwInventoryLinkManager : BaseManager<VRwInventoryLink>, IVRwInventoryLinkManager
    {
        private readonly IDocumentTypeManager _documentTypeManager;
        public VRwInventoryLinkManager(PantheonDbContext context, IDocumentTypeManager documentTypeManager) : base(context)
        {
            this._documentTypeManager = documentTypeManager;
        }

        PagedResult<VRwInventoryLink> IVRwInventoryLinkManager.Get(PaMoveListRequest data)
        {
            // Computed before '%' is stripped from the keywords, so a '%' the user typed still
            // shows up here and switches the keyword branch off.
            var searchValue = SearchFilterHelper.GetSearchValue(data.Keywords);
            data.Keywords = data.Keywords?.Replace("%", string.Empty);
            // Hyphens are removed for partial key matches, while the formatted key serves exact
            // matches; for example "12-34" is searched as "1234".
            var ackey = data.Keywords?.Replace("-", "");
            var formatedAcKey = AcKeyHelper.Format(data.Keywords);

            // Numbers found in the keywords are matched exactly against a document's total
            // inventory value.
            var keywordsNumber = data.Keywords.ExtractAmounts().Select(a => Convert.ToDouble(a));
            var docTypes = _documentTypeManager.GetInventoryDocumentTypes();
            // A row matches when any keyword test passes (receiver or any key column, total value,
            // or a status name prefix). It must also have the requested document type, if one is
            // given, and a type from the inventory list. With empty keywords, or a '%' search, the
            // first test is simply true.
            Expression<Func<VRwInventoryLink, bool>> predicativolQuery = x =>
                ((!string.IsNullOrEmpty(data.Keywords) && !searchValue.Contains("%")
                ? x.AcReceiver.Contains(data.Keywords) ||
                x.AcKey.Contains(ackey) || x.AcKey == formatedAcKey || x.AcKeyM.Contains(ackey) ||
                x.AcKeyM== formatedAcKey ||
                x.AcKeyV.Contains(ackey) || x.AcKeyV == formatedAcKey
                : true) ||
                (x.AcKeyNavigation != null &&
                x.AcKeyNavigation.AnTotalInventoryValue != null &&
                keywordsNumber.Any(k => k == x.AcKeyNavigation.AnTotalInventoryValue.Value)) ||
                (x.AcVerifyStatusNavigation != null &&
                !string.IsNullOrEmpty(x.AcVerifyStatusNavigation.AcName) &&
                x.AcVerifyStatusNavigation.AcName.StartsWith(data.Keywords)))
                && (data.DocType != null ? x.AcDocType == data.DocType : true) &&
                docTypes.Any(t => t.AcDocType == x.AcDocType);
            
            int totalItems, filteredItems;
            // No ordering or paging is passed here, so counting and paging happen only after the
            // extension filters below.
            var result = Get(
                out totalItems,
                out filteredItems,
                predicativolQuery,
                null,
                null,
                new Expression<Func<VRwInventoryLink, object>>[]
                {
                    s => s.AcKeyNavigation,
                    s => s.AcDocTypeNavigation,
                    s => s.AcVerifyStatusNavigation
                },
                default(int?),
                default(int?)
                ) ;

            result = result
                .Filter(data)
                .Filter(new System.Collections.Generic.List<string> { "AcKey", "AcReceiver", "AcDocType", "AcKeyV", "AcKeyM", "AcKeyNavigation.AnTotalInventoryValue" }, searchValue);

            result = result.DateFilter(data).Sort(data);
            // The total is counted after all filters but before paging.
            return new PagedResult<VRwInventoryLink>
            {
                TotalItems = result.Count(),
                Items = result.Paginate(data),
            };
        }


        VRwInventoryLink IVRwInventoryLinkManager.GetById(string id)
        {
            // Returns null when no row has this key and throws if several do.
            return DbEntitySet.Include(i => i.AcVerifyStatusNavigation).SingleOrDefault(x => x.AcKey == id);
        }
     
        public string InventoryDelete(InventoryDeleteRequest data, int userId)
        {
            string result = string.Empty;
            using (var command = Context.Database.GetDbConnection().CreateCommand())
            {
                command.CommandText = "pHE_StockUpdDelMoveItems";
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.Add(new SqlParameter("@cKljuc", data.AcKey));
                command.Parameters.Add(new SqlParameter("@nPoz", data.AnNo));
                // A positive position number deletes that single position ("T"); zero or less
                // sends "F".
                command.Parameters.Add(new SqlParameter("@cDelOnePoz", (data.AnNo)>0?"T":"F"));
                command.Parameters.Add(new SqlParameter("@cSkladSestBlago", data.StockForMadeItems));
                command.Parameters.Add(new SqlParameter("@cSNPoMS", "T"));
                command.Parameters.Add(new SqlParameter("@cOdpremnaLista", "T"));
                command.Parameters.Add(new SqlParameter("@p_nUserId", userId));
                command.Parameters.Add(new SqlParameter("@p_cIsVet", "F"));
                command.Parameters.Add(new SqlParameter("@p_cDeleteMainTable", "T"));
                command.Parameters.Add(new SqlParameter("@p_cStartInTransaction", DBNull.Value));
                command.Parameters.Add(new SqlParameter("@p_DelLinkDoc", "T"));

                // Receives the procedure's status text, up to 102 characters.
                command.Parameters.Add(ProcedureHelper.CreateParameter("@cStatus", SqlDbType.NVarChar, 102, null, ParameterDirection.Output));

                // The context may already hold an open connection, so it is opened only when
                // needed and left open afterwards.
                if (command.Connection.State != ConnectionState.Open)
                {
                    command.Connection.Open();
                }

                command.ExecuteNonQuery();
                // A null output converts to an empty string.
                result = command.Parameters["@cStatus"].Value.ToString();
            }

            // Runs after the delete whatever status came back, for the same document key.
            using (var command = Context.Database.GetDbConnection().CreateCommand())
            {
                command.CommandText = "pHE_UpdateWhDateInvent";
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.Add(new SqlParameter("@p_cKey", data.AcKey));

                if (command.Connection.State != ConnectionState.Open)
                {
                    command.Connection.Open();
                }

                command.ExecuteNonQuery();
            }

            // Only the first procedure's status is reported to the caller.
            return result;
        }

    }
}
