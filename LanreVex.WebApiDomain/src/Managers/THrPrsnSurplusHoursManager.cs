/*
 * Records surplus hours for a worker and period by making sure a header row exists and then
 * calling a stored procedure. CallSurplusHoursInsert first calls EnsureMasterRecordExists, which
 * looks the header up by worker and period and, if it is missing, inserts it through Entity
 * Framework and saves at once. Only after that does it run pHR_PrsnSurplusHoursIns on the
 * context's own connection and read the new id from an output parameter. Exceptions from either
 * step reach the caller unchanged.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.Data.SqlClient;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System.Data;
using System.Data.Common;
using System;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers
{
    public class THrPrsnSurplusHoursManager : BaseManager<THrPrsnSurplusHour>, ITHrPrsnSurplusHoursManager
    {
        public THrPrsnSurplusHoursManager(PantheonDbContext context) : base(context)
        {
        }

        public int CallSurplusHoursInsert(CalendarApprove model, string period, int userId, int? requestQId = null)
        {
            int anSurplusHoursQId = 0;
            try
            {
                // Musíme nejdříve zajistit, aby v T_HR_PRSN_SURPLUS_HOURS existoval pro daného člověka a období záznam hlavičky
                EnsureMasterRecordExists(model.Worker, period, userId);

                // A null request id is sent to the procedure as 0, not as a database NULL.
                int actualRequestQId = requestQId ?? 0;

                // The command runs on the connection that Entity Framework holds for this context,
                // so it sees the header row saved just before.
                using (DbCommand cmd = Context.Database.GetDbConnection().CreateCommand())
                {
                    cmd.CommandText = "pHR_PrsnSurplusHoursIns";
                    cmd.CommandType = CommandType.StoredProcedure;
                    
                    // Null text fields go to the procedure as empty strings, not NULL. The dates
                    // below are the exception and do pass DBNull when they are missing.
                    cmd.Parameters.Add(new SqlParameter("@cWorker", model.Worker ?? string.Empty));
                    cmd.Parameters.Add(new SqlParameter("@cLeader", model.Leader ?? string.Empty));
                    cmd.Parameters.Add(new SqlParameter("@cPeriod", period ?? string.Empty));
                    cmd.Parameters.Add(new SqlParameter("@cType", model.TypeOfRequest ?? string.Empty));
                    cmd.Parameters.Add(new SqlParameter("@cType2", model.AbsenceType ?? string.Empty));
                    // @cKey is always sent as an empty string.
                    cmd.Parameters.Add(new SqlParameter("@cKey", string.Empty));
                    
                    cmd.Parameters.Add(new SqlParameter("@dDateStart", model.DateTimeFrom.HasValue ? (object)model.DateTimeFrom.Value : DBNull.Value));
                    cmd.Parameters.Add(new SqlParameter("@dDateEnd", model.DateTimeTo.HasValue ? (object)model.DateTimeTo.Value : DBNull.Value));
                    
                    // Converts the duration to whole or fractional minutes, so 1 h 30 min is sent
                    // as 90. A missing duration is sent as 0.
                    cmd.Parameters.Add(new SqlParameter("@nMinutes", model.Hours?.TotalMinutes ?? 0));
                    cmd.Parameters.Add(new SqlParameter("@cNote", model.WorkerComment ?? string.Empty));
                    cmd.Parameters.Add(new SqlParameter("@cNoteLeader", model.LeaderComment ?? string.Empty));
                    cmd.Parameters.Add(new SqlParameter("@cOvertimeReason", model.OvertimeReason?.ToString() ?? string.Empty));
                    
                    cmd.Parameters.Add(new SqlParameter("@nRequestQId", actualRequestQId));
                    
                    var pOut = new SqlParameter("@nSurplusHoursQId", SqlDbType.Int)
                    {
                        Direction = ParameterDirection.Output
                    };
                    cmd.Parameters.Add(pOut);

                    // The connection is opened only when it is not already open. Nothing here
                    // closes it, so it stays in the state the context manages.
                    if (cmd.Connection.State != ConnectionState.Open)
                    {
                        cmd.Connection.Open();
                    }

                    cmd.ExecuteNonQuery();
                    
                    // The cast assumes the procedure set an int. DBNull means no id was produced.
                    anSurplusHoursQId = pOut.Value != DBNull.Value ? (int)pOut.Value : 0;
                }
            }
            catch (Exception)
            {
                throw;
            }

            return anSurplusHoursQId;
        }

        /// <summary>
        /// Looks for a header with this exact worker and period. If there is none, it adds one with
        /// zero planned, actual and valid time and stamps userId as both creator and last editor.
        /// </summary>
        private void EnsureMasterRecordExists(string worker, string period, int userId)
        {
            try
            {
                var existing = DbEntitySet.FirstOrDefault(x => x.AcWorker == worker && x.AcPeriod == period);
                if (existing == null)
                {
                    var master = new THrPrsnSurplusHour
                    {
                        AcWorker = worker,
                        AcPeriod = period,
                        AnPlanedTime = 0,
                        AnActualTime = 0,
                        AnValidTime = 0,
                        AcPeriodTo = null, 
                        AdTimeIns = DateTime.Now,
                        AdTimeChg = DateTime.Now,
                        AnUserIns = userId,
                        AnUserChg = userId
                    };
                    DbEntitySet.Add(master);
                    // Saves right away so that the header is stored before the stored procedure
                    // runs, instead of waiting for a later save on the context.
                    Context.SaveChanges();
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
