/*
 * Reads an item's free serial numbers, either through LINQ over the view's entity set or by
 * calling stored procedures on the DbContext's own database connection. Both callers of
 * pHE_StockSerialNoOnDay first fetch a script through StockProceduresHelper.GetScript, strip
 * newlines and tabs from it, and execute it on that same connection before the procedure runs.
 * Each procedure method opens the connection only when it is not already open, calls
 * ExecuteNonQuery, reads any output parameters and then closes the connection.
 */
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Resources;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers
{
    public class VHeSerialNoFreeManager : BaseManager<VHeSerialNoFree>, IVHeSerialNoFreeManager
    {
        public VHeSerialNoFreeManager(PantheonDbContext context) : base(context) { }

        /// <summary>
        /// Returns every row for the ident regardless of the free flag or warehouse, ordered by
        /// warehouse, then due date, then serial number, as a deferred query.
        /// </summary>
        public IQueryable<VHeSerialNoFree> GetSerialNoFree(string ident)
        {
            return DbEntitySet
                .Where(q => q.AcIdent == ident)
                .OrderBy(q => q.AcWarehouse)
                .ThenBy(q => q.AdDateDue)
                .ThenBy(q => q.AcSerialNo);

        }

        public IQueryable<VHeSerialNoFree> GetFreeSerialNumbers(string ident, string warehouse, string search, bool? searchSerialNoDueDate)
        {
            // Taken once as today's local midnight, so a serial that is due today still passes the
            // due-date test below whatever the current time is.
            var dateNow = DateTime.Now.Date;
            // Keeps only rows flagged "Y" for the ident; an empty warehouse or search places no
            // restriction. The due-date test applies only when searchSerialNoDueDate is true: rows
            // then need a due date of today or later, and rows with no due date are dropped. A
            // false or null flag skips the due-date test.
            return DbEntitySet
                .Where(q => q.AcIdent == ident
                && q.AcFree == "Y"
                && (string.IsNullOrEmpty(warehouse) || q.AcWarehouse == warehouse)
                && (string.IsNullOrEmpty(search) || q.AcSerialNo.StartsWith(search))
                && ((searchSerialNoDueDate.HasValue && searchSerialNoDueDate.Value == true) ? q.AdDateDue.HasValue ? q.AdDateDue.Value >= dateNow : false : true))
                .OrderBy(q => q.AcWarehouse)
                .ThenBy(q => q.AdDateDue)
                .ThenBy(q => q.AcSerialNo);
        }

        /// <summary>
        /// Rebuilds the on-day serial stock for the ident and warehouse as of now. It then reads
        /// serials from an embedded SQL resource and keeps those whose serial number starts with
        /// search; a null or empty search keeps them all.
        /// </summary>
        public IEnumerable<VHeSerialNoFree> StockSerialNoOnDay(string warehouse, string ident, string search)
        {
            var conn = Context.Database.GetDbConnection();
            var lookup = StockProceduresHelper.GetScript(conn, "ppa_temp_tables_create_text", "lHE_StockSerialnoOnDay");
            // Only the platform's Environment.NewLine sequence and tab characters are removed, so
            // a script that uses a different line ending keeps those characters.
            lookup = lookup.Replace(Environment.NewLine, string.Empty).Replace("\t", string.Empty);
            StockProceduresHelper.ExecuteSqlQueryScript(conn, lookup);

            using (var command = Context.Database.GetDbConnection().CreateCommand())
            {
                command.CommandText = "pHE_StockSerialNoOnDay"; // name of your stored procedure
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.Add(new SqlParameter("@p_cIdent", ident));
                command.Parameters.Add(new SqlParameter("@p_cWareHouse", warehouse));
                // Passes the current date and time, not midnight, unlike
                // RefreshStockSerialNoOnDay, which takes its date from the caller.
                command.Parameters.Add(new SqlParameter("@p_dDate", DateTime.Now));
                command.Parameters.Add(new SqlParameter("@p_cKey", String.Empty));
                command.Parameters.Add(new SqlParameter("@p_nNo", SqlDbType.BigInt));
                command.Parameters.Add(new SqlParameter("@p_cKeyRes", String.Empty));
                command.Parameters.Add(new SqlParameter("@p_nNoRes", String.Empty));
                command.Parameters.Add(new SqlParameter("@p_cTypeRes", String.Empty));

                // Opening only a closed connection avoids the exception that DbConnection.Open
                // raises on a connection that is already open.
                if (command.Connection.State != ConnectionState.Open)
                {
                    command.Connection.Open();
                }
                command.ExecuteNonQuery();

                var resource = SqlResourceHelper.GetResourceContent("SerialNumbers.FreeSerialNumbersIssue");

                // The resource SQL runs through SpCall with Warehouse and Ident as named
                // parameters, and its rows are mapped to VHeSerialNoFree.
                var returnValue = SpCall.WithContext(Context).WithSql(resource)
                    .WithParameter("Warehouse", warehouse)
                    .WithParameter("Ident", ident)
                    .Execute<VHeSerialNoFree>().Where(x =>
                      String.IsNullOrEmpty(search) || x.AcSerialNo.StartsWith(search));

                command.Connection.Close();
                return returnValue;
            }
        }

        public MoveTestStockResult MoveTestStock(string warehouse, string ident, string acKey, decimal qty)
        {
            var result = new MoveTestStockResult();
            using (var command = Context.Database.GetDbConnection().CreateCommand())
            {
                command.CommandText = "pHE_MoveTestStock"; // name of your stored procedure
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.Add(new SqlParameter("@cIdent", ident));
                command.Parameters.Add(new SqlParameter("@cSkladisce", warehouse));
                command.Parameters.Add(new SqlParameter("@nKol", qty));
                command.Parameters.Add(new SqlParameter("@cKljucRez", String.Empty));
                command.Parameters.Add(new SqlParameter("@nPozRez", System.Data.SqlDbType.BigInt));
                command.Parameters.Add(new SqlParameter("@cTipRez", "NK"));
                command.Parameters.Add(new SqlParameter("@cKljuc", acKey));
                // Output parameters are filled by the procedure and can be read only after
                // ExecuteNonQuery returns.
                command.Parameters.Add(ProcedureHelper.CreateParameter("@nZaloga", SqlDbType.Decimal, null, null, ParameterDirection.Output));
                command.Parameters.Add(ProcedureHelper.CreateParameter("@cStatus", SqlDbType.VarChar, 1, String.Empty, ParameterDirection.Output));

                if (command.Connection.State != ConnectionState.Open)
                {
                    command.Connection.Open();
                }
                command.ExecuteNonQuery();

                result.Stock = ProcedureHelper.GetParameterData<decimal>(command, "@nZaloga");
                result.Status = ProcedureHelper.GetParameterData<string>(command, "@cStatus").ToString();

                command.Connection.Close();
                return result;
            }
        }

        public SerialNoAutoResponse SerialNoAutoEdition(MoveUpdateSerialNo data, int userId)
        {
            var response = new SerialNoAutoResponse();
            using (var command = Context.Database.GetDbConnection().CreateCommand())
            {
                command.CommandText = "pHE_SerialNoAutoEdition"; // name of your stored procedure
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.Add(new SqlParameter("@cPrejemnik", String.Empty));
                command.Parameters.Add(new SqlParameter("@cIzdajatelj", data.Issuer));
                command.Parameters.Add(new SqlParameter("@cPoslDog", data.DocType));
                command.Parameters.Add(new SqlParameter("@cKljuc", data.AcKey));
                command.Parameters.Add(new SqlParameter("@nPoz", data.AnNo));
                command.Parameters.Add(new SqlParameter("@cTip", "K"));
                command.Parameters.Add(new SqlParameter("@cIdent", data.Ident));
                command.Parameters.Add(new SqlParameter("@nUserId", userId));
                command.Parameters.Add(new SqlParameter("@cSNPoMS", "T"));
                command.Parameters.Add(new SqlParameter("@nKolicOld", data.QuantityOld));
                command.Parameters.Add(new SqlParameter("@nKolicNew", data.QuantityNew));
                command.Parameters.Add(new SqlParameter("@cTipDN", String.Empty));
                command.Parameters.Add(new SqlParameter("@p_cItemEANSerial", String.Empty));
                command.Parameters.Add(new SqlParameter("@p_cSerialAuto", String.Empty));
                command.Parameters.Add(new SqlParameter("@p_cIssueOnlyValid", "F"));
                command.Parameters.Add(new SqlParameter("@p_cSourceKey", String.Empty));
                command.Parameters.Add(ProcedureHelper.CreateParameter("@nKolicSN", SqlDbType.Decimal, null, null, ParameterDirection.Output));
                command.Parameters.Add(ProcedureHelper.CreateParameter("@nStatus", SqlDbType.Int, 1, null, ParameterDirection.Output));
                command.Parameters.Add(ProcedureHelper.CreateParameter("@p_cSerial", SqlDbType.VarChar, 4000, null, ParameterDirection.Output));

                if (command.Connection.State != ConnectionState.Open)
                {
                    command.Connection.Open();
                }
                command.ExecuteNonQuery();

                // Each output is read with the type it was declared with: int for @nStatus and
                // decimal for @nKolicSN.
                response.Status = ProcedureHelper.GetParameterData<int>(command, "@nStatus");
                response.KolicSN = ProcedureHelper.GetParameterData<decimal>(command, "@nKolicSN");

                command.Connection.Close();
                return response;
            }
        }

        /// <summary>
        /// Recomputes on-day serial stock for a date chosen by the caller and returns nothing. It
        /// repeats StockSerialNoOnDay's script step but passes only ident, warehouse and date to
        /// the procedure.
        /// </summary>
        public void RefreshStockSerialNoOnDay(string ident, string warehouse, DateTime date)
        {
            var conn = Context.Database.GetDbConnection();
            var lookup = StockProceduresHelper.GetScript(conn, "ppa_temp_tables_create_text", "lHE_StockSerialnoOnDay");
            lookup = lookup.Replace(Environment.NewLine, string.Empty).Replace("\t", string.Empty);
            StockProceduresHelper.ExecuteSqlQueryScript(conn, lookup);

            using (var command = Context.Database.GetDbConnection().CreateCommand())
            {
                command.CommandText = "pHE_StockSerialNoOnDay"; // name of your stored procedure
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.Add(new SqlParameter("@p_cIdent", ident));
                command.Parameters.Add(new SqlParameter("@p_cWareHouse", warehouse));
                command.Parameters.Add(new SqlParameter("@p_dDate", date));

                if (command.Connection.State != ConnectionState.Open)
                {
                    command.Connection.Open();
                }
                command.ExecuteNonQuery();
                command.Connection.Close();
            }
        }
    }
}
