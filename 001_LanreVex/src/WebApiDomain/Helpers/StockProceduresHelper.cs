/*
 * Runs SQL on a connection supplied by the caller and maps the result rows into stock models.
 * GetScript calls a stored procedure with table names and a type, and returns the text of its
 * script column. ExecuteSqlQueryScript runs a text command without reading any results. The three
 * WithSelect methods run a text command and map each row into a stock card line, a stock line or a
 * recalculation result. Every method opens the connection when it is not already open and leaves
 * it open, disposing only the command and reader, so the caller owns the connection. Every column
 * named in a mapping must be present in the result set, since GetOrdinal looks each one up by name
 * and throws for an unknown name.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SqlClient;

namespace LanreVex.WebApiDomain.Helpers
{
    /// <summary>
    /// Has no access modifier, so the class is internal and visible only inside this assembly; all
    /// of its members are static.
    /// </summary>
    class StockProceduresHelper
    {
        public static string GetScript(DbConnection conn, string commandText, string tableName, int type = 0)
        {
            using (DbCommand command = conn.CreateCommand())
            {
                command.CommandText = commandText;
                // In stored procedure mode, CommandText is the procedure name and the values are
                // bound as named parameters rather than written into the text.
                command.CommandType = System.Data.CommandType.StoredProcedure;

                command.Parameters.Add(new SqlParameter("@p_table_names", tableName));
                // The type argument is passed to the server as a BigInt value.
                command.Parameters.Add(new SqlParameter("@p_type", System.Data.SqlDbType.BigInt) { Value = (long)type });

                // Opening only when the state is not Open lets a caller pass in a connection it
                // has already opened. The connection stays open after the method returns.
                if (command.Connection.State != System.Data.ConnectionState.Open)
                {
                    command.Connection.Open();
                }
                using (DbDataReader dr = command.ExecuteReader())
                {
                    if (dr.HasRows)
                    {
                        while (dr.Read())
                        {
                            // Returning inside the loop stops after the first row, so any later
                            // rows are ignored. The reader and command are still disposed on the
                            // way out.
                            return dr.GetString(dr.GetOrdinal("script"));
                        }
                    }
                }
            }
            // Reached only when the reader has no rows.
            return null;
        }

        /// <summary>
        /// Runs the script as plain text and discards the affected-row count that ExecuteNonQuery
        /// returns; failures surface as exceptions from the provider.
        /// </summary>
        public static void ExecuteSqlQueryScript(DbConnection conn, string script)
        {
            using (DbCommand command = conn.CreateCommand())
            {
                command.CommandText = script;

                if (command.Connection.State != System.Data.ConnectionState.Open)
                {
                    command.Connection.Open();
                }
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Maps each row of the script's result into a stock card line; the result set must contain
        /// all nineteen columns read below.
        /// </summary>
        public static List<MoveStorJournalPrt> GetStockCardItemsWithSelect(DbConnection conn, string script)
        {
            using (DbCommand command = conn.CreateCommand())
            {
                command.CommandText = script;
                if (command.Connection.State != System.Data.ConnectionState.Open)
                {
                    command.Connection.Open();
                }
                // An empty result set returns this empty list, never null.
                List<MoveStorJournalPrt> result = new List<MoveStorJournalPrt>();
                using (DbDataReader dr = command.ExecuteReader())
                {
                    if (dr.HasRows)
                    {
                        while (dr.Read())
                        {
                            // Null handling differs by field. Text columns become empty strings;
                            // ADDATE, PREVZEM, IZDAJA, ANSTOCK and acStockEndValue stay null;
                            // ANPRICE and ANVALUE become 0. ANPRICE and ANVALUE are read as double
                            // and cast to decimal, so those columns must hold floating-point
                            // values, while acStockValue is read as text and acStockEndValue as
                            // decimal. A column of another type makes its typed getter throw
                            // InvalidCastException. For example, a row with NULL PREVZEM and NULL
                            // ANPRICE gives Takeover null but AnPrice 0.
                            result.Add(new MoveStorJournalPrt()
                            {
                                AcKey = !dr.IsDBNull(dr.GetOrdinal("ACKEY")) ? dr.GetString(dr.GetOrdinal("ACKEY")) : string.Empty,
                                AcKeyView = !dr.IsDBNull(dr.GetOrdinal("acKeyView")) ? dr.GetString(dr.GetOrdinal("acKeyView")) : string.Empty,
                                AcWarehouse = !dr.IsDBNull(dr.GetOrdinal("ACWAREHOUSE")) ? dr.GetString(dr.GetOrdinal("ACWAREHOUSE")) : string.Empty,
                                AcIdent = !dr.IsDBNull(dr.GetOrdinal("ACIDENT")) ? dr.GetString(dr.GetOrdinal("ACIDENT")) : string.Empty,
                                AcIdentName = !dr.IsDBNull(dr.GetOrdinal("acName")) ? dr.GetString(dr.GetOrdinal("acName")) : string.Empty,
                                AcUM = !dr.IsDBNull(dr.GetOrdinal("acIdentUM")) ? dr.GetString(dr.GetOrdinal("acIdentUM")) : string.Empty,
                                AdDate = !dr.IsDBNull(dr.GetOrdinal("ADDATE")) ? (DateTime?)dr.GetDateTime(dr.GetOrdinal("ADDATE")) : default(DateTime?),
                                AcSubject = !dr.IsDBNull(dr.GetOrdinal("ACSUBJECT")) ? dr.GetString(dr.GetOrdinal("ACSUBJECT")) : string.Empty,
                                AcSubjectId = !dr.IsDBNull(dr.GetOrdinal("SubjectId")) ? dr.GetString(dr.GetOrdinal("SubjectId")) : string.Empty,
                                AcStockValue = !dr.IsDBNull(dr.GetOrdinal("acStockValue")) ? dr.GetString(dr.GetOrdinal("acStockValue")) : string.Empty,
                                Takeover = !dr.IsDBNull(dr.GetOrdinal("PREVZEM")) ? (decimal?)dr.GetDecimal(dr.GetOrdinal("PREVZEM")) : default(decimal?),
                                Issue = !dr.IsDBNull(dr.GetOrdinal("IZDAJA")) ? (decimal?)dr.GetDecimal(dr.GetOrdinal("IZDAJA")) : default(decimal?),
                                AnPrice = !dr.IsDBNull(dr.GetOrdinal("ANPRICE")) ? (decimal)dr.GetDouble(dr.GetOrdinal("ANPRICE")) : 0,
                                AnValue = !dr.IsDBNull(dr.GetOrdinal("ANVALUE")) ? (decimal)dr.GetDouble(dr.GetOrdinal("ANVALUE")) : 0,
                                AnStock = !dr.IsDBNull(dr.GetOrdinal("ANSTOCK")) ? (decimal?)dr.GetDecimal(dr.GetOrdinal("ANSTOCK")) : default(decimal?),
                                AcStockEndValue = !dr.IsDBNull(dr.GetOrdinal("acStockEndValue")) ? (decimal?)dr.GetDecimal(dr.GetOrdinal("acStockEndValue")) : default(decimal?),
                                DocType = !dr.IsDBNull(dr.GetOrdinal("acDocType")) ? dr.GetString(dr.GetOrdinal("acDocType")) : string.Empty,
                                DocTypeType = !dr.IsDBNull(dr.GetOrdinal("acType")) ? dr.GetString(dr.GetOrdinal("acType")) : string.Empty,
                                SetItemSerialNo = !dr.IsDBNull(dr.GetOrdinal("acSerialNo")) ? dr.GetString(dr.GetOrdinal("acSerialNo")) : string.Empty
                            });
                        }
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// Maps each row into a stock line; all eighteen columns read below must be present in the
        /// result set.
        /// </summary>
        public static List<MovePrtActStockPrt> GetStockItemsWithSelect(DbConnection conn, string script)
        {
            using (DbCommand command = conn.CreateCommand())
            {
                command.CommandText = script;
                if (command.Connection.State != System.Data.ConnectionState.Open)
                {
                    command.Connection.Open();
                }
                List<MovePrtActStockPrt> result = new List<MovePrtActStockPrt>();
                using (DbDataReader dr = command.ExecuteReader())
                {
                    if (dr.HasRows)
                    {
                        while (dr.Read())
                        {
                            // The dates datumPre, adDateIssue and datum are turned into text with
                            // DateTime.ToString(), so their format follows the current culture,
                            // and a null date becomes an empty string. Numeric nulls become 0,
                            // except nekzaldni, which stays null. anFxRate, anStockQty and
                            // anSalePrice are read as decimal; the other prices and anValue are
                            // read as double.
                            result.Add(new MovePrtActStockPrt()
                            {
                                AcIdent = !dr.IsDBNull(dr.GetOrdinal("acIdent")) ? dr.GetString(dr.GetOrdinal("acIdent")) : string.Empty,
                                IdentUnit = !dr.IsDBNull(dr.GetOrdinal("acUM")) ? dr.GetString(dr.GetOrdinal("acUM")) : string.Empty,
                                IdentName = !dr.IsDBNull(dr.GetOrdinal("acName")) ? dr.GetString(dr.GetOrdinal("acName")) : string.Empty,
                                AcWarehouse = !dr.IsDBNull(dr.GetOrdinal("acWarehouse")) ? dr.GetString(dr.GetOrdinal("acWarehouse")) : string.Empty,
                                DatumPre = !dr.IsDBNull(dr.GetOrdinal("datumPre")) ? dr.GetDateTime(dr.GetOrdinal("datumPre")).ToString() : string.Empty,
                                AcCurrency = !dr.IsDBNull(dr.GetOrdinal("acCurrency")) ? dr.GetString(dr.GetOrdinal("acCurrency")) : string.Empty,
                                AdDateIssue = !dr.IsDBNull(dr.GetOrdinal("adDateIssue")) ? dr.GetDateTime(dr.GetOrdinal("adDateIssue")).ToString() : string.Empty,
                                AnBuyPrice = !dr.IsDBNull(dr.GetOrdinal("anBuyPrice")) ? dr.GetDouble(dr.GetOrdinal("anBuyPrice")) : 0,
                                AnFxRate = !dr.IsDBNull(dr.GetOrdinal("anFxRate")) ? dr.GetDecimal(dr.GetOrdinal("anFxRate")) : 0,
                                AnLastPrice = !dr.IsDBNull(dr.GetOrdinal("anLastPrice")) ? dr.GetDouble(dr.GetOrdinal("anLastPrice")) : 0,
                                AnStockQty = !dr.IsDBNull(dr.GetOrdinal("anStockQty")) ? dr.GetDecimal(dr.GetOrdinal("anStockQty")) : 0,
                                AnValue = !dr.IsDBNull(dr.GetOrdinal("anValue")) ? dr.GetDouble(dr.GetOrdinal("anValue")) : 0,
                                Datum = !dr.IsDBNull(dr.GetOrdinal("datum")) ? dr.GetDateTime(dr.GetOrdinal("datum")).ToString() : string.Empty,
                                Nekzaldni = !dr.IsDBNull(dr.GetOrdinal("nekzaldni")) ? dr.GetInt32(dr.GetOrdinal("nekzaldni")) : default(int?),
                                AnWSPrice = !dr.IsDBNull(dr.GetOrdinal("anWSPrice")) ? dr.GetDouble(dr.GetOrdinal("anWSPrice")) : 0,
                                AnWSPrice2 = !dr.IsDBNull(dr.GetOrdinal("anWSPrice2")) ? dr.GetDouble(dr.GetOrdinal("anWSPrice2")) : 0,
                                AnRetailPrice = !dr.IsDBNull(dr.GetOrdinal("anRTPrice")) ? dr.GetDouble(dr.GetOrdinal("anRTPrice")) : 0,
                                AnSalePrice = !dr.IsDBNull(dr.GetOrdinal("anSalePrice")) ? dr.GetDecimal(dr.GetOrdinal("anSalePrice")) : 0
                            });
                        }
                    }
                }
                // The returned list is empty, not null, when the script yields no rows.
                return result;
            }
        }

        /// <summary>
        /// Maps each row into a recalculation result. All nine columns are read as text and a null
        /// becomes an empty string, so a caller cannot tell a NULL acError from an empty one.
        /// </summary>
        public static List<StockRecalcResponse> GetStockRecalcResponseWithSelect(DbConnection conn, string script)
        {
            using (DbCommand Command = conn.CreateCommand())
            {
                Command.CommandText = script;
                if (Command.Connection.State != System.Data.ConnectionState.Open)
                {
                    Command.Connection.Open();
                }
                List<StockRecalcResponse> result = new List<StockRecalcResponse>();
                using (DbDataReader dr = Command.ExecuteReader())
                {
                    if (dr.HasRows)
                    {
                        while (dr.Read())
                        {
                            result.Add(new StockRecalcResponse()
                            {
                                Warehouse = !dr.IsDBNull(dr.GetOrdinal("acWarehouse")) ? dr.GetString(dr.GetOrdinal("acWarehouse")) : string.Empty,
                                Ident = !dr.IsDBNull(dr.GetOrdinal("acIdent")) ? dr.GetString(dr.GetOrdinal("acIdent")) : string.Empty,
                                Error = !dr.IsDBNull(dr.GetOrdinal("acError")) ? dr.GetString(dr.GetOrdinal("acError")) : string.Empty,
                                AcKey = !dr.IsDBNull(dr.GetOrdinal("acKey")) ? dr.GetString(dr.GetOrdinal("acKey")) : string.Empty,
                                AcSetOf = !dr.IsDBNull(dr.GetOrdinal("acSetOf")) ? dr.GetString(dr.GetOrdinal("acSetOf")) : string.Empty,
                                AcType = !dr.IsDBNull(dr.GetOrdinal("acType")) ? dr.GetString(dr.GetOrdinal("acType")) : string.Empty,
                                AcIsDoc = !dr.IsDBNull(dr.GetOrdinal("acIsDoc")) ? dr.GetString(dr.GetOrdinal("acIsDoc")) : string.Empty,
                                AcTypeOfDoc = !dr.IsDBNull(dr.GetOrdinal("acTypeOfDoc")) ? dr.GetString(dr.GetOrdinal("acTypeOfDoc")) : string.Empty,
                                AcIsInternalMovmnt = !dr.IsDBNull(dr.GetOrdinal("acIsInternalMovmnt")) ? dr.GetString(dr.GetOrdinal("acIsInternalMovmnt")) : string.Empty
                            });
                        }
                    }
                }
                // An empty list means the script returned no rows.
                return result;
            }
        }
    }
}
