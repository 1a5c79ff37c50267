using Microsoft.EntityFrameworkCore;
using Newtonsoft.Json;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System;
using System.Linq.Dynamic.Core;
using System.Linq;

using DOM = LanreVex.WebApi.Contracts;


namespace LanreVex.WebApiDomain.Managers
{
    public partial class WorkOrderItemManager : GDPRManager<THfWoexItem>, IWorkOrderItemManager
    {
        readonly IWorkOrderManager _workOrderManager;
        readonly IThfSetResursManager _setResursManager;
        readonly IWorkOrderItemResourceManager _workOrderItemResourceManager;

        public WorkOrderItemManager(
            PantheonDbContext context,
            IWorkOrderManager workOrderManager,
            IThfSetResursManager setResursManager,
            IWorkOrderItemResourceManager workOrderItemResourceManager) : base(context)
        { 
            _workOrderManager = workOrderManager;
            _setResursManager = setResursManager;
            _workOrderItemResourceManager = workOrderItemResourceManager;
        }

        /// <summary>
        /// Returns a deferred query: nothing runs until the caller enumerates it, so the caller can
        /// still page or filter it before the database is hit.
        /// </summary>
        IQueryable<THfWoexItem> IWorkOrderItemManager.GetWorkOrderItems(WorkOrderListRequest data)
        {
            // Items whose item type is not one of these codes are left out; an item with no type
            // matches none of them.
            var materialTypes = new[] { "B", "M", "P", "K", "C", "A", "G", "E" };
            // Only items that belong to data.Key and whose ident has AcActive "T" are returned,
            // ordered by AnNo.
            var query = DbEntitySet
                .Include(x => x.AcIdentNavigation)
                    .ThenInclude(x => x.TypeNavigation)
                .Include(x => x.AcKeyNavigation)
                .Where(x => x.AcKey == data.Key)
                .Where(x => materialTypes.Contains(x.AcIdentNavigation.TypeNavigation.AcType))
                .Where(x => x.AcIdentNavigation.AcActive == "T")
                .OrderBy(x => x.AnNo);
            return query;
        }
    }
}
