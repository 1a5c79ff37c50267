/*
 * Reads transfer statistic rows from a SQL batch into a list of TransferStatistic. The command
 * runs on the caller's connection, and the reader is consumed row by row and mapped by column
 * name. Exceptions are not handled here.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Helpers
{
    internal class OrderProceduresHelper
    {
        /// <summary>
        /// Runs caller-supplied SQL as plain text. Any failure is passed on to the caller; no rows
        /// give an empty list.
        /// </summary>
        public static List<TransferStatistic> GetTransferStatisticItemsWithSelect(DbConnection conn, string script)
        {
            try
            {
                using (DbCommand dbCommand = conn.CreateCommand())
                {
                    // No CommandType is set, so the default Text type runs the script as given,
                    // with no parameters added.
                    dbCommand.CommandText = script;

                    // The connection is opened when needed and is not closed here; only the
                    // command and the reader are disposed.
                    if (dbCommand.Connection.State != ConnectionState.Open)
                    {
                        dbCommand.Connection.Open();
                    }
                    
                    List<TransferStatistic> items = new List<TransferStatistic>();

                    // The reader is disposed before the list is returned, which frees the
                    // connection for its next command.
                    using (DbDataReader dataReader = dbCommand.ExecuteReader())
                    {
                        if (dataReader.HasRows)
                        {
                            // The typed getters need matching column types: anNo and anNoAdd must
                            // be int, anPlanQty and PreKolicina decimal, and the text columns
                            // strings, or the getter throws InvalidCastException.
                            while (dataReader.Read())
                            {
                                // Every listed column must be present in the result, or GetOrdinal
                                // throws, which the call passes on. Null text becomes
                                // empty, null numbers become 0, and null quantities stay null.
                                items.Add(new TransferStatistic
                                {
                                    PositionShort = !dataReader.IsDBNull(dataReader.GetOrdinal("anNo")) ? dataReader.GetInt32(dataReader.GetOrdinal("anNo")) : 0,
                                    PositionOn = !dataReader.IsDBNull(dataReader.GetOrdinal("anNoAdd")) ? dataReader.GetInt32(dataReader.GetOrdinal("anNoAdd")) : 0,
                                    DocumentOn = !dataReader.IsDBNull(dataReader.GetOrdinal("acKeyAdd")) ? dataReader.GetString(dataReader.GetOrdinal("acKeyAdd")) : string.Empty,
                                    Ident = !dataReader.IsDBNull(dataReader.GetOrdinal("acIdent")) ? dataReader.GetString(dataReader.GetOrdinal("acIdent")) : string.Empty,
                                    Title = !dataReader.IsDBNull(dataReader.GetOrdinal("acName")) ? dataReader.GetString(dataReader.GetOrdinal("acName")) : string.Empty,
                                    RequiredQuantity = !dataReader.IsDBNull(dataReader.GetOrdinal("anPlanQty")) ? dataReader.GetDecimal(dataReader.GetOrdinal("anPlanQty")) : (decimal?)null,
                                    AddedQuantity = !dataReader.IsDBNull(dataReader.GetOrdinal("PreKolicina")) ? dataReader.GetDecimal(dataReader.GetOrdinal("PreKolicina")) : (decimal?)null,
                                    UM = !dataReader.IsDBNull(dataReader.GetOrdinal("acUM")) ? dataReader.GetString(dataReader.GetOrdinal("acUM")) : string.Empty,
                                    Comment = !dataReader.IsDBNull(dataReader.GetOrdinal("acComment")) ? dataReader.GetString(dataReader.GetOrdinal("acComment")) : string.Empty,
                                    MessageType = !dataReader.IsDBNull(dataReader.GetOrdinal("acTransferType")) ? dataReader.GetString(dataReader.GetOrdinal("acTransferType")) : string.Empty,
                                });
                            }
                        }
                    }

                    return items;
                }
            }
            catch (Exception)
            {
                // A bare throw passes the exception on with its original stack trace.
                throw;
            }
        }
    }
}
