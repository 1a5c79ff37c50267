using System;
using System.Linq;
using System.Linq.Expressions;
using System.Collections.Generic;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiLibs.Extensions;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using Microsoft.EntityFrameworkCore;
using Microsoft.Data.SqlClient;
using System.Data;
using System.Data.Common;
using System.Globalization;

namespace LanreVex.WebApiDomain.Managers
{
    public partial class WorkOrderItemManager : GDPRManager<THfWoexItem>, IWorkOrderItemManager
    {
        public WorkOrderItemCreateResponse ConfimWoExItemSE(PaWoExRegOper data, int userId)
        {
            var r = new WorkOrderItemCreateResponse();
            r.Success = true;
            var connection = Context.Database.GetDbConnection();

            // The temporary tables the procedure writes to must exist on this connection before it
            // runs, so they are created first.
            var textQuery = StockProceduresHelper.GetScript(connection,
            "ppa_temp_tables_create_text",
            "lHF_WOExItemSETemp;lHF_WOExKey;lHF_WOExError",
            0);

            // Line breaks and tabs are stripped from the script before it is executed.
            textQuery = textQuery.Replace(Environment.NewLine, string.Empty).Replace("\t", string.Empty);
            StockProceduresHelper.ExecuteSqlQueryScript(connection, textQuery);

            try
            {
                var errors = SpCall.WithContext(Context)
                   .WithParameter("@p_cWOKey", data.AcKey)
                   .WithParameter("@p_nWONo", data.AnNo)
                   .WithParameter("@p_cIssue", "1")
                   .WithParameter("@p_cReceive", data.ConfirmReceive)
                   .WithParameter("@p_dDate", data.Date)
                   .WithParameter("@p_nTime", data.UsedTime)
                   .WithParameter("@p_nQty", data.GoodPcs)
                   .WithParameter("@p_nWasteQty", data.WastePcs)
                   .WithParameter("@p_cReceiver", null)
                   .WithParameter("@p_nUserID", userId)
                   .WithParameter("@p_cWorker", data.Worker)
                   .WithParameter("@p_cParentWorker", data.ParentWorker)
                   .WithSpName("pRW_WOPostWriteSEPrep")
                   .Execute<SpExecResult>();

                // Only the first error row is reported; any others are dropped.
                if (errors.IsNonEmpty())
                {
                    r.Success = false;
                    r.Error = errors.FirstOrDefault().Error;
                }
            }
            catch (Exception e)
            {
                r.Success = false;
                r.Error = e.Message;
                return r;
            }

            return r;
        }

        public int GetNewPosition(string acKey)
        {
            // The step comes from the first parameter row; a null step falls back to 1. With last
            // number 20 and step 10, the new position is 30.
            int? anPrStNoStep = Context.THfSetParam.FirstOrDefault()!.AnPrStNoStep;
            // Max over an empty sequence of int throws, so a key with no positions yet cannot get
            // a number here.
            int lastOperNo = DbEntitySet.Where(x => x.AcKey == acKey).Max(x => x.AnNo);
            if (anPrStNoStep != null)
            {
                return lastOperNo + (int)anPrStNoStep;
            }
            return lastOperNo + 1;
        }

        public decimal GetItemStockOnDay(GetItemStockOnDayRequest request)
        {
            return Context.fHE_GetItemStockOnDay_ITF(request.Warehouse, request.Ident, request.Date, 1, String.Empty, 0, String.Empty, String.Empty, "F", String.Empty)
                .FirstOrDefault().anStock;
        }

        public THfWoexItem AddWorkOrderItem(PaWoExItem request)
        {
            // First throws when the work order key does not exist, before anything is added.
            decimal? srcAnPlanQty = Context.THfWoexs
                    .Where(x => x.AcKey == request.AcKey)
                    .First().AnPlanQty;
            if (String.IsNullOrEmpty(request.OperationType))
            {
                // Plan quantity is taken per unit of the order's planned quantity: Qty1 40 against
                // AnPlanQty 8 gives 5. A missing or non-positive planned quantity gives zero.
                request.PlanQty = srcAnPlanQty > 0 ? request.Qty1 / srcAnPlanQty.Value : decimal.Zero;
            }

            var thfWoexItem = new THfWoexItem
            {
                AcKey = request.AcKey,
                AcUm = request.UM,
                AcUmtime = request.UMTime,
                AcDescr = request.Descr,
                AcIdent = request.Ident,
                AnPlanQty = String.IsNullOrEmpty(request.OperationType) ? (double)request.PlanQty : 0,
                AnQty1 = String.IsNullOrEmpty(request.OperationType) ? (double)request.Qty1 : 0,
                AnNo = request.AnNo,
                AcScrapIdent = String.Empty,
                AcOperationType = request.OperationType,
                AcDelayType = "Z"
            };
            var model = DbEntitySet.Add(thfWoexItem).Entity;
            // Saving first gives the new row its AnQid, which the resource then references.
            Context.SaveChanges();

            if (request.OperationType == "D")
            {
                // Only the first resource in the list is added, and the list must hold at least
                // one.
                var resourceRequest = request.WoExItemResources[0];
                resourceRequest.ParentQty = (float)srcAnPlanQty!.Value;
                resourceRequest.WOExItemQId = model.AnQid;
                _workOrderItemResourceManager
                    .AddWorkOrderItemResource(request.WoExItemResources[0]);
            }

            return model;
        }

