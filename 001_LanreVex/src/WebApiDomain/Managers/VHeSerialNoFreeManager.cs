/*
 * Reads serial-number rows for an item from the VHeSerialNoFree set and runs stock stored
 * procedures on the context's database connection. The two query methods return ordered IQueryable
 * results that still have to be enumerated, while the other four methods build ADO.NET commands on
 * the DbConnection that EF Core exposes. StockSerialNoOnDay and RefreshStockSerialNoOnDay share
 * one sequence: fetch a script through StockProceduresHelper, strip its line breaks and tabs, run
 * it, then call pHE_StockSerialNoOnDay. StockSerialNoOnDay then also reads rows through a resource
 * SQL query. Each command opens the connection only when it is not already open, and closes it
 * after executing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Extensions;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Resources;
using LanreVex.WebApiDomain.Managers.Interfaces;

namespace LanreVex.WebApiDomain.Managers
{
    public class VHeSerialNoFreeManager : BaseManager<VHeSerialNoFree>, IVHeSerialNoFreeManager
    {
        public VHeSerialNoFreeManager(PantheonDbContext context) : base(context)
        {
        }

        /// <summary>
        /// Returns every row for the item, free or not, sorted by warehouse, then due date, then
        /// serial number.
        /// </summary>
        public IQueryable<VHeSerialNoFree> GetSerialNoFree(string ident)
        {
            var result = DbEntitySet
                                        .Where(q => q.AcIdent == ident)
                                        .OrderBy(q => q.AcWarehouse)
                                        .ThenBy(q => q.AdDateDue)
                                        .ThenBy(q => q.AcSerialNo);
            return result;
        }

        /// <summary>
        /// Lists the free serial numbers of an item, with optional warehouse, serial-prefix and
        /// due-date filters, in the same order as GetSerialNoFree.
        /// </summary>
        public IQueryable<VHeSerialNoFree> GetFreeSerialNumbers(string ident, string warehouse, string search, bool? searchSerialNoDueDate)
        {
            // This is today's date at local midnight, captured once. Because of that, a row due at
            // any time today still passes the on-or-after test.
            var dateNow = DateTime.Now.Date;

            // Only free rows (AcFree "Y") of the item are kept, and an empty warehouse or search
            // skips that condition. A search matches by prefix, so "AB" keeps "AB12" but not
            // "XAB". When searchSerialNoDueDate is true, a row needs a due date on or after
            // dateNow, so rows without a due date drop out. When it is null or false, there is no
            // date test.
            var result = DbEntitySet
                .Where(q => q.AcIdent == ident && 
                            q.AcFree == "Y" && 
                            (string.IsNullOrEmpty(warehouse) || q.AcWarehouse == warehouse) && 
                            (string.IsNullOrEmpty(search) || q.AcSerialNo.StartsWith(search)) && 
                            (searchSerialNoDueDate.HasValue && searchSerialNoDueDate.Value == true ? (q.AdDateDue.HasValue ? q.AdDateDue.Value >= dateNow : false) : true))
                .OrderBy(q => q.AcWarehouse)
                .ThenBy(q => q.AdDateDue)
                .ThenBy(q => q.AcSerialNo);
                                        
            return result;
        }

        /// <summary>
        /// Recalculates the serial numbers on stock for the item and warehouse as of the current
        /// time, then reads them with the resource query. It keeps only rows whose serial number
        /// starts with search, or all rows when search is null or empty.
        /// </summary>
        public IEnumerable<VHeSerialNoFree> StockSerialNoOnDay(string warehouse, string ident, string search)
        {
            #region Calculate serial numbers on stock
            DbConnection connection = Context.Database.GetDbConnection();
            // The script text comes from StockProceduresHelper for the named objects. Line breaks
            // and tabs are removed before it is executed on the same connection object that the
            // procedure command below gets from the context.
            var script = StockProceduresHelper.GetScript(connection, "ppa_temp_tables_create_text", "lHE_StockSerialnoOnDay", 0);
            script = script.Replace(Environment.NewLine, string.Empty).Replace("\t", string.Empty);

            // The script has to run before pHE_StockSerialNoOnDay is called.
            StockProceduresHelper.ExecuteSqlQueryScript(connection, script);
        
            using (DbCommand command = Context.Database.GetDbConnection().CreateCommand())
            {
                command.CommandText = "pHE_StockSerialNoOnDay";
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.Add(new SqlParameter("@p_cIdent", ident));
                command.Parameters.Add(new SqlParameter("@p_cWareHouse", warehouse));
                // DateTime.Now passes the current date and time, whereas RefreshStockSerialNoOnDay
                // takes its date from the caller.
                command.Parameters.Add(new SqlParameter("@p_dDate", DateTime.Now));
                command.Parameters.Add(new SqlParameter("@p_cKey", string.Empty));
                // This parameter is given a type but no value, while the key and reservation
                // parameters around it are sent as empty strings.
                command.Parameters.Add(new SqlParameter("@p_nNo", SqlDbType.BigInt));
                command.Parameters.Add(new SqlParameter("@p_cKeyRes", string.Empty));
                command.Parameters.Add(new SqlParameter("@p_nNoRes", string.Empty));
                command.Parameters.Add(new SqlParameter("@p_cTypeRes", string.Empty));

                // The connection is opened only when it is not already open, so an open connection
                // is reused.
                if (command.Connection.State != ConnectionState.Open)
                {
                    command.Connection.Open();
                }

                command.ExecuteNonQuery();
                #endregion


                #region Get serial numbers on stock
                // The query is loaded by resource name and bound to Warehouse and Ident, and the
                // prefix filter on search is applied to the rows it returns.
                var sql = SqlResourceHelper.GetResourceContent("SerialNumbers.FreeSerialNumbersIssue");

                var result = SpCall.WithContext(Context)
                                   .WithSql(sql)
                                   .WithParameter("Warehouse", warehouse)
                                   .WithParameter("Ident", ident)
                                   .Execute<VHeSerialNoFree>()
                                   .Where(x => string.IsNullOrEmpty(search) || x.AcSerialNo.StartsWith(search))
                                   ;

                // The connection is closed before the filtered rows are handed back to the caller.
                command.Connection.Close();

                return result;
                #endregion
            }
        }

        /// <summary>
        /// Calls pHE_MoveTestStock for a quantity of the item in a warehouse under key acKey, with
        /// reservation type "NK". It returns the stock and the one-character status outputs.
        /// </summary>
        public MoveTestStockResult MoveTestStock(string warehouse, string ident, string acKey, decimal qty)
        {
            var result = new MoveTestStockResult();

            using (DbCommand command = Context.Database.GetDbConnection().CreateCommand())
            {
                command.CommandText = "pHE_MoveTestStock";
                command.CommandType = CommandType.StoredProcedure;

                // @cIdent
                command.Parameters.Add(new SqlParameter("@cIdent", ident));

                // @cSkladisce
                command.Parameters.Add(new SqlParameter("@cSkladisce", warehouse));

                // @nKol
                command.Parameters.Add(new SqlParameter("@nKol", qty));

                // @cKljucRez
                command.Parameters.Add(new SqlParameter("@cKljucRez", string.Empty));

                // @nPozRez
                command.Parameters.Add(new SqlParameter("@nPozRez", SqlDbType.BigInt));

                // @cTipRez
                command.Parameters.Add(new SqlParameter("@cTipRez", "NK"));

                // @cKljuc
                command.Parameters.Add(new SqlParameter("@cKljuc", acKey));

                // @nZaloga
                command.Parameters.Add(ProcedureHelper.CreateParameter("@nZaloga", SqlDbType.Decimal, null, null, ParameterDirection.Output));

                // @cStatus
                command.Parameters.Add(ProcedureHelper.CreateParameter("@cStatus", SqlDbType.VarChar, 1, string.Empty, ParameterDirection.Output));

                if (command.Connection.State != ConnectionState.Open)
                {
                    command.Connection.Open();
                }

                command.ExecuteNonQuery();

                // Output parameters hold values only after ExecuteNonQuery, so @nZaloga is copied
                // to Stock and @cStatus to Status at this point.
                result.Stock = ProcedureHelper.GetParameterData<decimal>(command, "@nZaloga");
                result.Status = ProcedureHelper.GetParameterData<string>(command, "@cStatus").ToString();

                // The connection is closed after both outputs have been copied into result.
                command.Connection.Close();

                return result;
            }
        }

        /// <summary>
        /// Runs pHE_SerialNoAutoEdition for the document line given by data.AcKey and data.AnNo. It
        /// passes the issuer, document type, ident, old and new quantities and the user id, along
        /// with fixed flag values, and returns the status and KolicSN outputs.
        /// </summary>
        public SerialNoAutoResponse SerialNoAutoEdition(MoveUpdateSerialNo data, int userId)
        {
            var result = new SerialNoAutoResponse();

            using (DbCommand command = Context.Database.GetDbConnection().CreateCommand())
            {
                command.CommandText = "pHE_SerialNoAutoEdition";
                command.CommandType = CommandType.StoredProcedure;

                // @cPrejemnik
                command.Parameters.Add(new SqlParameter("@cPrejemnik", string.Empty));
                // @cIzdajatelj
                command.Parameters.Add(new SqlParameter("@cIzdajatelj", data.Issuer));
                // @cPoslDog
                command.Parameters.Add(new SqlParameter("@cPoslDog", data.DocType));
                // @cKljuc
                command.Parameters.Add(new SqlParameter("@cKljuc", data.AcKey));
                // @nPoz
                command.Parameters.Add(new SqlParameter("@nPoz", data.AnNo));
                // @cTip
                command.Parameters.Add(new SqlParameter("@cTip", "K"));
                // @cIdent
                command.Parameters.Add(new SqlParameter("@cIdent", data.Ident));
                // @nUserId
                command.Parameters.Add(new SqlParameter("@nUserId", userId));
                // @cSNPoMS
                command.Parameters.Add(new SqlParameter("@cSNPoMS", "T"));
                // @nKolicOld
                command.Parameters.Add(new SqlParameter("@nKolicOld", data.QuantityOld));
                // @nKolicNew
                command.Parameters.Add(new SqlParameter("@nKolicNew", data.QuantityNew));
                // @cTipDN
                command.Parameters.Add(new SqlParameter("@cTipDN", string.Empty));
                // @p_cItemEANSerial
                command.Parameters.Add(new SqlParameter("@p_cItemEANSerial", string.Empty));
                // @p_cSerialAuto
                command.Parameters.Add(new SqlParameter("@p_cSerialAuto", string.Empty));
                // @p_cIssueOnlyValid
                command.Parameters.Add(new SqlParameter("@p_cIssueOnlyValid", "F"));
                // @p_cSourceKey
                command.Parameters.Add(new SqlParameter("@p_cSourceKey", string.Empty));
                // @nKolicSN
                command.Parameters.Add(ProcedureHelper.CreateParameter("@nKolicSN", SqlDbType.Decimal, null, null, ParameterDirection.Output));
                // @nStatus
                command.Parameters.Add(ProcedureHelper.CreateParameter("@nStatus", SqlDbType.Int, 1, null, ParameterDirection.Output));
                // @p_cSerial
                command.Parameters.Add(ProcedureHelper.CreateParameter("@p_cSerial", SqlDbType.VarChar, 4000, null, ParameterDirection.Output));

                if (command.Connection.State != ConnectionState.Open)
                {
                    command.Connection.Open();
                }

                command.ExecuteNonQuery();

                // Status and KolicSN are read from the output parameters once the procedure has
                // run.
                result.Status = ProcedureHelper.GetParameterData<int>(command, "@nStatus");
                result.KolicSN = ProcedureHelper.GetParameterData<decimal>(command, "@nKolicSN");

                command.Connection.Close();

                return result;
            }
        }

        /// <summary>
        /// Runs the same script and pHE_StockSerialNoOnDay sequence as StockSerialNoOnDay, but for
        /// the caller's date. It passes only the item, warehouse and date parameters and reads no
        /// rows back.
        /// </summary>
        public void RefreshStockSerialNoOnDay(string ident, string warehouse, DateTime date)
        {
            #region Calculate serial numbers on stock
            DbConnection connection = Context.Database.GetDbConnection();
            var script = StockProceduresHelper.GetScript(connection, "ppa_temp_tables_create_text", "lHE_StockSerialnoOnDay", 0);
            script = script.Replace(Environment.NewLine, string.Empty).Replace("\t", string.Empty);

            StockProceduresHelper.ExecuteSqlQueryScript(connection, script);

            using (DbCommand command = Context.Database.GetDbConnection().CreateCommand())
            {
                command.CommandText = "pHE_StockSerialNoOnDay";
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
                #endregion
            }
        }
    }
}
