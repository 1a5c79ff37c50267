/*
 * Handles work order item rows. One method confirms an operation registration by first creating
 * temporary tables on the context's own connection and then calling a stored procedure on that
 * context. Another picks the next position number from a configured step, and another reads an
 * item's stock on a given day through a table-valued function. New items are inserted, and items
 * of type "D" also get a resource row. Updates are allowed only when four kinds of dependent rows
 * are absent.
 */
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
using System.Data.Common;

namespace LanreVex.WebApiDomain.Managers
{
    public partial class WorkOrderItemManager : GDPRManager<THfWoexItem>, IWorkOrderItemManager
    {
        /// <summary>
        /// Returns Success true unless the procedure returns rows or throws. In those cases Error
        /// holds the first row's Error text or the exception message.
        /// </summary>
        public WorkOrderItemCreateResponse ConfimWoExItemSE(PaWoExRegOper data, int userId)
        {
            var r = new WorkOrderItemCreateResponse();
            r.Success = true;
            var connection = Context.Database.GetDbConnection();

            // This runs outside the try, so a failure while building or running the temp-table
            // script reaches the caller instead of being returned in the response.
            var textQuery = StockProceduresHelper.GetScript(connection,
            "ppa_temp_tables_create_text",
            "lHF_WOExItemSETemp;lHF_WOExKey;lHF_WOExError",
            0);

            // Newlines and tabs are removed from the generated script before it runs.
            textQuery = textQuery.Replace(Environment.NewLine, string.Empty).Replace("\t", string.Empty);
            StockProceduresHelper.ExecuteSqlQueryScript(connection, textQuery);

            try
            {
                // The issue flag is always "1" and the receiver is always null. The other values
                // come from the request and the calling user.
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

                // Any returned row counts as failure, but only the first row's message is
                // reported.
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

        /// <summary>
        /// The result is the highest AnNo for the key plus AnPrStNoStep from the first settings
        /// row, or plus 1 when the step is null. For example, a last position of 30 with a step of
        /// 10 gives 40. The settings table needs a row, and the key needs at least one item,
        /// because Max over an empty set throws.
        /// </summary>
        public int GetNewPosition(string acKey)
        {
            int? anPrStNoStep = Context.THfSetParam.FirstOrDefault()!.AnPrStNoStep;
            int lastOperNo = DbEntitySet.Where(x => x.AcKey == acKey).Max(x => x.AnNo);
            if (anPrStNoStep != null)
            {
                return lastOperNo + (int)anPrStNoStep;
            }
            return lastOperNo + 1;
        }

        public decimal GetItemStockOnDay(GetItemStockOnDayRequest request)
        {
            // Only the first returned row's anStock is used. The remaining function arguments are
            // fixed values.
            return Context.fHE_GetItemStockOnDay_ITF(request.Warehouse, request.Ident, request.Date, 1, String.Empty, 0, String.Empty, String.Empty, "F", String.Empty)
                .FirstOrDefault().anStock;
        }

        public THfWoexItem AddWorkOrderItem(PaWoExItem request)
        {
            // First throws if no work order has this key.
            decimal? srcAnPlanQty = Context.THfWoexs
                    .Where(x => x.AcKey == request.AcKey)
                    .First().AnPlanQty;
            if (String.IsNullOrEmpty(request.OperationType))
            {
                // For ordinary items, PlanQty becomes the quantity per work order unit. For
                // example, Qty1 12 with a planned quantity of 4 gives 3. A zero or null planned
                // quantity gives 0.
                request.PlanQty = srcAnPlanQty > 0 ? request.Qty1 / srcAnPlanQty.Value : decimal.Zero;
            }

            // Items with an operation type store zero planned quantity and zero Qty1.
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
            // Saving here fills in the row's AnQid before it is handed to the resource below.
            Context.SaveChanges();

            // Only the first resource entry is used. Its ParentQty is the work order's planned
            // quantity, and a null planned quantity would throw here.
            if (request.OperationType == "D")
            {
                var resourceRequest = request.WoExItemResources[0];
                resourceRequest.ParentQty = (float)srcAnPlanQty!.Value;
                resourceRequest.WOExItemQId = model.AnQid;
                _workOrderItemResourceManager
                    .AddWorkOrderItemResource(request.WoExItemResources[0]);
            }

            return model;
        }

        /// <summary>
        /// Hides the base Get and returns every item row without filtering.
        /// </summary>
        public new IQueryable<THfWoexItem> Get()
        {
            return DbEntitySet;
        }

        public UpdatePositionResponse Update(THfWoexItem model, int userId)
        {
            // Stock reservations count as blocking only for these types and only with a non-zero
            // quantity.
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
            // The four flags are returned either way, so the caller can see which condition
            // blocked the update.
            response.Success = false;
            if (response.IsWoExItemSerialNoEmpty && response.IsStockResWOEmpty && response.IsWOExRegOperEmpty && response.IsWOExRegOperExpEmpty)
            {
                model.AnUserChg = userId;
                // This only marks the entity as modified, and nothing is saved here.
                DbEntitySet.Update(model);
                response.Success = true;
            }

            return response;
        }
    }
}
