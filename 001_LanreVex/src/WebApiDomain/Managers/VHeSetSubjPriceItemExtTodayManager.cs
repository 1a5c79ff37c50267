/*
 * Reads today's subject price items through an embedded SQL script, and imports contract prices
 * through a SQL Server stored procedure. The import creates three session temporary tables on the
 * context's own connection. It then inserts each incoming product row into the Excel staging table
 * and calls pHE_ImportContractPricesFromExcel, returning its two output values as Error and
 * Status. Because # temporary tables live only in the session that created them, the creation,
 * inserts and procedure call must all run on that one connection, in that order, before it is
 * closed.
 */
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using LanreVex.WebApiDomain.Resources;
using LanreVex.WebApiDomain.Helpers;

namespace LanreVex.WebApiDomain.Managers
{
    public class VHeSetSubjPriceItemExtTodayManager : BaseManager<VHeSetSubjPriceItemExtToday>, IVHeSetSubjPriceItemExtTodayManager
    {
        public VHeSetSubjPriceItemExtTodayManager(PantheonDbContext context) : base(context)
        {
        }

        /// <summary>
        /// Runs the GetSetSubjPriceItemExtToday script with the item identifier bound to AcIdent,
        /// then orders rows by subject ascending and, within a subject, by start date newest first.
        /// </summary>
        public IQueryable<VHeSetSubjPriceItemExtToday> GetPriceItems(string ident)
        {
            var cPr = SqlResourceHelper.GetResourceContent("Products.GetSetSubjPriceItemExtToday");

            return SpCall.WithContext(Context).WithSql(cPr)
                .WithParameter("AcIdent", ident)
                .ExecuteScript<VHeSetSubjPriceItemExtToday>()
                .OrderBy(o => o.AcSubject).ThenByDescending(o => o.AdDateStart);
        }

        public IQueryable<VHeSetSubjPriceItemExtToday> GetPriceItemsBySubjectAndInvoInOut(string ident, string subject, string invoInOut)
        {
            var cPr = SqlResourceHelper.GetResourceContent("Products.GetSetSubjPriceItemExtToday");
            // Uses the same script as GetPriceItems and keeps only rows matching both subject and
            // AcInvoInOut exactly; since every kept row shares one subject, the effective order is
            // by start date, newest first.
            return SpCall.WithContext(Context).WithSql(cPr).WithParameter("AcIdent", ident).ExecuteScript<VHeSetSubjPriceItemExtToday>().
                Where(x => x.AcSubject == subject && x.AcInvoInOut == invoInOut).OrderBy(o => o.AcSubject).ThenByDescending(o => o.AdDateStart);
        }

