/*
 * Handles fiscalisation records for documents: queries by document type, by fiscal identifier or
 * by document key, and changes fiscal status through a stored procedure. The status change uses
 * the context's own database connection directly rather than tracked entities, so it takes effect
 * when the procedure runs, independent of any pending tracked changes.
 */
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.ProcedureModels;
using System.Data;

namespace LanreVex.WebApiDomain.Managers
{
    public class THeMoveFiscalisationManager : BaseManager<THeMoveFiscalisation>, ITHeMoveFiscalisationManager
    {
        public THeMoveFiscalisationManager(PantheonDbContext context) : base(context) 
        { }

        public void ChangeFiscalStatus(string ackey, string status)
        {
            InvoiceProcedureResponse response = new InvoiceProcedureResponse();

            // The command is built on the context's connection so it shares EF's connection rather
            // than opening a separate one.
            using (var cmd = Context.Database.GetDbConnection().CreateCommand())
            {
                cmd.CommandText = "pHE_ChangeFiscalStatus";
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@p_cKey", ackey));
                cmd.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@p_cFiscStatus", status));
                
                // The connection may already be open through EF; it is opened only when needed to
                // avoid an error.
                if (cmd.Connection.State != ConnectionState.Open)
                {
                    cmd.Connection.Open();
                }

                cmd.ExecuteNonQuery();
            }

            // The connection is closed after the procedure runs.
            Context.Database.GetDbConnection().Close();
        }

        /// <summary>
        /// The query stays unexecuted so callers can add filters.
        /// </summary>
        public IQueryable<THeMoveFiscalisation> GetByDocType(string docType)
        {
            return DbEntitySet.Where(x => x.AcDocType == docType);
        }

        public THeMoveFiscalisation GetByJIR(string acJir)
        {
            // Returns null if no record carries this fiscal identifier.
            return DbEntitySet.FirstOrDefault(x => x.AcJir == acJir);
        }

        public THeMoveFiscalisation GetByAcKey(string acKey)
        {
            return DbEntitySet.FirstOrDefault(x => x.AcKey == acKey);
        }
    }
}
