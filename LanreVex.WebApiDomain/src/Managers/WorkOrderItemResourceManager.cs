/*
 * Reads and adds resource rows for work-order items. The resource list can be built in two ways:
 * by item key and number with its related entities loaded, or by a request filtered on the chosen
 * resources and the worker's resources. The injected resource manager supplies the worker's
 * resources.
 */
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers
{
    public class WorkOrderItemResourceManager :
        GDPRManager<THfWoexItemResource>,
        IWorkOrderItemResourceManager
    {
        private readonly IThfSetResursManager _setResursManager;

        public WorkOrderItemResourceManager(PantheonDbContext context, IThfSetResursManager setResursManager)
            : base(context)
        {
            _setResursManager = setResursManager;
        }

        public THfWoexItemResource AddWorkOrderItemResource(PaWoExItemResources request)
        {
            // The execution percentage is always set to 100 for new resources.
            int effi = 100;
            var workOrderResource = new THfWoexItemResource()
            {
                AcResursId = request.ResursID,
                AnWoexItemQid = request.WOExItemQId,
                AnQty1 = request.Qty1,
                AnQty2 = request.Qty2,
                AnPlanQty = request.Qty1 + request.Qty2 / request.ParentQty,
                AnExecutionPerc = effi
            };
            // The entity is only added to the context as Added; it is stored when the caller
            // saves.
            return DbEntitySet.Add(workOrderResource).Entity;

        }

        public IQueryable<THfWoexItemResource> Get()
        {
            return DbEntitySet;
        }

        IQueryable<THfWoexItemResource> IWorkOrderItemResourceManager.GetWorkOrderItemResources(string acKey, int anNo)
        {
            // AnWoExItem is included twice so that two separate navigation chains under it are
            // loaded.
            return DbEntitySet
                .Include(i => i.AnWoExItem)
                .ThenInclude(i => i.AcKeyNavigation)
                .ThenInclude(i => i.AcIdentNavigation)
                .Include(i => i.AcResurs)
                .Include(i => i.AnWoExItem)
                .ThenInclude(i => i.AcIdentNavigation)
                .Include(i => i.AnPriorityNavigation)
                .Where(x => x.AnWoExItem.AcKey == acKey && x.AnWoExItem.AnNo == anNo)
                .OrderBy(x => x.AnPriority);
        }

        IQueryable<THfWoexItemResource> IWorkOrderItemResourceManager.GetWorkOrderItemResources(WorkOrderListRequest data)
        {
            return DbEntitySet
                .Where(x => x.AnWoExItem.AcKey == data.Key)
                .Where(x => !data.Resources.Any() || data.ProductionType != "MF" || data.Resources.Contains(x.AcResursId))
                .Where(x => _setResursManager.GetWorkersResources(data.Worker).Any(y => y.AcKey == x.AcResursId))
                .OrderBy(x => x.AnWoExItem.AnNo)
                .ThenBy(x => x.AnPriority);
        }
    }
}
