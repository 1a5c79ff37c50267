/*
 * Runs administration for SQL Server logins, database users, role membership and application
 * permission rows, sending raw ADO.NET commands over the connection that the injected EF context
 * owns. Every method builds its own command on that shared connection and opens the connection
 * only if it is not already open. Nothing closes the connection, so it stays open for later calls
 * and lives as long as the context. The stored-procedure wrappers that read a return value report
 * success only when the procedure returns zero. Add creates the server login, which
 * sp_grantdbaccess in GrantDbAccess needs before it can map that login into the current database.
 */
using System.Data;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApi.Contracts.Enums;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers;

public class SqlLoginManager : ISqlLoginManager
{
    /// <summary>
    /// Source of the single DbConnection that every command in this class reuses; commands run
    /// directly on it rather than through EF change tracking.
    /// </summary>
    protected readonly SuperUserDbContext _context;

    public SqlLoginManager(SuperUserDbContext context)
    {
        _context = context;
    }

    /// <summary>
    /// Checks server-level logins in master's compatibility view, so the result does not depend on
    /// which database the context points at; any count above zero means the login exists.
    /// </summary>
    public bool LoginExists(string username)
    {
        using (var cmd = _context.Database.GetDbConnection().CreateCommand())
        {
            cmd.CommandText = "select count(*) from master.dbo.syslogins where name = @username";
            cmd.CommandType = CommandType.Text;
            cmd.Parameters.Add(new SqlParameter("@username", username));
            // Opens the connection only when needed, because opening an already open connection
            // throws; the connection is deliberately left open afterwards for the next command.
            if (cmd.Connection.State != ConnectionState.Open)
            {
                cmd.Connection.Open();
            }

            var exists = Convert.ToInt32(cmd.ExecuteScalar()) > 0;
            return exists;
        }
    }

    /// <summary>
    /// Unlike LoginExists, this checks principals of the current database only, so a login can
    /// exist on the server while this returns false until GrantDbAccess has mapped it.
    /// </summary>
    public bool DbLoginExists(string username)
    {
        using (var cmd = _context.Database.GetDbConnection().CreateCommand())
        {
            cmd.CommandText = "select count(*) from sys.database_principals where name = @username";
            cmd.CommandType = CommandType.Text;
            cmd.Parameters.Add(new SqlParameter("@username", username));
            if (cmd.Connection.State != ConnectionState.Open)
            {
                cmd.Connection.Open();
            }

            var exists = Convert.ToInt32(cmd.ExecuteScalar()) > 0;
            return exists;
        }
    }

