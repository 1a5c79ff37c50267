/*
 * Builds a semicolon-separated key=value string from client and build details and has the stored
 * procedure pPA_EncryptToHex turn it into hex text, which GetEncParameter returns. The connection
 * comes from the injected PantheonDbContext and is opened when needed. The string and a fixed
 * integer key go in as inputs, and the result is read from an output parameter.
 */
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System;
using System.Data;

namespace LanreVex.WebApiDomain.Managers
{
    public class AionManager : IAionManager
    {
        #region Constants
        private static readonly int SP_MANDATORY_KEY = 16371;
        #endregion

        #region Private Properties
        private readonly PantheonDbContext Context;
        #endregion

        #region Constructors

        public AionManager(PantheonDbContext context)
        {
            Context = context;
        }
        #endregion

        #region Public Methods
        public string GetEncParameter(string timestamp,
            string serialNumber,
            int buildNumber,
            int previousBuildNumber,
            string username,
            string vatNo,
            string name,
            string db)
        {
            // Index 4 (username) fills both UID and UN. vatNo goes to DS and name goes to IME. For
            // example, " A1 " as serial, builds 5 and 4, and user "u" give
            // "...;SN=A1;BLD=5;OBLD=4;UID=u;...;UN=u". Trim is called on serialNumber, so it must
            // not be null.
            string pvcParameter = string.Format("Timestamp={0}" +
                ";SN={1}" +
                ";BLD={2}" +
                ";OBLD={3}" +
                ";UID={4}" +
                ";DS={5}" +
                ";IME={6}" +
                ";DB={7}" +
                ";UN={4}",
                timestamp,
                serialNumber.Trim(),
                buildNumber,
                previousBuildNumber,
                username,
                vatNo,
                name,db);

            string pvcEncryptToHex = "";
            // The connection belongs to the context, and the using block disposes only the
            // command.
            using (var command = Context.Database.GetDbConnection().CreateCommand())
            {
                command.CommandText = "pPA_EncryptToHex";
                command.CommandType = System.Data.CommandType.StoredProcedure;

                command.Parameters.Add(new SqlParameter("@vc", pvcParameter));
                command.Parameters.Add(new SqlParameter("@iKey", SP_MANDATORY_KEY));

                // Sized at 1024 varchar characters, which bounds the length of the returned hex
                // text.
                SqlParameter Parameter = new SqlParameter("@vcEncryptToHex", System.Data.SqlDbType.VarChar, 1024);
                Parameter.Direction = System.Data.ParameterDirection.Output;
                command.Parameters.Add(Parameter);

                // Opens the connection only when it is not already open, so an already open
                // context connection is reused.
                if (command.Connection.State != System.Data.ConnectionState.Open)
                {
                    command.Connection.Open();
                }
                command.ExecuteNonQuery();
                // Output parameters are filled only once the command has run, so this read must
                // come after ExecuteNonQuery.
                pvcEncryptToHex = ProcedureHelper.GetParameterData<String>(command, "@vcEncryptToHex");
            }

            return pvcEncryptToHex;
        }

        #endregion
    }
}
