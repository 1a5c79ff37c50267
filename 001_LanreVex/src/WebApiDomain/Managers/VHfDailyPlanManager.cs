/*
 * Exposes the daily plan view as a queryable set and assigns workers to a daily plan position. It
 * does this by running the stored procedure pRW_AddWorkersToDailyPlanPos on the DbContext's own
 * connection. SaveDailyPlanWorkers passes the request's date, time range, workers and resource and
 * work-order ids, then reads two output parameters to build its StatusResponse. A status of "T"
 * gives NotOk with the procedure's error text, any other status gives Ok, and an exception gives
 * NotOk with the exception message.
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
    public class VHfDailyPlanManager : BaseManager<VHfDailyPlanItem>, IVHfDailyPlanManager
    {
        public VHfDailyPlanManager(PantheonDbContext context) : base(context) { }

        /// <summary>
        /// The set is returned unexecuted, so callers can add filters and paging that run in the
        /// database.
        /// </summary>
        public IQueryable<VHfDailyPlanItem> Get()
        {
            return DbEntitySet;
        }

        public StatusResponse SaveDailyPlanWorkers(SaveDailyPlanWorkersRequest request)
        {
            try
            {
                using (var command = Context.Database.GetDbConnection().CreateCommand())
                {
                    command.CommandText = "pRW_AddWorkersToDailyPlanPos";
                    command.CommandType = CommandType.StoredProcedure;

                    command.Parameters.Add(new SqlParameter("@dDate", request.Date));
                    command.Parameters.Add(new SqlParameter("@dTimeFrom", request.From));
                    command.Parameters.Add(new SqlParameter("@dTimeTo", request.To));
                    // The workers are sent as one semicolon-separated string. For example, workers
                    // 12 and 15 become "12;15".
                    command.Parameters.Add(new SqlParameter("@cWorkers", string.Join(";", request.Workers)));
                    command.Parameters.Add(new SqlParameter("@nResourceQid", request.ResourceQId));
                    command.Parameters.Add(new SqlParameter("@nWOExQId", request.WoExQId));
                    command.Parameters.Add(new SqlParameter("@nWOExItemQId", request.WoExItemQId));
                    command.Parameters.Add(new SqlParameter("@nWOExItemResourceQId", request.WoExItemResourceQId));
                    // The maximum size for @cStatus, so its length is limited only by the procedure.
                    command.Parameters.Add(new SqlParameter("@cStatus", SqlDbType.VarChar, -1) { Direction = ParameterDirection.Output });
                    command.Parameters.Add(new SqlParameter("@cError", SqlDbType.VarChar, 1024) { Direction = ParameterDirection.Output });

                    command.Parameters["@cStatus"].Value = string.Empty;
                    command.Parameters["@cError"].Value = string.Empty;
                    // The connection belongs to the DbContext and may already be open, so it is
                    // opened only when it is not.
                    if (command.Connection.State != ConnectionState.Open)
                    {
                        command.Connection.Open();
                    }
                    command.ExecuteNonQuery();

                    // "T" is read as failure, and @cError then carries the message returned to the
                    // caller.
                    if (command.Parameters["@cStatus"].Value.ToString() == "T")
                    {
                        return StatusResponse.NotOk(command.Parameters["@cError"].Value.ToString());
                    }

                    return StatusResponse.Ok();
                }
            }
            catch (Exception ex)
            {
                return StatusResponse.NotOk(ex.Message);
            }
        }
    }
}
