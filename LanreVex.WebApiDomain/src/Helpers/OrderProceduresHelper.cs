/*
 * Runs a caller-supplied SQL text on a given connection and turns each row of the result into a
 * TransferStatistic by reading fixed column names. The connection is opened here if it is not
 * already open, and it is never closed here, so the caller keeps ownership of its lifetime. NULL
 * columns become 0 for integers, an empty string for text, and null for the two quantities.
 */
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using Newtonsoft.Json.Linq;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.ProcedureModels;
using System.Data;
using System.Data.Common;

namespace LanreVex.WebApiDomain.Helpers
{
    /// <summary>
    /// Helper methods for Stored Procedures parameters
    /// </summary>
    internal class OrderProceduresHelper
    {
        /// <summary>
        /// The result set must contain every column read below. GetOrdinal throws if any one is
        /// missing, even when it is not needed.
        /// </summary>
        public static List<TransferStatistic> GetTransferStatisticItemsWithSelect(DbConnection conn, string script)
        {
            try
            {
                using (var dbCommand = conn.CreateCommand())
                {
                    dbCommand.CommandText = script;
                    // If the connection is already open, it is reused as it is. This keeps a
                    // connection that an EF context has opened from being opened a second time.
                    if (dbCommand.Connection.State != ConnectionState.Open)
                    {
                        dbCommand.Connection.Open();
                    }

                    List <TransferStatistic> transferStatistics = [];
                    using (var dataReader = dbCommand.ExecuteReader())
                    {
                        // A result with no rows skips the loop, so the caller gets an empty list
                        // and never null.
                        if (dataReader.HasRows)
                        {
                            while (dataReader.Read())
                            {
                                // The integer columns must come back as int, because GetInt32 does
                                // not widen or narrow and other types throw. The quantities stay
                                // null on NULL, so a missing value can be told apart from a real
                                // 0.
                                transferStatistics.Add(new TransferStatistic()
                                {
                                    PositionShort = !dataReader.IsDBNull(dataReader.GetOrdinal("anNo")) ? dataReader.GetInt32(dataReader.GetOrdinal("anNo")) : 0,
                                    PositionOn = !dataReader.IsDBNull(dataReader.GetOrdinal("anNoAdd")) ? dataReader.GetInt32(dataReader.GetOrdinal("anNoAdd")) : 0,
                                    DocumentOn = !dataReader.IsDBNull(dataReader.GetOrdinal("acKeyAdd")) ? dataReader.GetString(dataReader.GetOrdinal("acKeyAdd")) : string.Empty,
                                    Ident = !dataReader.IsDBNull(dataReader.GetOrdinal("acIdent")) ? dataReader.GetString(dataReader.GetOrdinal("acIdent")) : string.Empty,
                                    Title = !dataReader.IsDBNull(dataReader.GetOrdinal("acName")) ? dataReader.GetString(dataReader.GetOrdinal("acName")) : string.Empty,
                                    RequiredQuantity = !dataReader.IsDBNull(dataReader.GetOrdinal("anPlanQty")) ? dataReader.GetDecimal(dataReader.GetOrdinal("anPlanQty")) : null,
                                    AddedQuantity = !dataReader.IsDBNull(dataReader.GetOrdinal("PreKolicina")) ? dataReader.GetDecimal(dataReader.GetOrdinal("PreKolicina")) : null,
                                    UM = !dataReader.IsDBNull(dataReader.GetOrdinal("acUM")) ? dataReader.GetString(dataReader.GetOrdinal("acUM")) : string.Empty,
                                    Comment = !dataReader.IsDBNull(dataReader.GetOrdinal("acComment")) ? dataReader.GetString(dataReader.GetOrdinal("acComment")) : string.Empty,
                                    MessageType = !dataReader.IsDBNull(dataReader.GetOrdinal("acTransferType")) ? dataReader.GetString(dataReader.GetOrdinal("acTransferType")) : string.Empty
                                });
                            }
                        }
                    }
                    return transferStatistics;
                }
            }
            catch (Exception)
            {
                // The bare throw rethrows the exception with its stack trace unchanged.
                throw;
            }
        }
    }
}