    /// <summary>
    /// Creates the login through a stored procedure, passing the password after SqlPasswordHelper
    /// transforms it according to the paWeb flag. Neither a result nor a return value is read, so
    /// failure shows up only as an exception from ExecuteNonQuery.
    /// </summary>
    public void Add(string userId, string password, bool paWeb)
    {
        using (var cmd = _context.Database.GetDbConnection().CreateCommand())
        {
            cmd.CommandText = "ppa_login_create";
            cmd.CommandType = CommandType.StoredProcedure;

            cmd.Parameters.Add(new SqlParameter("@p_name", userId));
            cmd.Parameters.Add(new SqlParameter("@p_password",
                LanreVex.WebApiDomain.Helpers.SqlPasswordHelper.FullPasswordEncrypt(password, paWeb)));
            // Both flags are sent as false: the value passed is not treated as already hashed, and
            // the new login is not forced to change its password.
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
        using (var cmd = _context.Database.GetDbConnection().CreateCommand())
        {
            cmd.CommandText = "pPA_SysSQLLoginDrop";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Parameters.Add(new SqlParameter("@snUserID", userId));

            // Captures the procedure's RETURN value. It is only populated after ExecuteNonQuery
            // completes, which is why it is read after the call.
            var retValParam = new SqlParameter()
            {
                ParameterName = "@retVal",
                SqlDbType = SqlDbType.SmallInt,
                Direction = ParameterDirection.ReturnValue
            };
            cmd.Parameters.Add(retValParam);

            if (cmd.Connection.State != ConnectionState.Open)
            {
                cmd.Connection.Open();
            }

            cmd.ExecuteNonQuery();
            // Convert.ToBoolean maps any nonzero return to true, so the negation yields true only
            // for a zero return. For example, a return of 2 also produces false.
            bool retValue = Convert.ToBoolean(retValParam.Value);

            return !retValue;
            // 1 means failure
        }
    }

    /// <summary>
    /// The old and new passwords are encoded with separate flags (OldPassSeltatixWeb and paWeb), so
    /// a change can move a login from one encoding mode to the other. The old value must be encoded
    /// the same way as when it was set, or the procedure's comparison will not match.
    /// </summary>
    public bool ChangePassword(string userId, string oldPassword, string newPassword, bool paWeb, bool OldPassSeltatixWeb)
    {
        using (var cmd = _context.Database.GetDbConnection().CreateCommand())
        {
            cmd.CommandText = "pPA_SysSQLLoginPswdChange";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Parameters.Add(new SqlParameter("@snUserID", userId));
            cmd.Parameters.Add(new SqlParameter("@snPasswdOld", SqlPasswordHelper.FullPasswordEncrypt(oldPassword, OldPassSeltatixWeb)));
            cmd.Parameters.Add(new SqlParameter("@snPasswd", SqlPasswordHelper.FullPasswordEncrypt(newPassword, paWeb)));

            var retValParam = new SqlParameter()
            {
                ParameterName = "@retVal",
                SqlDbType = SqlDbType.SmallInt,
                Direction = ParameterDirection.ReturnValue
            };
            cmd.Parameters.Add(retValParam);

            if (cmd.Connection.State != ConnectionState.Open)
            {
                cmd.Connection.Open();
            }

            cmd.ExecuteNonQuery();
            bool retValue = Convert.ToBoolean(retValParam.Value);

            return !retValue;
            // 1 means failure
        }
    }

    public bool GrantDbAccess(string userId)
    {
        using (var cmd = _context.Database.GetDbConnection().CreateCommand())
        {
            // sp_grantdbaccess is the SQL Server system procedure that creates a database user for
            // an existing login in the current database.
            cmd.CommandText = "sp_grantdbaccess";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Parameters.Add(new SqlParameter("@loginame", userId));

            var retValParam = new SqlParameter()
            {
                ParameterName = "@retVal",
                SqlDbType = SqlDbType.SmallInt,
                Direction = ParameterDirection.ReturnValue
            };
            cmd.Parameters.Add(retValParam);

            if (cmd.Connection.State != ConnectionState.Open)
            {
                cmd.Connection.Open();
            }

            cmd.ExecuteNonQuery();
            bool retValue = Convert.ToBoolean(retValParam.Value);

            return !retValue;
            // 1 means failure
        }
    }

    /// <summary>
    /// Always targets the fixed role PAUserRole and always adds, because the private helper's
    /// addRole defaults to true.
    /// </summary>
    public bool AddDbRole(string userId)
    {
        return this.SysAddDelRoleMember(userId, "PAUserRole");
    }

    private bool SysAddDelRoleMember(string userId, string role, bool addRole = true)
    {
        using (var cmd = _context.Database.GetDbConnection().CreateCommand())
        {
            cmd.CommandText = "pPA_SysAddDelRoleMember";
            cmd.CommandType = CommandType.StoredProcedure;
            // The procedure expects a character flag rather than a bit: "T" when adding, "F" when
            // addRole is false.
            cmd.Parameters.Add(new SqlParameter("@cIsRole", addRole ? "T" : "F"));
            cmd.Parameters.Add(new SqlParameter("@cRole", role));
            cmd.Parameters.Add(new SqlParameter("@cUserID", userId));

            var retValParam = new SqlParameter()
            {
                ParameterName = "@retVal",
                SqlDbType = SqlDbType.SmallInt,
                Direction = ParameterDirection.ReturnValue
            };
            cmd.Parameters.Add(retValParam);

            if (cmd.Connection.State != ConnectionState.Open)
            {
                cmd.Connection.Open();
            }

            cmd.ExecuteNonQuery();
            bool retValue = Convert.ToBoolean(retValParam.Value);

            return !retValue;
            // 1 means failure
        }
    }

    /// <summary>
    /// Inserts one security row for the given numeric principal id with principal type false and
    /// permission true. It has no return value check, so only exceptions signal failure.
    /// </summary>
    public void CopySecurity(int userId)
    {
        using (var cmd = _context.Database.GetDbConnection().CreateCommand())
        {
            cmd.CommandText = "ppa_security_insert";
            cmd.CommandType = CommandType.StoredProcedure;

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

    /// <summary>
    /// Saves a document-type security row for the principal with every entity selector passed as
    /// DBNull and every permission flag set to true.
    /// </summary>
    public void CopyDocTypeSecurity(int userId)
    {
        using (var cmd = _context.Database.GetDbConnection().CreateCommand())
        {
            cmd.CommandText = "ppa_document_type_security_save";
            cmd.CommandType = CommandType.StoredProcedure;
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
            // 32767 equals short.MaxValue. It is passed here as an int, so SqlParameter infers an
            // Int type, whereas the permission methods below cast it to short and get SmallInt.
            cmd.Parameters.Add(new SqlParameter("@p_permission_update_period", 32767));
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

    /// <summary>
    /// Rewrites the permissions listed for permissionsType for one principal, one procedure call
    /// per permission. Each permission's select, update and delete flags are set together to
    /// whether its name appears in activePermissions. Names in activePermissions that are not in
    /// the type's list are ignored, and permissions outside the list are left untouched. For
    /// example, list {A, B} with active {B} saves A with all flags false and B with all flags true.
    /// </summary>
    public void UpdatePermissions(int userId, IEnumerable<string> activePermissions, string permissionsType = nameof(Permissions.DefaultPermissions))
    {
        // Loads the matching function rows once, before the loop, so each iteration needs no extra
        // query to find its parent id.
        var permissions = _context.TPaSetAuthoFunc.Where(f => Permissions.GetPermissions(permissionsType).Any(x => x == f.AcFunction)).ToList();
        foreach (var f in Permissions.GetPermissions(permissionsType))
        {
            // activePermissions must not be null, because Contains on a null sequence throws.
            var active = activePermissions.Contains(f);
            // Single throws when a listed permission has no row in TPaSetAuthoFunc or has more
            // than one, which stops the loop part way after earlier permissions are already saved.
            var permission = permissions.Where(p => p.AcFunction == f).Single();
            using (var cmd = _context.Database.GetDbConnection().CreateCommand())
            {
                cmd.CommandText = "ppa_authorization_security_save";
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add(new SqlParameter("@p_authorization", permission.AcFunction));
                cmd.Parameters.Add(new SqlParameter("@p_principal_id", userId));
                cmd.Parameters.Add(new SqlParameter("@p_principal_type", false));
                // The parent id comes from the stored row's AcFuncAbove, not from the caller, so
                // the hierarchy matches the table.
                cmd.Parameters.Add(new SqlParameter("@p_parent_id", permission.AcFuncAbove));
                cmd.Parameters.Add(new SqlParameter("@p_acquired", false));
                cmd.Parameters.Add(new SqlParameter("@p_inherited", false));
                cmd.Parameters.Add(new SqlParameter("@p_permission_select", active));
                cmd.Parameters.Add(new SqlParameter("@p_permission_update", active));
                cmd.Parameters.Add(new SqlParameter("@p_permission_delete", active));
                cmd.Parameters.Add(new SqlParameter("@p_permission_update_period", (short)32767));

                if (cmd.Connection.State != ConnectionState.Open)
                {
                    cmd.Connection.Open();
                }

                cmd.ExecuteNonQuery();
            }
        }

    }

    /// <summary>
    /// Same procedure as UpdatePermissions but for one permission. The caller supplies the parent
    /// id and each of the three flags separately, so they may differ from one another.
    /// </summary>
    public void UpdatePermission(int userId, string permissionId, string permissionParentId, bool canSelect, bool canUpdate, bool canDelete)
    {
        using (var cmd = _context.Database.GetDbConnection().CreateCommand())
        {
            cmd.CommandText = "ppa_authorization_security_save";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Parameters.Add(new SqlParameter("@p_authorization", permissionId));
            cmd.Parameters.Add(new SqlParameter("@p_principal_id", userId));
            cmd.Parameters.Add(new SqlParameter("@p_principal_type", false));
            cmd.Parameters.Add(new SqlParameter("@p_parent_id", permissionParentId));
            cmd.Parameters.Add(new SqlParameter("@p_acquired", false));
            cmd.Parameters.Add(new SqlParameter("@p_inherited", false));
            cmd.Parameters.Add(new SqlParameter("@p_permission_select", canSelect));
            cmd.Parameters.Add(new SqlParameter("@p_permission_update", canUpdate));
            cmd.Parameters.Add(new SqlParameter("@p_permission_delete", canDelete));
            cmd.Parameters.Add(new SqlParameter("@p_permission_update_period", (short)32767));

            if (cmd.Connection.State != ConnectionState.Open)
            {
                cmd.Connection.Open();
            }

            cmd.ExecuteNonQuery();
        }
    }
}