        public PaProductsContractPricesImportResponse ImportProductsContractPrices(ProductContractPriceImportData data, int userId)
        {
            var result = new PaProductsContractPricesImportResponse();

            var conn = Context.Database.GetDbConnection();

            using (var command = conn.CreateCommand())
            {
                var queryScripts = new List<string>
                {
                    StockProceduresHelper.GetScript(conn, "ppa_temp_tables_create_text", "lHE_ContractPricesImportExcel", 0),
                    StockProceduresHelper.GetScript(conn, "ppa_temp_tables_create_text", "lHE_ContractPricesImportErrorSif", 0),
                    StockProceduresHelper.GetScript(conn, "ppa_temp_tables_create_text", "lHE_ContractPricesImportErrorData", 0),
                };


                queryScripts.ForEach(x =>
                {
                    // Strips Environment.NewLine sequences and tabs from each create script before
                    // running it, so a script written over indented lines is sent as a single
                    // line.
                    var normalizedContent = x.Replace(Environment.NewLine, string.Empty).Replace("\t", string.Empty);
                    StockProceduresHelper.ExecuteSqlQueryScript(conn, normalizedContent);
                });

                // One command is reused for every product: its text is reassigned and
                // Parameters.Clear runs before each row, since adding the same parameter names
                // again would otherwise pile duplicates onto the command.
                var insertCommand = conn.CreateCommand();

                data.Products.ForEach(product =>
                {
                    insertCommand.CommandText = "INSERT INTO [#lHE_ContractPricesImportExcel] " +
                        "(acIdent, acSubject, acClassif, acSubjectType, AcInvoInOut, anContractPrice, anRebate, anRebate2, " +
                        "anRebate3, acFormula, adValidityDateFrom, adValidityDateTo, anPaymentPeriod, anDeliveryDate, acCurrency) " +
                        "VALUES (@acIdent, @acSubject, @acClassif, @acSubjectType, @acInvoInOut, @anContractPrice, @anRebate, @anRebate2, " +
                        "@anRebate3, @acFormula, @adValidityDateFrom, @adValidityDateTo, @anPaymentPeriod, @anDeliveryDate, @acCurrency)";
                    insertCommand.Parameters.Clear();
                    // Null text fields are sent as empty strings and null prices or rebates as
                    // DBNull, so the staging row holds NULL only for missing numeric amounts.
                    insertCommand.Parameters.Add(new SqlParameter("@acIdent", (object)product.AcIdent ?? string.Empty));
                    insertCommand.Parameters.Add(new SqlParameter("@acSubject", (object)product.AcSubject ?? string.Empty));
                    insertCommand.Parameters.Add(new SqlParameter("@acClassif", (object)product.AcClassif ?? string.Empty));
                    insertCommand.Parameters.Add(new SqlParameter("@acSubjectType", (object)product.AcSubjectType ?? string.Empty));
                    insertCommand.Parameters.Add(new SqlParameter("@acInvoInOut", (object)product.AcInvoInOut ?? string.Empty));
                    insertCommand.Parameters.Add(new SqlParameter("@anContractPrice", (object)product.AnContractPrice ?? DBNull.Value));
                    insertCommand.Parameters.Add(new SqlParameter("@anRebate", (object)product.AnRebate ?? DBNull.Value));
                    insertCommand.Parameters.Add(new SqlParameter("@anRebate2", (object)product.AnRebate2 ?? DBNull.Value));
                    insertCommand.Parameters.Add(new SqlParameter("@anRebate3", (object)product.AnRebate3 ?? DBNull.Value));
                    insertCommand.Parameters.Add(new SqlParameter("@acFormula", (object)product.AcFormula ?? string.Empty));
                    // An empty or null date becomes DBNull; any other value goes through
                    // DateTime.Parse with the current culture and is sent as an eight-digit
                    // yyyyMMdd string, and a value that cannot be parsed throws FormatException,
                    // leaving earlier rows already inserted.
                    insertCommand.Parameters.Add(new SqlParameter("@adValidityDateFrom",
                        string.IsNullOrEmpty(product.AdValidityDateFrom) ? (object)DBNull.Value : DateTime.Parse(product.AdValidityDateFrom).ToString("yyyyMMdd")));
                    insertCommand.Parameters.Add(new SqlParameter("@adValidityDateTo",
                        string.IsNullOrEmpty(product.AdValidityDateTo) ? (object)DBNull.Value : DateTime.Parse(product.AdValidityDateTo).ToString("yyyyMMdd")));
                    // A missing payment period or delivery date is sent as 0 rather than NULL.
                    insertCommand.Parameters.Add(new SqlParameter("@anPaymentPeriod", (object)(product.AnPaymentPeriod ?? 0)));
                    insertCommand.Parameters.Add(new SqlParameter("@anDeliveryDate", (object)(product.AnDeliveryDate ?? 0)));
                    insertCommand.Parameters.Add(new SqlParameter("@acCurrency", (object)product.AcCurrency ?? string.Empty));
                    insertCommand.ExecuteNonQuery();
                });

                command.CommandText = "pHE_ImportContractPricesFromExcel";
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.Clear();

                command.Parameters.Add(new SqlParameter("@p_cImportContractPrices", "PageCenikIdent"));
                command.Parameters.Add(new SqlParameter("@p_cType", data.ContractPriceSavingType));
                command.Parameters.Add(new SqlParameter("@p_nUserId", userId));
                // Output parameters @p_cError (up to 1024 characters) and @p_cErrorData (one
                // character) are read back only after the procedure has executed.
                command.Parameters.Add(ProcedureHelper.CreateParameter("@p_cError", SqlDbType.VarChar, 1024, null, ParameterDirection.Output));
                command.Parameters.Add(ProcedureHelper.CreateParameter("@p_cErrorData", SqlDbType.Char, 1, null, ParameterDirection.Output));

                // Opens the connection only when it is not already open, because calling Open on
                // an open connection throws InvalidOperationException.
                if (command.Connection.State != ConnectionState.Open)
                {
                    command.Connection.Open();
                }

                command.ExecuteNonQuery();

                result.Error = ProcedureHelper.GetParameterData<string>(command, "@p_cError");
                result.Status = ProcedureHelper.GetParameterData<string>(command, "@p_cErrorData");
            }

            // Closing here releases the session holding the temporary tables.
            conn.Close();

            return result;
        }
    }
}
