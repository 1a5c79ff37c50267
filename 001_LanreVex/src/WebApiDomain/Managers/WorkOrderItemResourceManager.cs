/*
 * Creates work-order item resource rows and builds queries over them, all through the entity set
 * inherited from the base manager. The add method only stages the new entity in the context, so
 * the caller must save changes for it to reach the database. The two list methods each return an
 * ordered, unexecuted query wrapped in a paged result, filtered by work-order key.
 */
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers
{
    public class WorkOrderItemResourceManager : GDPRManager<THfWoexItemResource>, IWorkOrderItemResourceManager
    {
        public WorkOrderItemResourceManager(PantheonDbContext context) : base(context) { }

        public THfWoexItemResource AddWorkOrderItemResource(PaWoExItemResources request )
        {
            // This value is written to AnExecutionPerc, not to a priority column.
            byte priority = 100;
            // Plan quantity is Qty1 plus Qty2 divided by ParentQty, so Qty1 10, Qty2 6 and
            // ParentQty 3 give 12.
            THfWoexItemResource entity = new THfWoexItemResource
            {
                AcResursId = request.ResursID,
                AnWoexItemQid = request.WOExItemQId,
                AnQty1 = request.Qty1,
                AnQty2 = request.Qty2,
                AnPlanQty = request.Qty1 + (request.Qty2 / request.ParentQty),
                AnExecutionPerc = priority
            };

            // Add marks the entity as Added and returns the tracked instance.
            return DbEntitySet.Add(entity).Entity;
        }
        public IQueryable<THfWoexItemResource> Get()
        {

            // No includes are applied, so navigation properties are not loaded with these rows.
            return DbEntitySet;
        }


        PagedResult<THfWoexItemResource> IWorkOrderItemResourceManager.GetWorkOrderItemResources(string acKey, int anNo)
        {
            // Keeps rows whose item matches both key and number, loads the related entities and
            // sorts by priority.
            IOrderedQueryable<THfWoexItemResource> query =
                DbEntitySet
                .Include(x => x.AnPriorityNavigation)
                .Include(x => x.AcResurs)
                .Include(x => x.AnWoExItem)
                .ThenInclude(x => x.AcKeyNavigation)
                .Include(x => x.AnWoExItem)
                .ThenInclude(x => x.AcIdentNavigation)
                .Include(x => x.AnWoExItem)
                .ThenInclude(x => x.AcKeyNavigation)
                .ThenInclude(x => x.AcIdentNavigation)
                .Where(x => x.AnWoExItem.AcKey == acKey && x.AnWoExItem.AnNo == anNo)
                .Where(x => x.AnWoExItem.AcKey == acKey)
                .OrderBy(x => x.AnPriority);
            // Items holds the query itself, so it runs only when enumerated.
            return new PagedResult<THfWoexItemResource> { Items = query };
        }

        PagedResult<THfWoexItemResource> IWorkOrderItemResourceManager.GetWorkOrderItemResources(WorkOrderListRequest data)
        {
            // The resource filter applies only when production type is "MF" and the list is
            // non-empty; otherwise every resource under the key passes.
            IOrderedQueryable<THfWoexItemResource> query =
                 DbEntitySet
                .Include(x => x.AnWoExItem)
                .ThenInclude(x => x.THfWoexRegOper)
                .Include(x=> x.VHfDailyPlanItems)
                .Include(x => x.AcResurs)
                .Include(x => x.AnWoExItem)
                .ThenInclude(x => x.AcKeyNavigation)
                .Include(x => x.AnWoExItem)
                .ThenInclude(x => x.AcIdentNavigation)
                  
                .Where(x => x.AnWoExItem.AcKey == data.Key)
                .Where(x => !data.Resources.Any() || data.ProductionType != "MF" || data.Resources.Contains(x.AcResursId))
                .OrderBy(x => x.AnWoExItem.AnNo)
                .ThenBy(x => x.AnPriority);
            return new PagedResult<THfWoexItemResource> { Items = query };
        }

        
    }
}