        public new IQueryable<THfWoexItem> Get()
        {
            return DbEntitySet;
        }

        public UpdatePositionResponse Update(THfWoexItem model, int userId)
        {
            // Any booking of one of these stock types with a nonzero quantity blocks the update;
            // bookings with zero quantity are ignored.
            var acTypes = new List<string> { "WK", "WP", "WO" };
            var response = new UpdatePositionResponse();
            response.IsWoExItemSerialNoEmpty =
                !Context.THfWoexItemSerialNos.Where(x => x.AcWoexItem.AcKey == model.AcKey && x.AcWoexItem.AnNo == model.AnNo).Any();
            response.IsStockResWOEmpty =
                !Context.VHfStockResWos.Where(x => x.AcKey == model.AcKey && x.AnNo == model.AnNo && x.AnQty != 0 && acTypes.Contains(x.AcType)).Any();
            response.IsWOExRegOperEmpty =
                !Context.THfWoexRegOpers.Where(x => x.AcKey == model.AcKey && x.AnNo == model.AnNo).Any();
            response.IsWOExRegOperExpEmpty =
                !Context.THfWoexRegOperExps.Where(x => x.AcKey == model.AcKey && x.AnNo == model.AnNo && x.AcExported == "F").Any();
            response.Success = false;
            // The position is saved only when no serial numbers, stock bookings, registered
            // operations or unexported operation records exist for this key and number; otherwise
            // Success stays false and the flags show what blocked it.
            if (response.IsWoExItemSerialNoEmpty && response.IsStockResWOEmpty && response.IsWOExRegOperEmpty && response.IsWOExRegOperExpEmpty)
            {
                model.AnUserChg = userId;
                // Update marks the entity as modified but does not save; the caller's SaveChanges
                // persists it.
                DbEntitySet.Update(model);
                response.Success = true;
            }

            return response;
        }

