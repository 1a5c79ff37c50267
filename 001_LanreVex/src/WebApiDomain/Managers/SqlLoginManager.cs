/*
 * Manages SQL Server logins and in-database permissions by running raw commands and stored
 * procedures on the SuperUserDbContext connection. It checks whether a login exists, creates,
 * drops and re-passwords logins, grants database access and db_owner membership, and writes
 * security, document-type and authorization rows for a principal. Each method builds its own
 * command on the context's connection and opens that connection only when it is not already open.
 * Methods that read a procedure's return code report success as true only when that code is 0.
 */
namespace LanreVex.WebApiDomain.Managers
{
    using System.Data.Common;
    using System.Data;
    using System.Data.SqlClient;
    using System;
    using Microsoft.EntityFrameworkCore;
    using LanreVex.WebApiDomain.Managers.Interfaces;
    using LanreVex.WebApiDomain.Models;
    using LanreVex.WebApi.Contracts.Enums;
    using System.Collections.Generic;
    using System.Linq;
    using LanreVex.WebApiDomain.Helpers;

    public class SqlLoginManager : ISqlLoginManager
    {
        /// <summary>
        /// Supplies the database connection shared by every command here; the methods never dispose
        /// the connection itself, only their commands.
        /// </summary>
        protected readonly SuperUserDbContext _context;

        public SqlLoginManager(SuperUserDbContext context)
        {
            _context = context;
        }

        public bool LoginExists(string username)
        {
            using (DbCommand cmd = _context.Database.GetDbConnection().CreateCommand())
            {
                // Counts matching rows in master.dbo.syslogins, so any count above zero means a
                // server login with this name exists; the name goes in as a parameter, not spliced
                // into the SQL.
                cmd.CommandText = "select count(*) from master.dbo.syslogins where name = @username";
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.Parameters.Add(new SqlParameter("@username", username));
                if (cmd.Connection.State != ConnectionState.Open)
                {
                    cmd.Connection.Open();
                }
                return System.Convert.ToInt32(cmd.ExecuteScalar()) > 0;
            }
        }
        
        public void Add(string userId, string password, bool paWeb)
        {
            using (DbCommand cmd = _context.Database.GetDbConnection().CreateCommand())
            {
                cmd.CommandText = "ppa_login_create";
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.Parameters.Add(new SqlParameter("@p_name", userId));
                // The plain password is passed through SqlPasswordHelper.FullPasswordEncrypt with
                // the paWeb flag before it is sent. The hashed and must-change flags are sent as
                // false. No return code is read, so a failure shows up only as an exception.
                cmd.Parameters.Add(new SqlParameter("@p_password", SqlPasswordHelper.FullPasswordEncrypt(password, paWeb)));
                cmd.Parameters.Add(new SqlParameter("@p_password_hashed", false));
                cmd.Parameters.Add(new SqlParameter("@p_password_must_change", false));
                if (cmd.Connection.State != ConnectionState.Open)
                {
                    cmd.Connection.Open();
                }
                cmd.ExecuteNonQuery();
            }
        }

        public bool Delete(string userId)
        {
            using (DbCommand cmd = _context.Database.GetDbConnection().CreateCommand())
            {
                cmd.CommandText = "pPA_SysSQLLoginDrop";
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.Parameters.Add(new SqlParameter("@snUserID", userId));
                // A ReturnValue parameter captures the procedure's RETURN code. Convert.ToBoolean
                // turns 0 into false and any other code into true, so negating it makes the method
                // return true only for code 0; for example, a return of 1 gives false.
                var returnParameter = new SqlParameter
                {
                    ParameterName = "@retVal",
                    SqlDbType = SqlDbType.SmallInt,
                    Direction = ParameterDirection.ReturnValue
                };
                cmd.Parameters.Add(returnParameter);
                if (cmd.Connection.State != ConnectionState.Open)
                {
                    cmd.Connection.Open();
                }
                cmd.ExecuteNonQuery();
                var result = returnParameter.Value;
                return !Convert.ToBoolean(result);
            }
        }

        public bool ChangePassword(string userId, string oldPassword, string newPassword, bool paWeb, bool OldPassSeltatixWeb)
        {
            using (DbCommand cmd = _context.Database.GetDbConnection().CreateCommand())
            {
                cmd.CommandText = "pPA_SysSQLLoginPswdChange";
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.Parameters.Add(new SqlParameter("@snUserID", userId));
                // The old and new passwords are encoded separately, the old one with
                // OldPassSeltatixWeb and the new one with paWeb, so the two can use different
                // encoding modes. The result uses the same rule as Delete: true only when the
                // return code is 0.
                cmd.Parameters.Add(new SqlParameter("@snPasswdOld", SqlPasswordHelper.FullPasswordEncrypt(oldPassword, OldPassSeltatixWeb)));
                cmd.Parameters.Add(new SqlParameter("@snPasswd", SqlPasswordHelper.FullPasswordEncrypt(newPassword, paWeb)));
                var returnParameter = new SqlParameter
                {
                    ParameterName = "@retVal",
                    SqlDbType = SqlDbType.SmallInt,
                    Direction = ParameterDirection.ReturnValue
                };
                cmd.Parameters.Add(returnParameter);
                if (cmd.Connection.State != ConnectionState.Open)
                {
                    cmd.Connection.Open();
                }
                cmd.ExecuteNonQuery();
                var result = returnParameter.Value;
                return !Convert.ToBoolean(result);
            }
            
        }

