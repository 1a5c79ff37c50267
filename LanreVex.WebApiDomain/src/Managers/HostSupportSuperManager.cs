/*
 * Passes a string, along with a fixed integer key, to one of two stored procedures and returns the
 * text that procedure writes back. Encrypt and Decrypt follow the same steps on the connection of
 * the injected SuperUserDbContext: build a stored-procedure command, add the input and key, add a
 * VarChar(1024) output parameter, open the connection if needed, execute, and read the output
 * through ProcedureHelper.GetParameterData. No change tracking is involved, so each call reaches
 * the database at once.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.Data.SqlClient;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System.Data;
using LanreVex.WebApiDomain.Helpers;

namespace LanreVex.WebApiDomain.Managers
{
    public class HostSupportSuperManager :IHostSupportSuperManager
	{
		private readonly SuperUserDbContext _context;
        private static readonly int SP_MANDATORY_KEY = 16371;
		public HostSupportSuperManager(SuperUserDbContext context)
		{
			_context = context;
        }

        public string Encrypt(string value)
		{                      var cellPhone = "";
                               // The command borrows the context's own connection instead of
                               // creating a separate one; only the command is disposed when the
                               // method ends.
                               using var command = _context.Database.GetDbConnection().CreateCommand();

                               command.CommandText = "pPA_EncryptToHex";
                               command.CommandType = CommandType.StoredProcedure;

            command.Parameters.Add(new SqlParameter("@vc", value));
            command.Parameters.Add(new SqlParameter("@iKey", SP_MANDATORY_KEY));
            // The Size of 1024 bounds how many characters the procedure can hand back through this
            // parameter.
            var paramVrDoc = new SqlParameter("@vcEncryptToHex", SqlDbType.VarChar, 1024)
            {
                Direction = ParameterDirection.Output
            };
            
			command.Parameters.Add(paramVrDoc);
                               // A connection opened here is not closed by this method and stays
                               // open for later work on the same context.
                               if (command.Connection.State != System.Data.ConnectionState.Open)
                               {
                                      command.Connection.Open();
                               }
                               command.ExecuteNonQuery();
            // The output value is set by the procedure, so it can only be read after
            // ExecuteNonQuery has run.
            cellPhone = ProcedureHelper.GetParameterData<string>(command, "@vcEncryptToHex");
			return cellPhone;
         
		}
		/// <summary>
		/// Mirrors Encrypt step for step, differing only in the procedure name and the name of the
		/// output parameter.
		/// </summary>
		public string Decrypt(string value)
		{
                       var cellPhone = "";
                       using var command = _context.Database.GetDbConnection().CreateCommand();

                       command.CommandText = "pPA_DecryptFromHex";
                       command.CommandType = CommandType.StoredProcedure;

            command.Parameters.Add(new SqlParameter("@vc", value));
            command.Parameters.Add(new SqlParameter("@iKey", SP_MANDATORY_KEY));
            var paramVrDoc = new SqlParameter("@vcDecryptFromHex", SqlDbType.VarChar, 1024)
            {
                Direction = ParameterDirection.Output
            };

            command.Parameters.Add(paramVrDoc);
                       if (command.Connection.State != System.Data.ConnectionState.Open)
                       {
                              command.Connection.Open();
                       }
                        command.ExecuteNonQuery();
					   cellPhone = ProcedureHelper.GetParameterData<string>(command, "@vcDecryptFromHex");
                       return cellPhone;
		}
	}
}
