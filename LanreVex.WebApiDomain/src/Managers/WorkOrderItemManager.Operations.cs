/*
 * Builds a deferred query of operation rows for one work order, for the work order item manager.
 * It first narrows the order's items by key, item set, item type and optionally by open
 * registrations. It then composes a grouped query of completed quantity and time from two booking
 * sources, and projects each item resource into a row that sets planned figures against that
 * completed work. The rows are finally narrowed by requested and worker resources and ordered by
 * item number; nothing runs against the database until the caller enumerates the result.
 */
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System.Linq.Expressions;

namespace LanreVex.WebApiDomain.Managers
{
    /// <summary>
    /// WorkOrderItemManager
    /// </summary>
    public partial class WorkOrderItemManager : GDPRManager<THfWoexItem>, IWorkOrderItemManager
    {

        /// <summary>
        /// GetWorkOrderOperation
        /// </summary>
        IQueryable<WorkOrderOperation> IWorkOrderItemManager.GetWorkOrderOperation(WorkOrderListRequest data)
        {
            // The worker's resources are cut down to those the request asks for. The result is
            // only used in the final filter, where an empty set disables that filter.
            var workersRes = _setResursManager.GetWorkersResources(data.Worker)
                .Where(r => data.Resources.Contains(r.AcKey))
                .Select(r => r.AcKey);

            // If the settings table has no rows, FirstOrDefault yields null and reading the
            // property throws.
            var soicosts = Context.THfSetParam.FirstOrDefault().AcWoexSoicosts;

            // The item set value is read from the first settings row inside the query. The type
            // filter only tests whether ItemType is empty: any non-empty value, whatever it holds,
            // limits items to types S, U and H.
            var workOrderItems = DbEntitySet
                .Include(x => x.AcKeyNavigation)
                .ThenInclude(x => x.AcIdentNavigation)
                .ThenInclude(x => x.TypeNavigation)
                .Include(x => x.THfWoexItemResources)
                .ThenInclude(x => x.AcResurs)
                .Where(x => x.AcKey == data.Key)
                .Where(x => x.AcIdentNavigation.AcSetOfItem != Context.THfSetParam.FirstOrDefault().AcWoexSoicosts)
                .Where(x => String.IsNullOrEmpty(data.ItemType) || new[] { "S", "U", "H" }.Contains(x.AcIdentNavigation.TypeNavigation.AcType));
            // With ActiveWorkOrders set, an item stays only if it has at least one registration
            // still marked F for finished or one export record still marked F for exported.
            if (data.ActiveWorkOrders)
            {
                workOrderItems = workOrderItems.Where
                (
                    x => Context.THfWoexRegOpers.Any(y => y.AcKey == x.AcKey && y.AnNo == x.AnNo && y.AcFinished == "F") ||
                    Context.THfWoexRegOperExps.Any(z => z.AcKey == x.AcKey && z.AnNo == x.AnNo && z.AcExported == "F")
                );
            }

            // Substring(2, 4) takes four characters starting at index 2 of the key, so a key
            // shorter than six characters throws here.
            Context.TPaSetDocTypeHfs.Where(x => x.AcDocType == data.Key.Substring(2, 4)).FirstOrDefault();

            // Completed work comes from two sources: work booked directly on the item, and work on
            // move items linked to it. Each source is grouped by item, ident and resource. Because
            // AcIdent is part of the grouping key but not projected, one item and resource pair
            // can yield several rows, which the projection below sums. Concat also keeps rows that
            // match in all four projected fields.
            var done = Context.THfWoexItemWorks
                .Where(s => workOrderItems.Any(x => s.AnWoexItemQid == x.AnQid))
                .GroupBy(x => new
                {
                    x.AnWoexItemQid,
                    x.AcIdent,
                    x.AcResursId
                })
                    .Select(g => new
                    {
                        g.Key.AnWoexItemQid,
                        g.Key.AcResursId,
                        DonePcs = g.Sum(x => x.AnQty),
                        DoneTime = g.Sum(x => x.AnTime)
                    })
                .Concat(Context.THeMoveItemWorks.Join(Context.THfLinkMoveItemWoexItems, r => r.AnMoveItemQid, s => s.AnMoveItemQid, (r, s) => new { r, s })
                    .Where(x => workOrderItems.Any(s => s.AnQid == x.s.AnWoexItemQid))
                    .GroupBy(x => new
                    {
                        x.s.AnWoexItemQid,
                        x.r.AcIdent,
                        x.s.AcResursId
                    })
                    .Select(g => new
                    {
                        g.Key.AnWoexItemQid,
                        g.Key.AcResursId,
                        DonePcs = g.Sum(x => x.r.AnQty),
                        DoneTime = g.Sum(x => x.r.AnTime)
                    }));

            // Each item yields one row per resource; unless UnplannedResources is true, resources
            // with no positive execution percentage are dropped. PlanTime scales the resource's
            // plan quantity by the order's plan quantity, for example 0.5 × 200 = 100. PlanPcs
            // takes the resource's share of the order quantity, for example 200 × 25 / 100 = 50.
            // DoneTime and DonePcs add up every completed row for the same item and resource
            // across both sources. The count of open registrations also spans both tables. The
            // resource filters after the projection apply only when ProductionType is "MF".
            return workOrderItems.SelectMany(x => x.THfWoexItemResources.Where(r => data.UnplannedResources == true || r.AnExecutionPerc > 0), (workOrderItems, itemRes) => new WorkOrderOperation
            {
                ResursID = itemRes.AcResursId.Trim(),
                ResourceName = itemRes.AcResurs.AcName,
                ResourceQId = itemRes.AnQid,
                Shift = itemRes.AnShift.ToString(),
                Key = itemRes.AnWoExItem.AcKey,
                KeyView = itemRes.AnWoExItem.AcKeyView,
                WOKey = itemRes.AnWoExItem.AcKey,
                WOKeyView = itemRes.AnWoExItem.AcKeyView,
                QtySeries = itemRes.AnWoExItem.AcKeyNavigation.AnQtySeries.Value,
                WOPlanQty = itemRes.AnWoExItem.AcKeyNavigation.AnPlanQty.Value,
                SchedStartTime = itemRes.AdSchedStartDate,
                SchedEndTime = itemRes.AdSchedEndDate,
                WOExItemQId = itemRes.AnWoexItemQid,
                DateStart = itemRes.AnWoExItem.AdSchedStartTime,
                DateEnd = itemRes.AnWoExItem.AdSchedEndTime,
                Dept = itemRes.AnWoExItem.AcKeyNavigation.AcDept,
                Product = itemRes.AnWoExItem.AcKeyNavigation.AcIdent,
                ProductName = itemRes.AnWoExItem.AcKeyNavigation.AcIdentNavigation.AcName,
                Operation = itemRes.AnWoExItem.AcIdent,
                OperationName = itemRes.AnWoExItem.AcIdentNavigation.AcName,
                UM = itemRes.AnWoExItem.AcUm != String.Empty ? itemRes.AnWoExItem.AcUm : itemRes.AnWoExItem.AcIdentNavigation.AcUm,
                No = itemRes.AnWoExItem.AnNo,
                Variant = workOrderItems.AnVariant,
                Note = itemRes.AcNote,
                Qid = itemRes.AnQid,
                WOExQId = itemRes.AnWoExItem.AcKeyNavigation.AnQid,
                Finished = itemRes.AcIssueFinished,
                WoExOperRegCount = this.Context.THfWoexRegOpers.Count(x =>
                    x.AcKey == workOrderItems.AcKey
                 && x.AnNo == workOrderItems.AnNo
                 && x.AcResursId == itemRes.AcResursId
                 && x.AcFinished == "F")
              + this.Context.THfWoexRegOperExps.Count(x =>
                    x.AcKey == workOrderItems.AcKey
                 && x.AnNo == workOrderItems.AnNo
                 && x.AcResursId == itemRes.AcResursId
                 && x.AcExported == "F"),
                PlanTime = (decimal)itemRes.AnPlanQty * workOrderItems.AcKeyNavigation.AnPlanQty.Value,
                DoneTime = done.Where(x => x.AnWoexItemQid == workOrderItems.AnQid && x.AcResursId == itemRes.AcResursId).Sum(p => p.DoneTime).Value,
                PlanPcs = itemRes.AnWoExItem.AcKeyNavigation.AnPlanQty.Value * itemRes.AnExecutionPerc.Value / 100,
                DonePcs = done.Where(x => x.AnWoexItemQid == workOrderItems.AnQid && x.AcResursId == itemRes.AcResursId).Sum(p => p.DonePcs).Value
            })
            .Where(x => !data.Resources.Any() || data.ProductionType != "MF" || data.Resources.Contains(x.ResursID))
            .Where(x => !workersRes.Any() || data.ProductionType != "MF" || workersRes.Contains(x.ResursID))
            .OrderBy(x => x.No);
        }
    }
}
