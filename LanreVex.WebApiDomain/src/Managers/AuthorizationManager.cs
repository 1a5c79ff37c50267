/*
 * Reads and changes user authorization data in the Pantheon database. Get runs the
 * ppa_all_authorization_report procedure through FromSqlRaw for one principal, with fixed parent
 * and licence codes. GetClaims maps rows of the acquired-security view for a user, restricted to a
 * named permission set, into flag objects, reading nulls as false or 0. GetPermissions loads
 * function rows by name. SetPermissionsTo calls ppa_security_save through ExecCmd, which reports
 * the outcome as a bool instead of throwing.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.Data.SqlClient;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Enums;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.ProcedureModels;
using System.Data;
using System.Data.Common;
using System.Threading.Tasks;
using System.Linq;
using System.Collections.Generic;
using System;

namespace LanreVex.WebApiDomain.Managers
{
    public class AuthorizationManager : BaseManager<PPaAllAuthorizationReport>, IAuthorizationManager
    {
        public AuthorizationManager(PantheonDbContext context) : base(context)
        {
        }

        /// <summary>
        /// Parameters are bound by name; the second procedure argument is the literal 0 written
        /// into the SQL text.
        /// </summary>
        public async Task<IEnumerable<PPaAllAuthorizationReport>> Get(int principalId) =>
            await Context.AuthorizationReport.FromSqlRaw("ppa_all_authorization_report @p_principal_id, 0, @p_parent, @p_licence_code",
                new SqlParameter("p_principal_id", principalId),
                new SqlParameter("p_parent", "SELTATIX"),
                new SqlParameter("p_licence_code", "MF")).ToListAsync();

        public List<PaUserAuthentication> GetClaims(int userId, string permissionsType = "DefaultPermissions")
        {
            // Only functions of the named permission set are returned; a user with none of them
            // gets an empty list.
            var functions = Permissions.GetPermissions(permissionsType);
            // The user and function filter is applied in the query itself, so only matching rows
            // are read from the view.
            return Context.VpaAuthorizationUserAcquiredSecurity
                  .Where(x => x.AnUserId == userId && functions.Contains(x.AcFunction)
                  ).Select(s => new PaUserAuthentication
                  {
                      Function = s.AcFunction,
                      IsAcquired = s.AnIsAcquired.HasValue ? s.AnIsAcquired.Value : false,
                      CanSelect = s.AnPermissionSelect.HasValue ? s.AnPermissionSelect.Value : false,
                      CanUpdate = s.AnPermissionUpdate.HasValue ? s.AnPermissionUpdate.Value : false,
                      CanDelete = s.AnPermissionDelete.HasValue ? s.AnPermissionDelete.Value : false,
                      DaysForChange = s.AnDaysForCha.HasValue ? (int)s.AnDaysForCha.Value : 0,
                  }).ToList();
        }

        public List<TPaSetAuthoFunc> GetPermissions(List<string> permissions)
        {
            // Function names are matched exactly; an empty list yields an empty result, and
            // repeated names do not repeat rows.
            return Context.TPaSetAuthoFunc.Where(f => permissions.Any(x => x == f.AcFunction)).ToList();
        }

        public bool SetPermissionsTo(int userId, bool full)
        {
            var conn = Context.Database.GetDbConnection();

            // The principal type is always sent as false, and full becomes the permission value.
            // The result is true only if the procedure ran without an exception.
            return ExecCmd(conn, "ppa_security_save", new Dictionary<string, object>()
            {
                { "@p_principal_id", userId },
                { "@p_principal_type", false },
                { "@p_permission", full }
            }, CommandType.StoredProcedure);
        }

        /// <summary>
        /// Dictionary entries become input parameters. Each outParams entry is switched to Output
        /// and added, so its Value can be read from the caller's list after the call. The
        /// connection is opened only if closed and is left open. Any exception turns into false, so
        /// the error itself is lost.
        /// </summary>
        private bool ExecCmd(DbConnection conn, string cmd, Dictionary<string, object> cmdParams = null, CommandType cmdType = CommandType.Text, List<SqlParameter> outParams = null)
        {
            try
            {
                using (var command = conn.CreateCommand())
                {
                    command.CommandText = cmd;
                    command.CommandType = cmdType;

                    if (cmdParams != null)
                    {
                        foreach (var param in cmdParams)
                        {
                            command.Parameters.Add(new SqlParameter(param.Key, param.Value));
                        }
                    }

                    if (outParams != null)
                    {
                        foreach (var outParam in outParams)
                        {
                            outParam.Direction = ParameterDirection.Output;
                            command.Parameters.Add(outParam);
                        }
                    }

                    if (command.Connection.State != ConnectionState.Open)
                        command.Connection.Open();

                    command.ExecuteNonQuery();
                    return true;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        public string GetDatabaseName()
        {
            var conn = Context.Database.GetDbConnection();
            // The name is read from the context's connection; this method does not open it.
            return conn.Database;
        }
    }
}
