/*
 * Asks SQL Server's sys.databases whether a named database is in single-user mode, and lets
 * callers stop with an exception when it is. The query runs on the connection of the injected
 * SuperUserDbContext, and the verify method relies on the check method for its answer.
 */
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System.Data;

namespace LanreVex.WebApiDomain.Managers
{
    public class DbUpgradeManager : IDbUpgradeManager
    {
        private readonly SuperUserDbContext _context;

        public DbUpgradeManager(SuperUserDbContext context)
        {
            _context = context;
        }

        #region IDbUpgradeManager Implementation
        public void VerifyDbUpgradeState(string db)
        {
            // Throws so callers stop work while the database is held in single-user mode.
            if (IsDatabaseInSingleUserMode(db))
            {
                throw new DatabaseUpgradeException("The database is in single-user mode. Operations are not allowed.");
            }
        }

        /// <summary>
        /// False when no database has that name.
        /// </summary>
        public bool IsDatabaseInSingleUserMode(string db)
        {
            // The connection belongs to the context, so it is opened here if needed and left open
            // after the query.
            var connection = _context.Database.GetDbConnection();
            {
                string query = @"SELECT user_access_desc FROM sys.databases WHERE name = @databaseName";

                using (var cmd = connection.CreateCommand())
                {
                    cmd.CommandText = query;
                    cmd.CommandType = CommandType.Text;

                    var parameter = new SqlParameter("@databaseName", db);
                    cmd.Parameters.Add(parameter);

                    if (cmd.Connection.State != ConnectionState.Open)
                    {
                        cmd.Connection.Open();
                    }

                    using (var reader = cmd.ExecuteReader())
                    {
                        // At most one row comes back, because database names in sys.databases are
                        // unique.
                        if (reader.Read())
                        {
                            string accessMode = reader.GetString(0);
                            // Exact, case-sensitive match, so MULTI_USER and RESTRICTED_USER both
                            // return false.
                            return accessMode == "SINGLE_USER";
                        }
                    }
                }
            }

            return false;
        }
        #endregion
    }
}
