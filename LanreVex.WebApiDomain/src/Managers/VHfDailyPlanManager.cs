/*
 * Exposes the daily-plan view as a query and runs a stored procedure that assigns workers to a
 * plan position. SaveDailyPlanWorkers builds input parameters from the request, opens the
 * context's connection if needed, and executes the procedure. It then reads two output parameters:
 * a status of "T" becomes a failure carrying the procedure's error text, and any other status is
 * success. Any exception becomes a failure carrying the exception message.
 */
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using Microsoft.EntityFrameworkCore;
using Microsoft.Data.SqlClient;
using Microsoft.IdentityModel.Tokens;
using System;
using System.Data;
using LanreVex.WebApi.Contracts;

namespace LanreVex.WebApiDomain.Managers
{
    public class VHfDailyPlanManager : BaseManager<VHfDailyPlanItem>, IVHfDailyPlanManager
    {
        public VHfDailyPlanManager(PantheonDbContext context) : base(context)
        {

        }

        public IQueryable<VHfDailyPlanItem> Get()
        {
            // Returning the set unmaterialised lets callers compose filters that run in SQL.
            var data = DbEntitySet;

            return data;
        }

        public StatusResponse SaveDailyPlanWorkers(SaveDailyPlanWorkersRequest request)
        {
            try
            {
                // Only the command is disposed here, because the connection belongs to the
                // context.
                using (var command = Context.Database.GetDbConnection().CreateCommand())
                {
                    command.CommandText = "pRW_AddWorkersToDailyPlanPos";
                    command.CommandType = CommandType.StoredProcedure;

                    command.Parameters.Add(new SqlParameter("@dDate", request.Date));
                    command.Parameters.Add(new SqlParameter("@dTimeFrom", request.From));
                    command.Parameters.Add(new SqlParameter("@dTimeTo", request.To));
                    // Workers are joined with ";", so ["a","b"] becomes "a;b", and a null list
                    // becomes an empty string.
                    command.Parameters.Add(new SqlParameter("@cWorkers", request.Workers != null ? string.Join(";", request.Workers) : ""));
                    command.Parameters.Add(new SqlParameter("@nResourceQid", request.ResourceQId));
                    command.Parameters.Add(new SqlParameter("@nWOExQId", request.WoExQId));
                    command.Parameters.Add(new SqlParameter("@nWOExItemQId", request.WoExItemQId));
                    command.Parameters.Add(new SqlParameter("@nWOExItemResourceQId", request.WoExItemResourceQId));

                    // The maximum size, so the status length is limited only by the procedure.
                    var paramStatus = new SqlParameter("@cStatus", SqlDbType.VarChar, -1) { Direction = ParameterDirection.Output };
                    command.Parameters.Add(paramStatus);

                    // The error text is capped at 1024 characters.
                    var paramError = new SqlParameter("@cError", SqlDbType.VarChar, 1024) { Direction = ParameterDirection.Output };
                    command.Parameters.Add(paramError);

                    command.Parameters["@cStatus"].Value = string.Empty;
                    command.Parameters["@cError"].Value = string.Empty;

                    // The connection is opened only when closed, because opening an already open
                    // connection throws.
                    if (command.Connection.State != ConnectionState.Open)
                        command.Connection.Open();

                    command.ExecuteNonQuery();

                    // The outputs are read after execution, and a status of "T" marks failure.
                    if (command.Parameters["@cStatus"].Value.ToString() == "T")
                    {
                        return StatusResponse.NotOk(command.Parameters["@cError"].Value.ToString());
                    }

                    return StatusResponse.Ok();
                }
            }
            catch (Exception e)
            {
                return StatusResponse.NotOk(e.Message);
            }
        }
    }
}
