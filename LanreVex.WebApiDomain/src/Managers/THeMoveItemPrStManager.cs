/*
 * Reads, stages and deletes THeMoveItemPrSt rows through the inherited Entity Framework set, and
 * runs the stored procedure pHE_MoveRefreshLinkCompGds on the context's own database connection.
 * Lookups filter by AcKey and AnNo plus AcIdent, AnSubNo or AnQid. Create only stages the entity,
 * so a later SaveChanges on the shared context is needed to write it, while Delete saves at once.
 * The procedure reports back only through two output parameters, which are mapped into a
 * StatusResponse.
 */
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System.Data;
using System.Data.Common;

namespace LanreVex.WebApiDomain.Managers
{
    public class THeMoveItemPrStManager : BaseManager<THeMoveItemPrSt>, ITHeMoveItemPrStManager
    {
        public THeMoveItemPrStManager(PantheonDbContext context)
            : base(context)
        {
        }

        IQueryable<THeMoveItemPrSt> ITHeMoveItemPrStManager.Get(string acKey, int anNo, string ident)
        {
            // Returns an unexecuted query, so the filter and ordering run in the database each
            // time the caller enumerates it.
            return this.DbEntitySet.Where(x => x.AcKey == acKey && x.AnNo == anNo && x.AcIdent == ident).OrderBy(o => o.AnNo);
        }

        THeMoveItemPrSt ITHeMoveItemPrStManager.Get(string acKey, int anNo, int subNo)
        {
            // SingleOrDefault returns null when nothing matches and throws if more than one row
            // shares this AcKey, AnNo and AnSubNo.
            return this.DbEntitySet.SingleOrDefault(x => x.AcKey == acKey && x.AnNo == anNo && x.AnSubNo == subNo);
        }

        THeMoveItemPrSt ITHeMoveItemPrStManager.GetById(int id)
        {
            return this.DbEntitySet.SingleOrDefault(x => x.AnQid == id);
        }

        THeMoveItemPrSt ITHeMoveItemPrStManager.Create(THeMoveItemPrSt model)
        {
            // Add marks the entity as Added in the change tracker; nothing reaches the database
            // until the context is saved.
            return this.DbEntitySet.Add(model).Entity;
        }

        bool ITHeMoveItemPrStManager.Delete(string ackey, int anNo, int subNo)
        {
            // Returns false without touching the database when no row matches.
            var result = this.DbEntitySet.FirstOrDefault(s => s.AcKey == ackey && s.AnNo == anNo && s.AnSubNo == subNo);
            if (result != null)
            {
                this.DbEntitySet.Remove(result);
                // SaveChanges commits every pending change tracked by the shared context, not only
                // this removal.
                this.Context.SaveChanges();
                return true;
            }

            return false;
        }

        StatusResponse ITHeMoveItemPrStManager.MoveRefreshLinkCompGds(string acKey, int anNo, string ident, decimal qty, int userId, string insert)
        {
            // The command runs on the context's connection. Disposing the command does not close
            // that connection, and this method leaves it open.
            using (var command = Context.Database.GetDbConnection().CreateCommand())
            {
                var response = new StatusResponse();

                //set up the command to use a sp, and set up parameters   
                command.CommandText = "pHE_MoveRefreshLinkCompGds";
                command.CommandType = CommandType.StoredProcedure;
                // @p_cSkladisce is always sent as an empty string, whatever the caller passes.
                command.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@p_cSkladisce", string.Empty));
                command.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@p_nUserId", userId));
                command.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@p_cKljuc", acKey));
                command.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@p_nPoz", anNo));
                command.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@p_cIdent", ident));
                command.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@p_nKolic", qty));
                command.Parameters.Add(new Microsoft.Data.SqlClient.SqlParameter("@p_cInsert", insert));
                // Both output parameters start empty and are sized so the procedure can write up
                // to 4000 and 50 characters back.
                command.Parameters.Add(ProcedureHelper.CreateParameter("@p_cError", SqlDbType.NVarChar, null, 4000, direction: ParameterDirection.Output));

                command.Parameters.Add(ProcedureHelper.CreateParameter("@p_cStatus", SqlDbType.NVarChar, null, 50, direction: ParameterDirection.Output));

                // The connection is opened only if it is not already open, so it can be reused
                // when EF or an earlier call left it open.
                if (command.Connection.State != ConnectionState.Open)
                {
                    command.Connection.Open();
                }

                //runs the command and captures the result
                command.ExecuteNonQuery();

                // if the SP returns something, use this to get the data:
                response.Status = ProcedureHelper.GetParameterData<string>(command, "@p_cStatus") == "T";
                // Status is true only when the returned status text equals "T", and Message
                // carries the error text exactly as the procedure set it.
                response.Message = ProcedureHelper.GetParameterData<string>(command, "@p_cError");

                return response;
            }
        }
    }
}
