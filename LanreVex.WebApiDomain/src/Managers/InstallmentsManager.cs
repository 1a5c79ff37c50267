/*
 * Reads, creates, updates and removes installment rows tied to a document key.
 * GetMoveInstallments, GetInstallment, UpdateInstallment and DeleteMoveInstallments work through
 * the entity set, so updates and deletes are only marked on the context and take effect when its
 * changes are saved. CreateMoveInstallments instead runs a stored procedure directly on the
 * context's connection, and its effect is immediate.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.Data.SqlClient;
using LanreVex.WebApi.Contracts.v2;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System;
using System.Data;
using System.Data.Common;
using System.Linq;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Helpers;

namespace LanreVex.WebApiDomain.Managers
{
    public class InstallmentsManager : BaseManager<THeMoveInstPay>, IInstallmentsManager
    {
        private readonly PantheonDbContext _context;
        public InstallmentsManager(PantheonDbContext context) : base(context)
        {
            _context = context;
        }

        //Function to return all THeMoveInstPay(installments) by acKey
        public IQueryable<THeMoveInstPay> GetMoveInstallments(string acKey)
        {
            return DbEntitySet.Where(x => x.AcKey == acKey);
        }

        /// <summary>
        /// Returns false if building or running the command throws, and true otherwise. The
        /// exception itself is discarded, so callers learn only that the call failed.
        /// </summary>
        public bool CreateMoveInstallments(InstallmentsCreateRequest model)
        {
            try
            {
                using (var command = Context.Database.GetDbConnection().CreateCommand())
                {
                    command.CommandText = "pHE_PosMoveCashInstCreate";
                    command.CommandType = CommandType.StoredProcedure;

                    command.Parameters.Add(new SqlParameter("@p_cKey", model.AcKey));
                    command.Parameters.Add(new SqlParameter("@p_cPayMethod", model.PayMethod));
                    command.Parameters.Add(new SqlParameter("@p_dRateDate", model.InstallmentDate));
                    // InstallmentRate is sent as the installment count and InstallmentsFrequency
                    // as the interval type.
                    command.Parameters.Add(new SqlParameter("@p_nInstallmentCount", model.InstallmentRate));
                    command.Parameters.Add(new SqlParameter("@p_nIntervalType", model.InstallmentsFrequency));
                    command.Parameters.Add(new SqlParameter("@p_bClear", model.ClearInstallments));



                    // A connection opened here is left open after the command is disposed.
                    if (command.Connection.State != System.Data.ConnectionState.Open)
                    {
                        command.Connection.Open();
                    }
                    command.ExecuteNonQuery();                    
                }


            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        public THeMoveInstPay GetInstallment(int AnQId)
        {
            // Returns null when no row has the id and throws when more than one does; nothing here
            // catches that exception.
            return DbEntitySet.SingleOrDefault(x => x.AnQid == AnQId);
        }

        public void UpdateInstallment(THeMoveInstPay model)
        {
            // Attaches the model with every property marked modified except AnQid, so the key is
            // never written; saving is left to the caller.
            DbEntitySet.Update(model).Property(x => x.AnQid).IsModified = false;
        }

        public void DeleteMoveInstallments(string acKey)
        {
            // Loads every row with the key and marks each one deleted; an unknown key marks
            // nothing.
            DbEntitySet.RemoveRange(DbEntitySet.Where(x => x.AcKey == acKey));
        }
    }
}
