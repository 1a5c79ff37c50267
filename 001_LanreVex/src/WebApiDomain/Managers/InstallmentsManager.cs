/*
 * Handles the installment payment rows of a move, keyed by AcKey. Reads, single-row updates and
 * deletes go through the inherited entity set and are only staged in the context.
 * CreateMoveInstallments instead runs the pHE_PosMoveCashInstCreate stored procedure directly on
 * the context's database connection and reports success as a boolean.
 */
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers
{

    public class InstallmentsManager :
            BaseManager<THeMoveInstPay>,
        IInstallmentsManager
    {
        private readonly PantheonDbContext _context;
        public InstallmentsManager(PantheonDbContext context) : base(context)
        {
            this._context = context;
        }

        /// <summary>
        /// Consulta los pagos de cuotas de un movimiento
        /// </summary>
        /// <param name="acKey">Key del movimiento</param>
        public IQueryable<THeMoveInstPay>
        GetMoveInstallments(
            string acKey)
        {
            return DbEntitySet
                .Where(x => x.AcKey == acKey);
        }

        /// <summary>
        /// Crea cuotas de pago de movimiento a cuadro
        /// </summary>
        public bool
        CreateMoveInstallments(InstallmentsCreateRequest model)
        {
            // Any exception from building or running the command is swallowed and turned into
            // false, so callers learn only whether the call succeeded.
            try
            {
                using (var command = Context.Database.GetDbConnection().CreateCommand())
                {
                    command.CommandText = "pHE_PosMoveCashInstCreate";
                    command.CommandType = System.Data.CommandType.StoredProcedure;

                    command.Parameters.Add(new SqlParameter("@p_cKey", model.AcKey));
                    command.Parameters.Add(new SqlParameter("@p_cPayMethod", model.PayMethod));
                    command.Parameters.Add(new SqlParameter("@p_dRateDate", model.InstallmentDate));
                    // The request's InstallmentRate is sent as the installment count, and
                    // InstallmentsFrequency is sent as the interval type.
                    command.Parameters.Add(new SqlParameter("@p_nInstallmentCount", model.InstallmentRate));
                    command.Parameters.Add(new SqlParameter("@p_nIntervalType", model.InstallmentsFrequency));
                    command.Parameters.Add(new SqlParameter("@p_bClear", model.ClearInstallments));

                    // The connection is opened only when it is not already open, so a connection
                    // the context already opened is reused; it is not closed here.
                    if (command.Connection.State != ConnectionState.Open)
                        command.Connection.Open();

                    command.ExecuteNonQuery();
                }
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Retorna los datos de un TheMoveInstPay
        /// </summary>
        public THeMoveInstPay GetInstallment(int AnQId)
        {
            // SingleOrDefault returns null when no row has the id.
            return DbEntitySet
                .SingleOrDefault(x => x.AnQid == AnQId);
        }

        /// <summary>
        /// Actualiza la cuota de un pago a cuadro
        /// </summary>
        public void UpdateInstallment(THeMoveInstPay model)
        {
            // Every property except AnQid is marked modified, so the whole row is rewritten while
            // its key stays out of the update.
            DbEntitySet.Update(model)
                .Property(x => x.AnQid).IsModified = false;
        }

        /// <summary>
        /// Eliminar cuotas de un pago a cuadro
        /// </summary>
        public void DeleteMoveInstallments(string acKey)
        {
            // All installments of the move are staged for removal; nothing is deleted until the
            // context saves.
            DbEntitySet.RemoveRange(DbEntitySet.Where(x => x.AcKey == acKey));
        }

    }
}
