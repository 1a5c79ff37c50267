/*
 * Runs SQL text or stored procedures on a shared DbConnection and wraps the fixed-asset procedures
 * in named methods. Each wrapper builds a parameter dictionary, maps bool flags to "T" or "F", and
 * calls ExecCmd, which turns every failure into a false result. ExecCmd opens the connection if
 * needed and never closes it, so a # temp table created through it stays available to later
 * commands on that connection.
 */
using Microsoft.Data.SqlClient;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace LanreVex.WebApiDomain.Helpers
{
    public class InventoryFixedAssetsCmdHelper
    {
        /// <summary>
        /// Returns true once ExecuteNonQuery completes, whatever the row count, and false on any
        /// exception, including failures while building the command or opening the connection; the
        /// exception itself is discarded.
        /// </summary>
        public static bool ExecCmd(DbConnection conn, string cmd, Dictionary<string, object>? cmdParams = null, CommandType cmdType = CommandType.Text, List<SqlParameter>? outParams = null)
        {
            try
            {
                using (DbCommand dbCmd = conn.CreateCommand())
                {
                    dbCmd.CommandText = cmd;
                    dbCmd.CommandType = cmdType;

                    if (cmdParams != null)
                    {
                        foreach (var param in cmdParams)
                        {
                            // Dictionary keys become parameter names exactly as given, so callers
                            // include the @ prefix.
                            dbCmd.Parameters.Add(new SqlParameter(param.Key, param.Value));
                        }
                    }
                    if (outParams != null)
                    {
                        foreach (var param in outParams)
                        {
                            // Direction is set on the caller's own SqlParameter objects, so the
                            // caller can read their Value after the call.
                            param.Direction = ParameterDirection.Output;
                            dbCmd.Parameters.Add(param);
                        }
                    }

                    if (dbCmd.Connection.State != ConnectionState.Open)
                    {
                        dbCmd.Connection.Open();
                    }

                    dbCmd.ExecuteNonQuery();
                    return true;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        public static bool FaInventNoFillTyp(DbConnection conn, string acKey, bool fill, int userId)
        {
            string cmd = "pHE_FaInventNo_FillTyp";
            var cmdParams = new Dictionary<string, object>()
                    {
                        { "@cKljuc", acKey },
                        { "@cNapolni", fill ? "T" : "F" },
                        { "@nUserId", userId},
                    };

            return ExecCmd(conn, cmd, cmdParams, CommandType.StoredProcedure);
        }

        public static bool FAMoveFromCountFill(DbConnection conn, string acType, string acKey, bool fillDeptCostDrv, bool delete)
        {
            string cmd = "pDE_FAMoveFromCountFill";
            var cmdParams = new Dictionary<string, object>()
                    {
                        { "@p_cType", acType },
                        { "@p_cKey", acKey },
                        { "@p_cFillDeptCostDrv", fillDeptCostDrv ? "T" : "F" },
                        { "@p_cDelete", delete ? "T" : "F" },
                    };

            return ExecCmd(conn, cmd, cmdParams, CommandType.StoredProcedure);
        }

        public static bool FaNewFromInv(DbConnection conn, string acType, string acKey, string inventNumFirst, string inventNumLast)
        {
            string cmd = "pDE_FaNewFromInv";
            var cmdParams = new Dictionary<string, object>()
            {
                { "@p_cFAType", acType },
                { "@p_cKey", acKey },
                { "@p_cInventNum1", inventNumFirst },
                { "@p_cInventNumLast", inventNumLast },
            };

            return ExecCmd(conn, cmd, cmdParams, CommandType.StoredProcedure);
        }

        public static bool FAInventExport(DbConnection conn, string acType, bool exportLiquidatedFA)
        {
            string cmd = "pDE_FAInventExport";
            var cmdParams = new Dictionary<string, object>()
                    {
                        { "@p_cFaType", acType },
                        { "@p_cExportLiq", exportLiquidatedFA ? "T" : "F" },
                    };

            return ExecCmd(conn, cmd, cmdParams, CommandType.StoredProcedure); 
        }

        public static string? FAInventImport(DbConnection conn, string acKey, string acType, bool groupFA)
        {
            // Created here and passed in, so its Value can still be read once ExecCmd returns.
            var outputParams = new SqlParameter("@p_cError", SqlDbType.VarChar, 2000);
            var cmdParams = new Dictionary<string, object>()
            {
                { "@p_cKey", acKey },
                { "@p_cFAType", acType },
                { "@p_cGroupFA", groupFA ? "T" : "F" },
            };
            if (!ExecCmd(conn, "pDE_FAInventImport", cmdParams, CommandType.StoredProcedure, new List<SqlParameter> { outputParams }))
            {
                // If the output holds no string, such as DBNull, the as-cast yields null and the
                // fixed text is returned.
                return outputParams.Value as string ?? "pDE_FAInventImport failed";
            }
            return null;
        }
    }
}
