/*
 * Saves a user by calling the stored procedure ppa_user_save on the connection behind the Entity
 * Framework context, outside change tracking. SaveUser builds a map of parameter names to values
 * and passes it to ExecCmd. ExecCmd turns each entry into a SqlParameter and runs the command
 * without reading any results.
 */
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace LanreVex.WebApiDomain.Managers
{
    public class UserManager : IUserManager
    {
        private readonly PantheonDbContext _context;

        public UserManager(PantheonDbContext context)
        {
            this._context = context;
        }

        public void SaveUser(SELTATIXUserCreate user)
        {
            
            var conn = _context.Database.GetDbConnection();
            string cmdText = "ppa_user_save";
            // An id of -1 or 0 is sent as NULL, so Id 0 gives a NULL @p_user_id while Id 42 is
            // passed as 42. IsActive is sent as the single character T or F.
            Dictionary<string, object> parameters = new Dictionary<string, object>
            {
                { "@p_user_id", user.Id == -1 || user.Id == 0 ? null : user.Id },
                { "@p_contact_id", user.ContactQId == -1 || user.ContactQId == 0 ? null : user.ContactQId },
                { "@p_user_name", user.UserName },
                { "@p_lang_id", "" },
                { "@p_active", user.IsActive ? "T" : "F" },
                { "@p_license_server", null },
                { "@p_license_database", null },
                { "@p_profile", null },
                { "@p_additpersonmark", user.DisplayName },
                { "@p_code", string.Empty },
                { "@p_pin", null },
                { "@p_foreigner", string.Empty },
                { "@p_subject", user.Subject },
                { "@p_name", user.Name },
                { "@p_surName", user.Surname },
                { "@p_UserLicence", user.UserLicence }
            };

            ExecCmd(conn, cmdText, parameters, CommandType.StoredProcedure);
        }

        /// <summary>
        /// Builds and runs one command and disposes it afterwards. The connection belongs to the
        /// context and stays open if this method opened it.
        /// </summary>
        private void ExecCmd(DbConnection conn, string cmd, Dictionary<string, object> cmdParams = null, CommandType cmdType = CommandType.Text, List<SqlParameter> outParams = null)
        {
            using (DbCommand sproc = conn.CreateCommand())
            {
                sproc.CommandText = cmd;
                sproc.CommandType = cmdType;
                if (cmdParams != null)
                {
                    foreach (KeyValuePair<string, object> param in cmdParams)
                    {
                        // Null values are replaced with DBNull.Value because a SqlParameter whose
                        // Value is null is not sent, and the procedure would then see the
                        // parameter as missing.
                        sproc.Parameters.Add(new SqlParameter(param.Key, param.Value == null ? DBNull.Value : param.Value));
                    }
                }

                if (outParams != null)
                {
                    foreach (SqlParameter param in outParams)
                    {
                        // Output parameters have their direction forced, so the caller can read
                        // their Value from the same objects after the command runs.
                        param.Direction = ParameterDirection.Output;
                        sproc.Parameters.Add(param);
                    }
                }

                // Opens the connection only when it is closed, so a connection the context already
                // opened is reused.
                if (sproc.Connection.State != ConnectionState.Open)
                    sproc.Connection.Open();

                sproc.ExecuteNonQuery();
            }
        }
    }
}
