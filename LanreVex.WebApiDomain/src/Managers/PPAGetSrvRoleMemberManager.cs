/*
 * Asks the database whether a user belongs to a server role by calling a stored procedure over the
 * context's own connection. HasRole passes the role and user as inputs, adds a one-character
 * output parameter, opens the connection if needed, runs the command and then reads the output.
 */
using LanreVex.WebApiDomain.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;

namespace LanreVex.WebApiDomain.Managers
{
    public class PPAGetSrvRoleMemberManager : IPPAGetSrvRoleMemberManager
    {
        /// <summary>
        /// HasRole borrows its connection from this context, which is set once in the constructor.
        /// </summary>
        protected PantheonDbContext Context { get; private set; }
        public PPAGetSrvRoleMemberManager(PantheonDbContext context)
        {
            Context = context;
        }

        public bool HasRole(string user, string role)
        {
            // The connection belongs to the context and is neither disposed nor closed here; only
            // the command is disposed.
            var connection = Context.Database.GetDbConnection();
            {
                // create stored procedure command
                using (var command = connection.CreateCommand())
                {
                    command.CommandText = "pPA_GetSrvRoleMember";
                    command.CommandType = CommandType.StoredProcedure;

                    // The procedure reports membership through this one-character output
                    // parameter.
                    var returnValue = new SqlParameter
                    {
                        ParameterName = "@cRet",
                        Direction = ParameterDirection.Output,
                        SqlDbType = SqlDbType.Char,
                        Size = 1
                    };
                    command.Parameters.AddRange(new[]{
                        new SqlParameter
                        {
                            ParameterName = "@cRole",
                            Value = role
                        },
                        new SqlParameter
                        {
                            ParameterName = "@cUser",
                            Value = user
                        },
                        returnValue
                    });

                    if (command.Connection.State != ConnectionState.Open)
                    {
                        command.Connection.Open();
                    }
                    // Running the procedure fills the output parameter, and the returned row count
                    // is ignored.
                    command.ExecuteNonQuery();
                    // Only "T" counts as membership; any other value or DBNull yields false.
                    if ((returnValue.Value as string) == "T")
                    {
                        return true;
                    }
                }
            }
            return false;
        }
    }
}
