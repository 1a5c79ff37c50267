/*
 * Builds a deferred query that lists daily-plan operations for one work order key and worker, with
 * the time already booked against each operation. It first narrows the daily-plan rows, and can
 * narrow them further to operations with open registrations. It then sums booked time from two
 * sources, item work rows and move-item work rows, splitting each sum into billable and
 * non-billable by document-type codes. The two sums are concatenated, and the final projection
 * adds them up per work order item. Only the document-type lookup runs at once; everything else
 * runs when the caller enumerates the result.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;
using System.Linq.Expressions;
using LanreVex.WebApiDomain.Managers.Interfaces;
using Microsoft.EntityFrameworkCore;
using System.Linq;
using static Microsoft.EntityFrameworkCore.DbLoggerCategory;
using Microsoft.Data.SqlClient;
using System;

namespace LanreVex.WebApiDomain.Managers
{
    /// <summary>
    /// Obsługa encji <see cref="THfWoexItem"/> (pozycja zlecenia) - szukanie operacji z planu dziennego
    /// </summary>
    public partial class WorkOrderItemManager:GDPRManager<THfWoexItem>, LanreVex.WebApiDomain.Managers.Interfaces.IWorkOrderItemManager
    {
        /// <summary>
        /// This is an explicit interface implementation, so it can only be called through
        /// IWorkOrderItemManager. It returns an IQueryable so the caller can add filters or paging
        /// before the query runs.
        /// </summary>
        IQueryable<WorkOrderOperation> IWorkOrderItemManager.GetServiceOperationFromDailyPlan(WorkOrderListRequest data)
        {
            // A row is kept when its work order key matches, the worker is the superior or appears
            // as a substring of the comma-separated AcWorker text, and its resource belongs to the
            // worker.
            var dailyPlanItems = Context.VHfDailyPlanItems.Where(x => x.AcWokey == data.Key)
                .Where(x => x.AcSuperior == data.Worker || x.AcWorker.Contains(data.Worker))
                .Where(x => _setResursManager.GetWorkersResources(data.Worker).Any(y => y.AcKey == x.AcResursId));

            // When ActiveWorkOrders is false, every plan row that passed the filters above is
            // returned.
            if (data.ActiveWorkOrders)
            {
                // Registrations are matched by work order key and operation number, with either
                // table qualifying the row.
                dailyPlanItems = dailyPlanItems.Where(x => Context.THfWoexRegOpers.Any(y => y.AcKey == x.AcWokey && y.AnNo == x.AnNo && y.AcFinished == "F")
                    || Context.THfWoexRegOperExps.Any(z => z.AcKey == x.AcWokey && z.AnNo == x.AnNo && z.AcExported == "F"));
            }

            // This runs immediately as its own query. Its codes are compared with characters 3 to
            // 6 of a key, so for a key "AB1234Z" the compared part is "1234".
            var docType = Context.TPaSetDocTypeHfs.Where(x => x.AcDocType == data.Key.Substring(2, 4)).FirstOrDefault();

            // Rows are grouped by item, ident and worker, so one item can produce several groups.
            // Rows whose link key matches neither code count only in AnTime.
            var ilosciWeWoExItemWork =
                Context.THfWoexItemWorks.Where(a => dailyPlanItems.Any(y => y.AnWoexItemQid == a.AnWoexItemQid))
                .GroupBy(x => new { x.AnWoexItemQid, x.AcIdent, x.AcWorker })
                .Select(g =>
                        new
                        {
                            g.Key.AnWoexItemQid,
                            AnBillable = g.Where(x => x.AcLnkKey.Substring(2, 4) == docType.AcServiceBillable).Sum(x => x.AnTime),
                            AnNonBillable = g.Where(x => x.AcLnkKey.Substring(2, 4) == docType.AcNonServiceBillable).Sum(x => x.AnTime),
                            AnTime = g.Sum(x => x.AnTime),
                        });

            var ilosciWeMoveItemWork = Context.THeMoveItemWorks;

            var ilosciWeMoveItemWorkLink = Context.THfLinkMoveItemWoexItems;

            var join = (from r in ilosciWeMoveItemWork
                                join s in ilosciWeMoveItemWorkLink on r.AnMoveItemQid equals s.AnMoveItemQid
                                select new { r, s }).Where(x => dailyPlanItems.Any(y => y.AnWoexItemQid == x.s.AnWoexItemQid))
                    .GroupBy(x => new { AnWoexItemQid = x.s.AnWoexItemQid, x.r.AcIdent, x.r.AcWorker })
                    .Select(g =>
                        new
                        {
                            g.Key.AnWoexItemQid,
                            AnBillable = g.Where(x => x.s.AcKey.Substring(2, 4) == docType.AcServiceBillable).Sum(x => x.r.AnTime),
                            AnNonBillable = g.Where(x => x.s.AcKey.Substring(2, 4) == docType.AcNonServiceBillable).Sum(x => x.r.AnTime),
                            AnTime = g.Sum(x => x.r.AnTime),
                        });

            // Concat keeps duplicate rows, so both sources add to the totals.
            var done = ilosciWeWoExItemWork.Concat(join);

            // DoneTime sums the non-billable time and DonePcs sums the billable time across every
            // group of the item, and both fall back to 0 when the item has no work rows.
            // WoExOperRegCount additionally matches on resource.
            return dailyPlanItems.Select(x=> new WorkOrderOperation
            {
                ResursID = x.AcResursId.Trim(),
                ResourceName = x.AcResourceName,
                ResourceQId = x.AnWoexItemResourceQid.Value,
                Shift = x.AcShift,
                ShiftName = x.AcShiftName,
                Key = x.AcKey,
                KeyView = x.AcKeyView,
                WOKey = x.AcWokey,
                WOKeyView = x.AcWokeyView,
                QtySeries = x.AnQtySeries.Value,
                WOPlanQty = x.AnWoplanQty.Value,
                Time = x.AnTime.Value,
                SchedEndTime = x.AdSchedEndTime.Value,
                WOExItemQId = x.AnWoexItemQid.Value,
                Date = x.AdDate,
                DateStart = x.AdDateStart,
                DateEnd = x.AdDateEnd,
                Dept = x.AcDept,
                Product = x.AcProduct,
                ProductName = x.AcProductName,
                Operation = x.AcOperation,
                OperationName = x.AcOperationName,
                UM = x.THfWoexItem.AcUm,
                No = x.AnNo.Value,
                Note = x.AcNote,
                WoExOperRegCount = Context.THfWoexRegOpers.Count(y => y.AcKey == x.AcWokey && y.AnNo == x.AnNo && y.AcResursId == x.AcResursId && y.AcFinished == "F") + Context.THfWoexRegOperExps.Count(z => z.AcKey == x.AcWokey && z.AnNo == x.AnNo && z.AcResursId == x.AcResursId && z.AcExported == "F"),
                AcWorkers = x.AcWorker.Split(",",StringSplitOptions.TrimEntries).ToList(),
                Qid = (int)x.AnQid,
                WOExQId = x.AnWoexQid.Value,
                Finished = x.AcFinished,
                PlanTime = (decimal)x.AnPlanTime,
                DoneTime = done.Where(p => p.AnWoexItemQid == x.AnWoexItemQid).Sum(p => p.AnNonBillable) ?? 0,
                PlanPcs = (decimal)x.AnPlanTime,
                DonePcs = done.Where(p => p.AnWoexItemQid == x.AnWoexItemQid).Sum(p => p.AnBillable) ?? 0,
                Superior = x.AcSuperior,
                Status = x.AnStatus,
                StatusName = x.AcStatusName

            });
        }

    }
}
