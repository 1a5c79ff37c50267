/*
 * Reads today's price items by running an SQL script from resources with an ident parameter.
 * Imports contract prices by filling session temp tables and then calling a stored procedure.
 * Every import step runs on the single connection taken from the context. Creating the tables,
 * inserting rows, logging and executing the procedure must happen in that order, because the
 * procedure reads the rows staged before it.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Microsoft.Data.Sql;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Resources;
using Microsoft.EntityFrameworkCore;
using System.Data;
using Microsoft.Data.SqlClient;

namespace LanreVex.WebApiDomain.Managers;

public class VHeSetSubjPriceItemExtTodayManager : BaseManager<VHeSetSubjPriceItemExtToday>, IVHeSetSubjPriceItemExtTodayManager
{
    public VHeSetSubjPriceItemExtTodayManager(PantheonDbContext context) : base(context)
    {
    }

    /// <summary>
    /// Runs the resource script for the given ident, then orders by subject and, within a subject,
    /// by start date with the newest first.
    /// </summary>
    public IQueryable<VHeSetSubjPriceItemExtToday> GetPriceItems(string ident)
    {
        var script = SqlResourceHelper.GetResourceContent("Products.GetSetSubjPriceItemExtToday");

        var result = SpCall.WithContext(Context)
               .WithSql(script)
               .WithParameter("AcIdent", ident)
               .ExecuteScript<VHeSetSubjPriceItemExtToday>()
               .OrderBy(o => o.AcSubject)
               .ThenByDescending(o => o.AdDateStart);

        return result;
    }

    /// <summary>
    /// Uses the same script as GetPriceItems and keeps only rows for one subject and one invoice
    /// direction. After that filter every row shares the subject, so the order effectively comes
    /// from start date, newest first.
    /// </summary>
    public IQueryable<VHeSetSubjPriceItemExtToday> GetPriceItemsBySubjectAndInvoInOut(string ident, string subject, string invoInOut)
    {
        var script = SqlResourceHelper.GetResourceContent("Products.GetSetSubjPriceItemExtToday");

        var result = SpCall.WithContext(Context)
               .WithSql(script)
               .WithParameter("AcIdent", ident)
               .ExecuteScript<VHeSetSubjPriceItemExtToday>()
               .Where(x => x.AcSubject == subject && x.AcInvoInOut == invoInOut).OrderBy(o => o.AcSubject)
               .ThenByDescending(o => o.AdDateStart);

        return result;
    }

    /// <summary>
    /// Metoda volá stored procedure pHE_ImportContractPricesFromExcel.
    /// </summary>
    /// <param name="data">Data importovaných smluvních cen</param>
    /// <param name="userId">Id uživatele</param>
    /// <returns></returns>
    public PaProductsContractPricesImportResponse ImportProductsContractPrices(ProductContractPriceImportData data, int userId)
    {
        var response = new PaProductsContractPricesImportResponse();
        // All commands below are created on this one connection. Tables named with '#' exist only
        // in the session that created them, so the inserts, the count and the procedure would not
        // see them from another connection.
        var conn = Context.Database.GetDbConnection();
        using (var command = conn.CreateCommand())
        {
            {
                //vytvoření lokálních temp tabulek + inicializace upload tabulky
                var tempScripts = new List<string>();
                // Fetches, through ppa_temp_tables_create_text, the create text for three temp
                // tables: the upload table that the loop below fills, plus two tables whose names
                // point to import errors.
                tempScripts.Add(StockProceduresHelper.GetScript(conn, "ppa_temp_tables_create_text", "lHE_ContractPricesImportExcel"));
                tempScripts.Add(StockProceduresHelper.GetScript(conn, "ppa_temp_tables_create_text", "lHE_ContractPricesImportErrorSif"));
                tempScripts.Add(StockProceduresHelper.GetScript(conn, "ppa_temp_tables_create_text", "lHE_ContractPricesImportErrorData"));
                tempScripts.ForEach(x => {
                    // Removes line breaks and tabs from each script text before running it on the
                    // shared connection.
                    var truncate = x.Replace(Environment.NewLine, string.Empty).Replace("\t", string.Empty);
                    StockProceduresHelper.ExecuteSqlQueryScript(conn, truncate);
                });
                
                // One command is reused for every product. The text is reassigned and the
                // parameters cleared on each pass, so each INSERT carries only the current
                // product's values.
                var insertCommand = conn.CreateCommand();
                data.Products.ForEach(product => {
                    insertCommand.CommandText =
                    @"INSERT INTO [#lHE_ContractPricesImportExcel] (acIdent, acSubject, acClassif, acSubjectType, AcInvoInOut, anContractPrice, anRebate, anRebate2, anRebate3, acFormula, adValidityDateFrom, adValidityDateTo, anPaymentPeriod, anDeliveryDate, acCurrency) " +
                    "VALUES (@acIdent, @acSubject, @acClassif, @acSubjectType, @acInvoInOut, @anContractPrice, @anRebate, @anRebate2, @anRebate3, @acFormula, @adValidityDateFrom, @adValidityDateTo, @anPaymentPeriod, @anDeliveryDate, @acCurrency)";
                    insertCommand.Parameters.Clear();
                    // Null text fields are sent as empty strings, whereas the null price and
                    // rebates below are sent as database NULL.
                    insertCommand.Parameters.Add(new SqlParameter("@acIdent", product.AcIdent ?? string.Empty));
                    insertCommand.Parameters.Add(new SqlParameter("@acSubject", product.AcSubject ?? string.Empty));
                    insertCommand.Parameters.Add(new SqlParameter("@acClassif", product.AcClassif ?? string.Empty));
                    insertCommand.Parameters.Add(new SqlParameter("@acSubjectType", product.AcSubjectType ?? string.Empty));
                    insertCommand.Parameters.Add(new SqlParameter("@acInvoInOut", product.AcInvoInOut ?? string.Empty));
                    insertCommand.Parameters.Add(new SqlParameter("@anContractPrice", (object)product.AnContractPrice ?? DBNull.Value));
                    insertCommand.Parameters.Add(new SqlParameter("@anRebate", (object)product.AnRebate ?? DBNull.Value));
                    insertCommand.Parameters.Add(new SqlParameter("@anRebate2", (object)product.AnRebate2 ?? DBNull.Value));
                    insertCommand.Parameters.Add(new SqlParameter("@anRebate3", (object)product.AnRebate3 ?? DBNull.Value));
                    insertCommand.Parameters.Add(new SqlParameter("@acFormula", product.AcFormula ?? string.Empty));
                    // A non-empty date is parsed with the current culture and passed as an
                    // eight-digit year-month-day string. An empty date becomes NULL. Text that
                    // cannot be parsed throws and stops the import before the procedure runs.
                    insertCommand.Parameters.Add(new SqlParameter("@adValidityDateFrom", string.IsNullOrEmpty(product.AdValidityDateFrom) ? (object)DBNull.Value : DateTime.Parse(product.AdValidityDateFrom).ToString("yyyyMMdd")));
                    insertCommand.Parameters.Add(new SqlParameter("@adValidityDateTo", string.IsNullOrEmpty(product.AdValidityDateTo) ? (object)DBNull.Value : DateTime.Parse(product.AdValidityDateTo).ToString("yyyyMMdd")));
                    // A missing payment period or delivery value is sent as 0 rather than NULL.
                    insertCommand.Parameters.Add(new SqlParameter("@anPaymentPeriod", (object)(product.AnPaymentPeriod ?? 0)));
                    insertCommand.Parameters.Add(new SqlParameter("@anDeliveryDate", (object)(product.AnDeliveryDate ?? 0)));
                    insertCommand.Parameters.Add(new SqlParameter("@acCurrency", product.AcCurrency ?? string.Empty));
                    insertCommand.ExecuteNonQuery();
                });
                
                // Writes a DEBUG_IMPORT row to tPA_log with the connection state, database,
                // session id and temp-table row count next to the product count. Equal counts show
                // that every product reached this session's table. Any failure is logged as
                // DEBUG_ERROR, and a failure of that logging is swallowed, so this block never
                // stops the import.
                try
                {
                    // Diagnostic query: check state, connection info, and temp table contents
                    var connState = conn.State.ToString();
                    var connDb = conn.Database;
                    var spidCmd = conn.CreateCommand();
                    spidCmd.CommandText = "SELECT @@SPID";
                    var spid = spidCmd.ExecuteScalar()?.ToString() ?? "NULL";
                    
                    var countCmd = conn.CreateCommand();
                    countCmd.CommandText = "SELECT COUNT(*) FROM #lHE_ContractPricesImportExcel";
                    // COUNT(*) returns an int in SQL Server, so the cast matches the scalar type.
                    int tableCount = (int)countCmd.ExecuteScalar();
                    
                    var diagMsg = $"ConnState: {connState}, DB: {connDb}, SPID: {spid}, TempTableRows: {tableCount}, ProductsCount: {data.Products.Count}";
                    
                    // Log to concrete table
                    var logCmd = conn.CreateCommand();
                    logCmd.CommandText = "INSERT INTO tPA_log (acName, acValue, acType) VALUES ('DEBUG_IMPORT', @acValue, 'DBG')";
                    logCmd.Parameters.Add(new SqlParameter("@acValue", diagMsg));
                    logCmd.ExecuteNonQuery();

                }
                catch (Exception diagEx)
                {
                    // If diagnostic query fails, write to concrete table
                    var errorCmd = conn.CreateCommand();
                    errorCmd.CommandText = "INSERT INTO tPA_log (acName, acValue, acType) VALUES ('DEBUG_ERROR', @acValue, 'ERR')";
                    errorCmd.Parameters.Add(new SqlParameter("@acValue", "Debug failed: " + diagEx.Message));
                    try { errorCmd.ExecuteNonQuery(); } catch { }
                }

                command.CommandText = "pHE_ImportContractPricesFromExcel";
                command.CommandType = System.Data.CommandType.StoredProcedure;

                command.Parameters.Clear();
                // Passes the import kind from the Ident enum value, the caller's saving type and
                // the user id as inputs.
                command.Parameters.Add(new SqlParameter("@p_cImportContractPrices", Enums.ProductContractPriceType.Ident));
                command.Parameters.Add(new SqlParameter("@p_cType", data.ContractPriceSavingType));
                command.Parameters.Add(new SqlParameter("@p_nUserId", userId));
                // Declares two output parameters: an error text of up to 1024 characters and a
                // one-character error-data flag. Both are filled by the procedure.
                command.Parameters.Add(ProcedureHelper.CreateParameter("@p_cError", SqlDbType.VarChar, 1024, null, ParameterDirection.Output));
                command.Parameters.Add(ProcedureHelper.CreateParameter("@p_cErrorData", SqlDbType.Char, 1, null, ParameterDirection.Output));

                // Opens the connection only if it is not already open before executing the
                // procedure.
                if(command.Connection.State != System.Data.ConnectionState.Open)
                {
                    command.Connection.Open();
                }

                // Execute stored procedure
                command.ExecuteNonQuery();
               
                // The outputs are read only after execution, when the procedure has set them. They
                // map to the response's Error and Status.
                response.Error = ProcedureHelper.GetParameterData<string>(command, "@p_cError");
                response.Status = ProcedureHelper.GetParameterData<string>(command, "@p_cErrorData");

            }
        }
        
        // Runs after the using block disposes the command. An exception thrown above propagates
        // without reaching this Close.
        conn.Close();
        return response;
    }

}
