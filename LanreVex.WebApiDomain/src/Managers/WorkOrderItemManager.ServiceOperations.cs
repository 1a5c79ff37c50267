/*
 * Builds a deferred query that turns the work order items of one work order key into one
 * WorkOrderOperation row per assigned resource, carrying plan figures and time already booked. The
 * item query is narrowed by item type and, on request, by open registrations. A document type row
 * found from the key then decides which booked times count as billable or non-billable. Times
 * booked directly on items and times reached through linked move items are summed per item,
 * identifier and worker, merged, and summed again per item inside the final projection.
 */
using System;
using System.Linq;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Managers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using Microsoft.EntityFrameworkCore;

namespace LanreVex.WebApiDomain.Managers
{
    public partial class WorkOrderItemManager : GDPRManager<THfWoexItem>, IWorkOrderItemManager
    {
        /// <summary>
        /// Returns an IQueryable, so the caller can still compose it and the database runs it on
        /// enumeration; only the document type lookup runs at call time, and data.Key needs at
        /// least six characters for its Substring.
        /// </summary>
        IQueryable<WorkOrderOperation> IWorkOrderItemManager.GetServicesOperation(WorkOrderListRequest data)
        {
            // A non-empty ItemType keeps items whose identifier type is S, U or H. An empty or
            // null one keeps every item whose type is not S, so U and H items appear in both
            // cases.
            var workOrderItems = DbEntitySet
                    .Include(x => x.AcKeyNavigation)
                    .Include(x => x.AcKeyNavigation)
                        .ThenInclude(x => x.AcIdentNavigation)
                    .Include(x => x.AcIdentNavigation)
                                        .ThenInclude(x => x.TypeNavigation)
                    .Include(x => x.THfWoexItemResources)
                        .ThenInclude(x => x.AcResurs)
                    .Include(x => x.THfWoexItemWorks)
                        .Include(x => x.VHfDailyPlanItem)
                    .Where(x => x.AcKey == data.Key)
                    .Where(x => !string.IsNullOrEmpty(data.ItemType)
                    ? (x.AcIdentNavigation.TypeNavigation.AcType.Equals("S") || x.AcIdentNavigation.TypeNavigation.AcType.Equals("U") || x.AcIdentNavigation.TypeNavigation.AcType.Equals("H"))
                    : (!x.AcIdentNavigation.TypeNavigation.AcType.Equals("S")));

            // Keeps only items that have at least one registered operation whose AcFinished is F
            // or one export row whose AcExported is F, matched on key and item number.
            if(data.ActiveWorkOrders)
            {
                workOrderItems = workOrderItems.Where(x => Context.THfWoexRegOpers.Any(y => y.AcKey == x.AcKey && y.AnNo == x.AnNo && y.AcFinished == "F")  
                  || Context.THfWoexRegOperExps.Any(z => z.AcKey == x.AcKey && z.AnNo == x.AnNo && z.AcExported == "F"));  
            }

            // The document type code is the four characters from index 2 of the key, e.g.
            // "XY1234AB" gives "1234".
            var docType = Context.TPaSetDocTypeHfs.Where(x => x.AcDocType == data.Key.Substring(2, 4)).FirstOrDefault() ;

            // Work rows of the selected items are grouped by item, identifier and worker. A row
            // adds to AnBillable when characters 2 to 5 of its AcLnkKey equal AcServiceBillable
            // and to AnNonBillable when they equal AcNonServiceBillable. Every row adds to AnTime.
            var firstExx = Context.THfWoexItemWorks.Where(x => workOrderItems.Any(s => s.AnQid == x.AnWoexItemQid)).GroupBy(x => new 
            {
                x.AnWoexItemQid,x.AcIdent,x.AcWorker
            })
                .Select(g => new 
                {
                    g.Key.AnWoexItemQid,
                    AnBillable =  g.Where(x => x.AcLnkKey.Substring(2,4) == docType.AcServiceBillable).Sum(x => x.AnTime),
                    AnNonBillable = g.Where(x => x.AcLnkKey.Substring(2,4) == docType.AcNonServiceBillable).Sum(x => x.AnTime),
                    AnTime = g.Sum(x => x.AnTime)
                });
            // The same sums are built for times booked on move items, which are reached through
            // the link table that ties each move item to a work order item. Here the link row's
            // AcKey supplies the document type code.
            var secondExx = Context.THeMoveItemWorks.Join(Context.THfLinkMoveItemWoexItems,
                        r => r.AnMoveItemQid, s => s.AnMoveItemQid,
                        (r, s) => new { r, s })
                .Where(x => workOrderItems.Any(s => s.AnQid == x.s.AnWoexItemQid))
                .GroupBy(x => new 
                {
                    x.s.AnWoexItemQid,x.r.AcIdent,x.r.AcWorker
                })
                .Select(g => new 
                {
                    g.Key.AnWoexItemQid,
                    AnBillable =  g.Where(x => x.s.AcKey.Substring(2, 4) == docType.AcServiceBillable).Sum(x => x.r.AnTime),
                    AnNonBillable = g.Where(x => x.s.AcKey.Substring(2, 4) == docType.AcNonServiceBillable).Sum(x => x.r.AnTime),
                    AnTime = g.Sum(x => x.r.AnTime)
                });

            // Concat keeps every row from both sources, including rows equal in all four fields.
            var done = firstExx.Concat(secondExx);

            // Emits one row per resource of each item, so an item without resources yields no row.
            // DoneTime sums the non-billable totals and DonePcs the billable totals of every
            // merged group for the item; e.g. groups with 2 and 3 non-billable hours give DoneTime
            // 5. WoExOperRegCount adds the F-marked registrations and export rows for the same
            // key, number and resource.
            return workOrderItems.SelectMany(workOrderItems => workOrderItems.THfWoexItemResources, (workOrderItems, itemRes) => new WorkOrderOperation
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
                Date = workOrderItems.AcKeyNavigation.AdDate.Value,
                DateStart = itemRes.AnWoExItem.AdSchedStartTime,
                DateEnd = itemRes.AnWoExItem.AdSchedEndTime,
                Dept = itemRes.AnWoExItem.AcKeyNavigation.AcDept,
                Product = itemRes.AnWoExItem.AcKeyNavigation.AcIdent,
                ProductName = itemRes.AnWoExItem.AcKeyNavigation.AcIdentNavigation.AcName,
                Operation = itemRes.AnWoExItem.AcIdent,
                OperationName = itemRes.AnWoExItem.AcIdentNavigation.AcName,
                UM = itemRes.AnWoExItem.AcUm != string.Empty ? itemRes.AnWoExItem.AcUm : itemRes.AnWoExItem.AcIdentNavigation.AcUm,
                No = itemRes.AnWoExItem.AnNo,
                Note = itemRes.AcNote,
                WoExOperRegCount = Context.THfWoexRegOpers
                        .Count(x => x.AcKey == workOrderItems.AcKey
                        && x.AnNo == workOrderItems.AnNo
                        && x.AcResursId == itemRes.AcResursId
                        && x.AcFinished == "F") 
                        + Context.THfWoexRegOperExps
                        .Count(x => x.AcKey == workOrderItems.AcKey
                        && x.AnNo == workOrderItems.AnNo
                        && x.AcResursId == itemRes.AcResursId
                        && x.AcExported == "F"),
                AcWorkers = workOrderItems.VHfDailyPlanItem.Select(x => x.AcWorker).ToList(),
                Qid = itemRes.AnQid,
                WOExQId = itemRes.AnWoExItem.AcKeyNavigation.AnQid,
                Finished = itemRes.AcIssueFinished,
                PlanTime = (decimal)itemRes.AnPlanQty,
                DoneTime = (decimal)done.Where(x => x.AnWoexItemQid == workOrderItems.AnQid).Sum(p => p.AnNonBillable).Value,
                PlanPcs = (decimal)itemRes.AnPlanQty,
                DonePcs = (decimal)done.Where(x => x.AnWoexItemQid == workOrderItems.AnQid).Sum(p => p.AnBillable).Value,
            });
        }
    }
}
