/*
 * Reads fiscalisation records with LINQ, by document type or by AcJir. Status changes go through
 * the stored procedure pHE_ChangeFiscalStatus, run on the context's own database connection. That
 * call bypasses change tracking, so entities the context already tracks are not refreshed by it.
 */
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.ProcedureModels;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers
{
    public class THeMoveFiscalisationManager : BaseManager<THeMoveFiscalisation>, ITHeMoveFiscalisationManager
    {
        public THeMoveFiscalisationManager(PantheonDbContext context) : base(context)
        {
        }
         public void ChangeFiscalStatus(string ackey,string status)
        {
            InvoiceProcedureResponse result = new InvoiceProcedureResponse();
            DbConnection dbConnection = Context.Database.GetDbConnection();
            using (var command = dbConnection.CreateCommand())
            {
                command.CommandText = "pHE_ChangeFiscalStatus";
                command.CommandType = CommandType.StoredProcedure;
                // Both values are passed as parameters rather than built into the command text.
                command.Parameters.Add(new SqlParameter("@p_cKey", ackey));
                command.Parameters.Add(new SqlParameter("@p_cFiscStatus", status));

                // Opens the connection only when it is not already open, because the context may
                // hold it open.
                if (command.Connection.State != ConnectionState.Open)
                    command.Connection.Open();

                command.ExecuteNonQuery();
            }

            dbConnection.Close();
        }

        public IQueryable<THeMoveFiscalisation> GetByDocType(string docType)
        {
            // Deferred, so the filter runs when the caller enumerates the result.
            return DbEntitySet.Where(x => x.AcDocType==docType);
        }

        public THeMoveFiscalisation GetByJIR(string acJir)
        {
            // Returns null when no record carries this JIR. When several match, one is returned,
            // and which one is not fixed since no ordering is applied.
            return DbEntitySet.FirstOrDefault(x => x.AcJir == acJir);
        }
    }
}
