/*
 * Runs service work-order steps through SQL Server stored procedures and reports the outcome as
 * success flags and error messages. The mass-confirm and position methods first fetch a script
 * that creates session temp tables and run it on the context's own connection, because the
 * procedures then work with those tables on that same session. The mass confirm reads its errors
 * back from #lHF_WOExError afterwards. Delete works through EF Core and is blocked while any
 * move-item link still points at the row.
 */
using System.Text;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiLibs;
using LanreVex.WebApiLibs.Extensions;
using System.Data;
using System.Data.SqlTypes;
using System.Linq.Dynamic.Core;

namespace LanreVex.WebApiDomain.Managers
{
    public partial class WorkOrderItemManager :
        GDPRManager<THfWoexItem>,
        IWorkOrderItemManager
    {
        /// <summary>
        /// Success depends on two checks: the procedure must not throw, and #lHF_WOExError must
        /// have no rows for this key.
        /// </summary>
        public GenericResponse ConfirmServiceIssueMatMass(string acKey)
        {
            var result = new GenericResponse { Success = true, Errors = [] };
            var connection = Context.Database.GetDbConnection();

            var sqlQueryText = StockProceduresHelper.GetScript(connection, "ppa_temp_tables_create_text", "lHF_ServiceWOPositions;lHF_ServiceWOPosWork;lHF_WOExError;lHF_WOExMate;lHF_WOLIst;lHF_WOExOper",0);
            // The fetched script is flattened by removing every newline and tab before it is
            // executed.
            sqlQueryText = sqlQueryText.Replace(Environment.NewLine, string.Empty).Replace("\t", string.Empty);
            StockProceduresHelper.ExecuteSqlQueryScript(connection,sqlQueryText);

            using (var cmd = connection.CreateCommand())
            {
                cmd.CommandText = "pRW_WOPostWriteServicePrepMass";
                cmd.CommandType = CommandType.StoredProcedure;

                cmd.Parameters.Add(new SqlParameter { ParameterName = "@cKey", Value = acKey });

                // The connection is opened only if it is closed, so an already open session and
                // its temp tables stay in use.
                if (cmd.Connection.State != ConnectionState.Open) cmd.Connection.Open();
                try
                {
                    cmd.ExecuteNonQuery();
                }
                catch (Exception e)
                {
                    // If the procedure throws, its message is returned at once and the error table
                    // is not read.
                    result.Success = false;
                    result.Errors.Add(e.Message);
                    return result;
                }

                // The same command is reused, so the @cKey parameter that is still attached binds
                // this query's @cKey.
                cmd.CommandText = "select * from #lHF_WOExError WHERE acKey = @cKey";
                cmd.CommandType = CommandType.Text;

                if (cmd.Connection.State != ConnectionState.Open) cmd.Connection.Open();

                var errorsList = new List<string>();

                using (var reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        errorsList.Add(reader.GetString(reader.GetOrdinal("acError")));
                    }
                }

                // Any error row marks the call failed, even though the procedure itself completed.
                if (errorsList.Any())
                {
                    result.Success= false;
                    result.Errors.AddRange(errorsList);
                }
            }

            return result;
        }

        public GenericResponse Delete(int QId)
        {
            var result = new GenericResponse { Success = true, Errors = [] };

            result.Success = true;
            try
            {
                // A linked move item blocks the delete; the result is then a failure with an empty
                // Errors list.
                if ( Context.THfLinkMoveItemWoexItems.Where(x=>x.AnWoexItemQid == QId).Any())
                {
                    result.Success= false;
                    return result;
                }

                // ExecuteDelete sends the DELETE straight to the database, without change tracking
                // or SaveChanges; if no row matches, the call still succeeds.
                DbEntitySet
                    .Where(x => x.AnQid == QId)
                    .ExecuteDelete();
            }
            catch (Exception ex)
            {
                result.Success = false;
                result.Errors.Add(ex.Message);
                return result;
            }

            return result;
        }

        /// <summary>
        /// Runs the same procedure as the confirm call but passes only the key, so it reads
        /// positions rather than confirming them. Any exception is swallowed and gives an empty
        /// sequence.
        /// </summary>
        IQueryable<ServiceWoPosition> IWorkOrderItemManager.GetServiceWOPositions(string key)
        {
            var connection = Context.Database.GetDbConnection();
            var sqlQueryText = StockProceduresHelper.GetScript(connection, "ppa_temp_tables_create_text", "lHF_ServiceWOPositions;lHF_ServiceWOPosWork;lHF_WOExMate;lHF_WOExOper;lHF_WOLIst;lHF_WOExProd;lHF_WOExError", 0);
            sqlQueryText = sqlQueryText.Replace(Environment.NewLine, string.Empty).Replace("\t", string.Empty);
            StockProceduresHelper.ExecuteSqlQueryScript(connection, sqlQueryText);

            try
            {
                return SpCall
                    .WithContext(Context)
                    .WithParameter("@p_cKey", key)
                    .WithSpName("pRW_ServiceWOPosPrepConfirm")
                    .Execute<ServiceWoPosition>().AsQueryable();
            }
            catch (Exception ex)
            {
                return Enumerable.Empty<ServiceWoPosition>().AsQueryable();
            }
        }

        public WorkOrderItemCreateResponse ConfirmPositionsAllSVC(ConfirmIssueRequest request, int userId)
        {
            var result = new WorkOrderItemCreateResponse();
            result.Success = true;

            try
            {
                var connection = Context.Database.GetDbConnection();

                var sqlQueryText = StockProceduresHelper.GetScript(connection, "ppa_temp_tables_create_text", "lHF_ServiceWOPositions;lHF_ServiceWOPosWork;lhf_WOExMate;lhf_WOExOper;lhf_WOExError;lHF_WOList;lHF_WOExProd;", 0);
                sqlQueryText = sqlQueryText.Replace(Environment.NewLine, string.Empty).Replace("\t", string.Empty);
                StockProceduresHelper.ExecuteSqlQueryScript(connection, sqlQueryText);

                var spReturn = SpCall
                    .WithContext(Context)
                    .WithParameter("@p_cKey", request.AcKey)
                    .WithParameter("@p_cWOPositionsJSON", request.WOPositionsJSON)
                    .WithParameter("@p_bConfirm", 1)
                    .WithParameter("@p_bFinish", request.Finished)
                    .WithSpName("pRW_ServiceWOPosPrepConfirm")
                    .Execute<SpExecResult>();

                if (spReturn.IsNonEmpty())
                {
                    // Only the first returned row counts: status "F" means success, and its Error
                    // text is copied whatever the status. With no rows, Success stays true.
                    result.Success = spReturn.FirstOrDefault().Status == "F";
                    result.Error = spReturn.FirstOrDefault().Error;
                }
            }
            catch (Exception ex)
            {
                result.Success = false;
                result.Error = ex.Message;
                return result;
            }

            return result;
        }
    }
}