        public WorkOrderItemCreateResponse ConfimWorkSE(PaWoExItemWork data, int userId)
        {
            var response = new WorkOrderItemCreateResponse();
            response.Success = true;
            var conn = Context.Database.GetDbConnection();
            var query = string.Empty;

            var tableQueries = new List<string>
                                {
                                    StockProceduresHelper.GetScript(conn, "ppa_temp_tables_create_text", "lHF_WOExItemSETemp"),
                                    StockProceduresHelper.GetScript(conn, "ppa_temp_tables_create_text", "lHF_WOExKey"),
                                    StockProceduresHelper.GetScript(conn, "ppa_temp_tables_create_text", "lHF_WOExError")
                                };
            tableQueries.ForEach(x =>
            {
                var script = x.Replace(Environment.NewLine, string.Empty).Replace("\t", string.Empty);
                StockProceduresHelper.ExecuteSqlQueryScript(conn, script);
            });

            using (var cmd = conn.CreateCommand())
            {
                cmd.CommandText = "pHF_WOExItemSEPrep";

                cmd.CommandType = CommandType.StoredProcedure;
                //@cKey='{0}'
                cmd.Parameters.Add(new SqlParameter("@cKey", data.AcKey));
                if (cmd.Connection.State != ConnectionState.Open) { cmd.Connection.Open(); }
                try
                {
                    var re = cmd.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    response.Success = false;
                    response.Error = ex.Message;
                    return response;
                }

            }

            // In this path the SE quantity column takes the worked time, not a piece count.
            query = @"DELETE FROM #lHF_WOExItemSETemp WHERE acKey = @acKey AND anNo <> " + data.AnNo +
                    " UPDATE #lHF_WOExItemSETemp  SET anQtySE = " + data.Time.ToString(CultureInfo.GetCultureInfo("en-US")) + "," +
                   "   acNote = @note" +
                 " WHERE acKey = @acKey AND anNo = " + data.AnNo;
            try
            {
                ExecuteSqlWithParameters(conn, query,
                    new SqlParameter("@acKey", data.AcKey ?? string.Empty),
                    new SqlParameter("@note", data.Note ?? string.Empty));
            }
            catch (Exception ex)
            {
                response.Success = false;
                response.Error = ex.Message;
                return response;
            }



            // The direct insert into the work history and the semi-finished posting share one
            // serializable transaction, so a failure or any row in the error table rolls back the
            // inserted work row too. The earlier temp table steps are outside it.
            var trans = (DbTransaction)null;
            trans = conn.BeginTransaction(IsolationLevel.Serializable);

            using (var cmd = conn.CreateCommand())
            {
                cmd.Transaction = trans as DbTransaction;
                // anPlanQty is always written as 0 for work entered here; the date is written as a
                // fixed-format literal.
                query = "INSERT INTO tHF_WOExItemWork(acKey, anNo, acWorker, acResursID, acIdent, anQty, anPlanQty, anTime, adDate) VALUES " +
                  "(@acKey," + data.AnNo + ",@worker,@resursId,@ident," +
                  data.Qty.ToString(CultureInfo.GetCultureInfo("en-US")) + ",0, " + data.Time.ToString(CultureInfo.GetCultureInfo("en-US")) +
                  ",'" + data.Date.ToString("yyyy-MM-dd") + "')";
                cmd.CommandText = query;
                cmd.CommandType = CommandType.Text;
                cmd.Parameters.Add(new SqlParameter("@acKey", data.AcKey ?? string.Empty));
                cmd.Parameters.Add(new SqlParameter("@worker", data.Worker ?? string.Empty));
                cmd.Parameters.Add(new SqlParameter("@resursId", data.ResursID ?? string.Empty));
                cmd.Parameters.Add(new SqlParameter("@ident", data.Ident ?? string.Empty));
                try
                {
                    var re = cmd.ExecuteNonQuery();

                }
                catch (Exception ex)
                {
                    trans.Rollback();
                    response.Success = false;
                    response.Error = ex.Message;
                    return response;
                }

                cmd.CommandText = "pHF_WOPostWriteSEPrep";
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Clear();
                cmd.Parameters.Add(new SqlParameter("@p_cKeyWO", data.AcKey));
                //@p_cIssue = 1
                cmd.Parameters.Add(new SqlParameter("@p_cIssue", "1"));
                //@p_cReceive = confirm receive
                cmd.Parameters.Add(new SqlParameter("@p_cReceive", data.ConfirmReceive));
                //@p_dDate = acdate,
                cmd.Parameters.Add(new SqlParameter("@p_dDate", data.Date));
                //@p_nWOQty = anQty
                cmd.Parameters.Add(new SqlParameter("@p_nWOQty", data.Qty));
                //@p_nWOWasteQty = waste pcs
                cmd.Parameters.Add(new SqlParameter("@p_nWOWasteQty", data.WastePcs));
                //@p_nUserID = userId
                cmd.Parameters.Add(new SqlParameter("@p_nUserID", userId));
                if (cmd.Connection.State != ConnectionState.Open) { cmd.Connection.Open(); }
                try
                {
                    var re = cmd.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    trans.Rollback();
                    response.Success = false;
                    response.Error = ex.Message;
                    return response;
                }

                cmd.CommandText = "select * from #lHF_WOExError WHERE acKey = @acKey";
                cmd.CommandType = CommandType.Text;
                cmd.Parameters.Clear();
                cmd.Parameters.Add(new SqlParameter("@acKey", data.AcKey ?? string.Empty));
                if (cmd.Connection.State != ConnectionState.Open) { cmd.Connection.Open(); }
                var errors = new List<String>();
                using (DbDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.HasRows)
                    {
                        while (reader.Read())
                        {
                            errors.Add(reader.GetString(reader.GetOrdinal("acError")));
                        }
                    }
                }

                if (errors.Count > 0)
                {
                    response.Success = false;
                    response.Error = errors[0];
                    // Rollback happens after the reader is disposed, since the transaction cannot
                    // end while a reader is open on the connection.
                    trans.Rollback();
                }
                else
                {
                    response.Success = true;
                    trans.Commit();
                }
            }

            return response;
        }

        private static void ExecuteSqlWithParameters(DbConnection conn, string query, params SqlParameter[] parameters)
        {
            using (var cmd = conn.CreateCommand())
            {
                cmd.CommandText = query;
                cmd.CommandType = CommandType.Text;
                cmd.Parameters.AddRange(parameters);
                if (cmd.Connection.State != ConnectionState.Open) { cmd.Connection.Open(); }
                cmd.ExecuteNonQuery();
            }
        }
    }
}
