/*
 * Runs SQL over a caller-supplied DbConnection and turns the results into strings or model lists.
 * GetScript calls a stored procedure and joins the returned script rows into one string,
 * ExecuteSqlQueryScript runs script text for its side effects, and the three WithSelect methods
 * run script text and map each row by column name into MoveStorJournalPrt, MovePrtActStockPrt or
 * StockRecalcResponse. Every method opens the connection only when it is not already open and
 * disposes just its command and reader. The connection therefore stays open afterwards, and its
 * lifetime belongs to the caller.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Microsoft.Data.SqlClient;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Helpers
{
    internal static class StockProceduresHelper
    {
        public static string GetScript(this DbConnection conn, string commandText, string tableName, int type = 0)
        {
            using (var command = conn.CreateCommand())
            {
                command.CommandText = commandText;
                command.CommandType = CommandType.StoredProcedure;

                command.Parameters.Add(new SqlParameter("@p_table_names", tableName));
                // The int type is widened into a BigInt parameter, and the default 0 is sent as an
                // explicit value rather than omitted.
                command.Parameters.Add(new SqlParameter("@p_type", SqlDbType.BigInt) { Value = type });

                // The connection is opened only when needed and is not closed again, so it stays
                // open after the method returns whether it was already open or was opened here.
                if (command.Connection.State != ConnectionState.Open)
                    command.Connection.Open();

                using (var reader = command.ExecuteReader())
                {
                    // Without rows this block is skipped and execution falls through to return
                    // null.
                    if (reader.HasRows)
                    {
                        var script = "";

                        while (reader.Read())
                        {
                            // GetOrdinal needs the result set to contain a column named script,
                            // and throws if it does not.
                            script += reader.GetString(reader.GetOrdinal("script"));
                        }

                        return script;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Sends script as a plain text command and discards both the rows-affected count and any
        /// result set. Errors raised by the server surface as exceptions to the caller.
        /// </summary>
        public static void ExecuteSqlQueryScript(this DbConnection conn, string script)
        {
            using (var command = conn.CreateCommand())
            {
                command.CommandText = script;

                if (command.Connection.State != ConnectionState.Open)
                    command.Connection.Open();

                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Runs script as text and builds one MoveStorJournalPrt per row. Every column named in the
        /// mapping must be present in the result set, because GetOrdinal throws for a missing name.
        /// Each column must also have the type its getter reads, such as a float column for ANPRICE
        /// and ANVALUE. The list is created before reading, so an empty result gives an empty list
        /// rather than null.
        /// </summary>
        public static List<MoveStorJournalPrt> GetStockCardItemsWithSelect(DbConnection conn, string script)
        {
            using (var command = conn.CreateCommand())
            {
                command.CommandText = script;

                if (command.Connection.State != ConnectionState.Open)
                    command.Connection.Open();

                var result = new List<MoveStorJournalPrt>();
                using (var reader = command.ExecuteReader())
                {                 
                    if (reader.HasRows)
                    {
                        while (reader.Read())
                        {
                            // NULL handling differs by field. Text columns become string.Empty,
                            // while ADDATE, PREVZEM, IZDAJA, ANSTOCK, anStockRunningTotal and
                            // acStockEndValue become null, so a missing value stays distinct from
                            // zero. ANPRICE and ANVALUE become zero; both are read as double and
                            // cast to decimal, and that cast throws OverflowException for a double
                            // outside decimal's range.
                            result.Add(new MoveStorJournalPrt
                            {
                                AcKey = !reader.IsDBNull(reader.GetOrdinal("ACKEY")) ? reader.GetString(reader.GetOrdinal("ACKEY")): string.Empty,
                                AcKeyView = !reader.IsDBNull(reader.GetOrdinal("acKeyView")) ? reader.GetString(reader.GetOrdinal("acKeyView")): string.Empty,
                                AcWarehouse = !reader.IsDBNull(reader.GetOrdinal("ACWAREHOUSE")) ? reader.GetString(reader.GetOrdinal("ACWAREHOUSE")): string.Empty,
                                AcIdent =  !reader.IsDBNull(reader.GetOrdinal("ACIDENT")) ? reader.GetString(reader.GetOrdinal("ACIDENT")): string.Empty,
                                AcIdentName =  !reader.IsDBNull(reader.GetOrdinal("acName")) ? reader.GetString(reader.GetOrdinal("acName")): string.Empty,
                                AcUM = !reader.IsDBNull(reader.GetOrdinal("acIdentUM")) ? reader.GetString(reader.GetOrdinal("acIdentUM")): string.Empty,
                                AdDate = !reader.IsDBNull(reader.GetOrdinal("ADDATE")) ? reader.GetDateTime(reader.GetOrdinal("ADDATE")): null,
                                AcSubject =  !reader.IsDBNull(reader.GetOrdinal("ACSUBJECT")) ? reader.GetString(reader.GetOrdinal("ACSUBJECT")): string.Empty,
                                AcSubjectId =  !reader.IsDBNull(reader.GetOrdinal("SubjectId")) ? reader.GetString(reader.GetOrdinal("SubjectId")): string.Empty,
                                AcStockValue = !reader.IsDBNull(reader.GetOrdinal("acStockValue")) ? reader.GetString(reader.GetOrdinal("acStockValue")): string.Empty,
                                Takeover = !reader.IsDBNull(reader.GetOrdinal("PREVZEM")) ? reader.GetDecimal(reader.GetOrdinal("PREVZEM")): null,
                                Issue    = !reader.IsDBNull(reader.GetOrdinal("IZDAJA")) ? reader.GetDecimal(reader.GetOrdinal("IZDAJA")): null,

                                AnPrice  = !reader.IsDBNull(reader.GetOrdinal("ANPRICE")) ? (decimal)reader.GetDouble(reader.GetOrdinal("ANPRICE")): decimal.Zero,
                                AnValue  = !reader.IsDBNull(reader.GetOrdinal("ANVALUE")) ? (decimal)reader.GetDouble(reader.GetOrdinal("ANVALUE")): decimal.Zero,
                                AnStock  = !reader.IsDBNull(reader.GetOrdinal("ANSTOCK")) ? reader.GetDecimal(reader.GetOrdinal("ANSTOCK")): (decimal?)null,
                                StockRunningTotal  = !reader.IsDBNull(reader.GetOrdinal("anStockRunningTotal")) ? reader.GetDecimal(reader.GetOrdinal("anStockRunningTotal")): (decimal?)null,

                                AcStockEndValue =  !reader.IsDBNull(reader.GetOrdinal("acStockEndValue")) ? reader.GetDecimal(reader.GetOrdinal("acStockEndValue")): (decimal?)null,

                                DocType = !reader.IsDBNull(reader.GetOrdinal("acDocType")) ? reader.GetString(reader.GetOrdinal("acDocType")): string.Empty,
                                DocTypeType = !reader.IsDBNull(reader.GetOrdinal("acType")) ? reader.GetString(reader.GetOrdinal("acType")): string.Empty,

                                SetItemSerialNo =  !reader.IsDBNull(reader.GetOrdinal("acSerialNo")) ? reader.GetString(reader.GetOrdinal("acSerialNo")): string.Empty,
                            });
                        }
                    }
                }
                return result;
            }
        }


        /// <summary>
        /// Follows the same pattern as the stock-card reader, mapping each row into
        /// MovePrtActStockPrt. The same rules on required columns, column types and the empty-list
        /// result apply.
        /// </summary>
        public static List<MovePrtActStockPrt> GetStockItemsWithSelect(DbConnection conn, string script)
        {
            using (var command = conn.CreateCommand())
            {
                command.CommandText = script;

                if (command.Connection.State != ConnectionState.Open)
                    command.Connection.Open();

                var result = new List<MovePrtActStockPrt>();
                using (var reader = command.ExecuteReader())
                {                 
                    if (reader.HasRows)
                    {
                        while (reader.Read())
                        {
                            // The three date columns are turned into text with
                            // DateTime.ToString(), so their format follows the current culture of
                            // the thread. Price and value columns read as double stay double and
                            // fall back to 0. anFxRate, anStockQty and anSalePrice are decimals
                            // that fall back to zero, and only nekzaldni keeps a NULL, as a null
                            // int.
                            result.Add(new MovePrtActStockPrt
                            {
                                AcIdent = !reader.IsDBNull(reader.GetOrdinal("acIdent")) ? reader.GetString(reader.GetOrdinal("acIdent")): string.Empty,
                                IdentUnit = !reader.IsDBNull(reader.GetOrdinal("acUM")) ? reader.GetString(reader.GetOrdinal("acUM")): string.Empty,
                                IdentName = !reader.IsDBNull(reader.GetOrdinal("acName")) ? reader.GetString(reader.GetOrdinal("acName")): string.Empty,
                                AcWarehouse = !reader.IsDBNull(reader.GetOrdinal("acWarehouse")) ? reader.GetString(reader.GetOrdinal("acWarehouse")): string.Empty,
                                DatumPre = !reader.IsDBNull(reader.GetOrdinal("datumPre")) ? reader.GetDateTime(reader.GetOrdinal("datumPre")).ToString(): string.Empty,
                                AcCurrency =  !reader.IsDBNull(reader.GetOrdinal("acCurrency")) ? reader.GetString(reader.GetOrdinal("acCurrency")): string.Empty,
                                AdDateIssue = !reader.IsDBNull(reader.GetOrdinal("adDateIssue")) ? reader.GetDateTime(reader.GetOrdinal("adDateIssue")).ToString(): string.Empty,
                                AnBuyPrice = !reader.IsDBNull(reader.GetOrdinal("anBuyPrice")) ? (double)reader.GetDouble(reader.GetOrdinal("anBuyPrice")): 0,
                                AnFxRate = !reader.IsDBNull(reader.GetOrdinal("anFxRate")) ? reader.GetDecimal(reader.GetOrdinal("anFxRate")): decimal.Zero,
                                AnLastPrice = !reader.IsDBNull(reader.GetOrdinal("anLastPrice")) ? (double)reader.GetDouble(reader.GetOrdinal("anLastPrice")): 0,
                                AnStockQty = !reader.IsDBNull(reader.GetOrdinal("anStockQty")) ? reader.GetDecimal(reader.GetOrdinal("anStockQty")): decimal.Zero,
                                AnValue = !reader.IsDBNull(reader.GetOrdinal("anValue")) ? (double)reader.GetDouble(reader.GetOrdinal("anValue")): 0,
                                Datum = !reader.IsDBNull(reader.GetOrdinal("datum")) ? reader.GetDateTime(reader.GetOrdinal("datum")).ToString(): string.Empty,
                                Nekzaldni = !reader.IsDBNull(reader.GetOrdinal("nekzaldni")) ? reader.GetInt32(reader.GetOrdinal("nekzaldni")): null,
                                AnWSPrice = !reader.IsDBNull(reader.GetOrdinal("anWSPrice")) ? (double)reader.GetDouble(reader.GetOrdinal("anWSPrice")): 0,
	                            AnWSPrice2 = !reader.IsDBNull(reader.GetOrdinal("anWSPrice2")) ? (double)reader.GetDouble(reader.GetOrdinal("anWSPrice2")): 0,
                                AnRetailPrice = !reader.IsDBNull(reader.GetOrdinal("anRTPrice")) ? (double)reader.GetDouble(reader.GetOrdinal("anRTPrice")): 0,
                                AnSalePrice = !reader.IsDBNull(reader.GetOrdinal("anSalePrice")) ? reader.GetDecimal(reader.GetOrdinal("anSalePrice")): decimal.Zero
                            });
                        }
                    }
                }
                return result;
            }
        }


        /// <summary>
        /// Maps each row into a StockRecalcResponse. All nine columns are read as strings and a
        /// NULL becomes string.Empty, so an empty Error value looks the same whether the column
        /// held NULL or an empty string.
        /// </summary>
        public static List<StockRecalcResponse> GetStockRecalcResponseWithSelect(DbConnection conn, string script)
        {
            using (var command = conn.CreateCommand())
            {
                command.CommandText = script;

                if (command.Connection.State != ConnectionState.Open)
                    command.Connection.Open();

                var result = new List<StockRecalcResponse>();
                using (var reader = command.ExecuteReader())
                {                 
                    if (reader.HasRows)
                    {
                        while (reader.Read())
                        {
                            result.Add(new StockRecalcResponse
                            {
                                Warehouse =  !reader.IsDBNull(reader.GetOrdinal("acWarehouse")) ? reader.GetString(reader.GetOrdinal("acWarehouse")): string.Empty,
                                Ident = !reader.IsDBNull(reader.GetOrdinal("acIdent")) ? reader.GetString(reader.GetOrdinal("acIdent")): string.Empty,
                                Error = !reader.IsDBNull(reader.GetOrdinal("acError")) ? reader.GetString(reader.GetOrdinal("acError")): string.Empty,
                                AcKey = !reader.IsDBNull(reader.GetOrdinal("acKey")) ? reader.GetString(reader.GetOrdinal("acKey")): string.Empty,
                                AcSetOf = !reader.IsDBNull(reader.GetOrdinal("acSetOf")) ? reader.GetString(reader.GetOrdinal("acSetOf")): string.Empty,
                                AcType = !reader.IsDBNull(reader.GetOrdinal("acType")) ? reader.GetString(reader.GetOrdinal("acType")): string.Empty,
                                AcIsDoc = !reader.IsDBNull(reader.GetOrdinal("acIsDoc")) ? reader.GetString(reader.GetOrdinal("acIsDoc")): string.Empty,
                                AcTypeOfDoc = !reader.IsDBNull(reader.GetOrdinal("acTypeOfDoc")) ? reader.GetString(reader.GetOrdinal("acTypeOfDoc")): string.Empty,
                                AcIsInternalMovmnt = !reader.IsDBNull(reader.GetOrdinal("acIsInternalMovmnt")) ? reader.GetString(reader.GetOrdinal("acIsInternalMovmnt")): string.Empty
                            });
                        }
                    }
                }
                return result;
            }
        }
    }
}