        public bool GrantDbAccess(string userId)
        {
            using (DbCommand cmd = _context.Database.GetDbConnection().CreateCommand())
            {
                cmd.CommandText = "sp_grantdbaccess";
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                // Grants the login access to the database the connection points at. It returns
                // true only when the procedure's return code is 0.
                cmd.Parameters.Add(new SqlParameter("@loginame", userId));
                var returnParameter = new SqlParameter
                {
                    ParameterName = "@retVal",
                    SqlDbType = SqlDbType.SmallInt,
                    Direction = ParameterDirection.ReturnValue
                };
                cmd.Parameters.Add(returnParameter);
                if (cmd.Connection.State != ConnectionState.Open)
                {
                    cmd.Connection.Open();
                }
                cmd.ExecuteNonQuery();
                var result = returnParameter.Value;
                return !Convert.ToBoolean(result);
            }
        }

        public bool AddDbRole(string userId)
        {
            using (DbCommand cmd = _context.Database.GetDbConnection().CreateCommand())
            {
                cmd.CommandText = "sp_addrolemember";
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                // Always adds the user to the fixed db_owner role. It returns true only when the
                // return code is 0.
                cmd.Parameters.Add(new SqlParameter("@rolename", "db_owner"));
                cmd.Parameters.Add(new SqlParameter("@membername", userId));
                var returnParameter = new SqlParameter
                {
                    ParameterName = "@retVal",
                    SqlDbType = SqlDbType.SmallInt,
                    Direction = ParameterDirection.ReturnValue
                };
                cmd.Parameters.Add(returnParameter);
                if (cmd.Connection.State != ConnectionState.Open)
                {
                    cmd.Connection.Open();
                }
                cmd.ExecuteNonQuery();
                var result = returnParameter.Value;
                return !Convert.ToBoolean(result);
            }
        }

        public void CopySecurity(int userId)
        {
            using (DbCommand cmd = _context.Database.GetDbConnection().CreateCommand())
            {
                cmd.CommandText = "ppa_security_insert";
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                // Sends the user id as the principal with principal type false and permission
                // true; the procedure's result is not read.
                cmd.Parameters.Add(new SqlParameter("@p_principal_id", userId));
                cmd.Parameters.Add(new SqlParameter("@p_principal_type", false));
                cmd.Parameters.Add(new SqlParameter("@p_permission", true));
                if (cmd.Connection.State != ConnectionState.Open)
                {
                    cmd.Connection.Open();
                }
                cmd.ExecuteNonQuery();
            }
        }
        
        public void CopyDocTypeSecurity(int userId)
        {
            using (DbCommand cmd = _context.Database.GetDbConnection().CreateCommand())
            {
                cmd.CommandText = "ppa_document_type_security_save";
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                // Entity, name, kind, type, document type and parent are sent as database NULL, so
                // the row is not tied to a specific document type. Every select, update, delete,
                // confirmation, hard-allocation, owner, ledger-delete and overpayment flag is
                // granted, and the licence value is fixed at "MF".
                cmd.Parameters.Add(new SqlParameter("@p_entity_id", DBNull.Value));
                cmd.Parameters.Add(new SqlParameter("@p_principal_id", userId));
                cmd.Parameters.Add(new SqlParameter("@p_principal_type", false));
                cmd.Parameters.Add(new SqlParameter("@p_entity_name", DBNull.Value));
                cmd.Parameters.Add(new SqlParameter("@p_kind_id", DBNull.Value));
                cmd.Parameters.Add(new SqlParameter("@p_type", DBNull.Value));
                cmd.Parameters.Add(new SqlParameter("@p_type_of_doc", DBNull.Value));
                cmd.Parameters.Add(new SqlParameter("@p_inherited", false));
                cmd.Parameters.Add(new SqlParameter("@p_permission_select", true));
                cmd.Parameters.Add(new SqlParameter("@p_permission_update", true));
                cmd.Parameters.Add(new SqlParameter("@p_permission_delete", true));
                // 32767 is short.MaxValue, the same update period that UpdatePermissions sends.
                cmd.Parameters.Add(new SqlParameter("@p_permission_update_period", (object)32767));
                cmd.Parameters.Add(new SqlParameter("@p_permission_confirmation", true));
                cmd.Parameters.Add(new SqlParameter("@p_permission_confirmed_select", true));
                cmd.Parameters.Add(new SqlParameter("@p_permission_confirmed_update", true));
                cmd.Parameters.Add(new SqlParameter("@p_permission_confirmed_delete", true));
                cmd.Parameters.Add(new SqlParameter("@p_permission_hardalloc_select", true));
                cmd.Parameters.Add(new SqlParameter("@p_permission_hardalloc_update", true));
                cmd.Parameters.Add(new SqlParameter("@p_permission_hardalloc_delete", true));
                cmd.Parameters.Add(new SqlParameter("@p_permission_owner_confirmation", true));
                cmd.Parameters.Add(new SqlParameter("@p_permission_owner_confirmed_update", true));
                cmd.Parameters.Add(new SqlParameter("@p_permission_owner_confirmed_delete", true));
                cmd.Parameters.Add(new SqlParameter("@p_permission_owner_select", true));
                cmd.Parameters.Add(new SqlParameter("@p_permission_owner_update", true));
                cmd.Parameters.Add(new SqlParameter("@p_permission_owner_delete", true));
                cmd.Parameters.Add(new SqlParameter("@p_permission_ledger_item_delete", true));
                cmd.Parameters.Add(new SqlParameter("@p_permission_over_payment_allowed", true));
                cmd.Parameters.Add(new SqlParameter("@p_parent_authorization", DBNull.Value));
                cmd.Parameters.Add(new SqlParameter("@p_licence", "MF"));
                if (cmd.Connection.State != ConnectionState.Open)
                {
                    cmd.Connection.Open();
                }
                cmd.ExecuteNonQuery();
            }
        }

        public void UpdatePermissions(int userId, IEnumerable<string> activePermissions)
        {
            // Walks the fixed Permissions.DefaultPermissions list, not activePermissions. Every
            // default permission is written, granted when it appears in activePermissions and
            // revoked otherwise. Entries in activePermissions that are not defaults are ignored.
            foreach (var permission in Permissions.DefaultPermissions)
            {
                bool hasRight = activePermissions.Contains(permission);
                // Permissions starting with "SELTATIX" get a parent derived by MakeUpParent; every
                // other permission gets the fixed parent "SIFPARTSUBJDELAVTOGDPR".
                object parentPermission = permission.StartsWith("SELTATIX") ? MakeUpParent(permission) : "SIFPARTSUBJDELAVTOGDPR";

                // "SIFDASH" is the one exception to the fixed parent and is placed under
                // "ANALYTICS" instead.
                if (permission == "SIFDASH")
                {
                    parentPermission = "ANALYTICS";
                }

                // Each permission gets its own command and procedure call, so one call is made per
                // default permission. An exception part-way leaves the earlier permissions already
                // saved.
                using (DbCommand cmd = _context.Database.GetDbConnection().CreateCommand())
                {
                    cmd.CommandText = "ppa_authorization_security_save";
                    cmd.CommandType = System.Data.CommandType.StoredProcedure;
                    cmd.Parameters.Add(new SqlParameter("@p_authorization", permission));
                    cmd.Parameters.Add(new SqlParameter("@p_principal_id", userId));
                    cmd.Parameters.Add(new SqlParameter("@p_principal_type", false));
                    cmd.Parameters.Add(new SqlParameter("@p_parent_id", parentPermission));
                    cmd.Parameters.Add(new SqlParameter("@p_acquired", false));
                    cmd.Parameters.Add(new SqlParameter("@p_inherited", false));
                    // Select, update and delete are all set to the same hasRight value, so a
                    // permission is granted or revoked as a whole.
                    cmd.Parameters.Add(new SqlParameter("@p_permission_select", hasRight));
                    cmd.Parameters.Add(new SqlParameter("@p_permission_update", hasRight));
                    cmd.Parameters.Add(new SqlParameter("@p_permission_delete", hasRight));
                    cmd.Parameters.Add(new SqlParameter("@p_permission_update_period", short.MaxValue));
                    if (cmd.Connection.State != ConnectionState.Open)
                    {
                        cmd.Connection.Open();
                    }
                    cmd.ExecuteNonQuery();
                }
            }
        }

        private object MakeUpParent(string permission)
        {
            // "SELTATIX_TRANSFER" has no parent and returns database NULL.
            if (permission == "SELTATIX_TRANSFER")
            {
                return System.DBNull.Value;
            }
            // Multi-word segments are first joined without underscores so the split below treats
            // each as one segment. The final segment is then dropped and the underscores are
            // restored.
            permission = permission
                .Replace("MATERIAL_BUSINESS", "MATERIALBUSINESS")
                .Replace("TRAVEL_ORDERS", "TRAVELORDERS")
                .Replace("TIME_RECORDS", "TIMERECORDS")
                .Replace("TIME_PRODUCTION", "TIMEPRODUCTION");
            // Worked example: "SELTATIX_TIME_RECORDS_EDIT" becomes "SELTATIX_TIMERECORDS_EDIT",
            // splits into three parts, keeps the first two as "SELTATIX_TIMERECORDS" and ends as
            // "SELTATIX_TIME_RECORDS". A permission with no underscore keeps zero parts and yields
            // an empty string.
            var array = permission.Split("_");
            permission = String.Join("_", array, 0, array.Length - 1)
                .Replace("MATERIALBUSINESS", "MATERIAL_BUSINESS")
                .Replace("TRAVELORDERS", "TRAVEL_ORDERS")
                .Replace("TIMERECORDS", "TIME_RECORDS")
                .Replace("TIMEPRODUCTION", "TIME_PRODUCTION");
            return permission;
        }
    }
}
