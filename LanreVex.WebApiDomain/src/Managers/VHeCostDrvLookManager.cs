/*
 * Offers cost-driver lookups in two forms. GetLookups projects rows into LookupItemResponse and
 * runs the query at once. Lookup returns a query over the VHeCostDrvLook view that callers can
 * extend.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers
{
    public class VHeCostDrvLookManager : BaseManager<VHeCostDrvLook>, IVHeCostDrvLookManager
    {
        public VHeCostDrvLookManager(PantheonDbContext context) : base(context)
        {
        }

        public IEnumerable<LookupItemResponse> GetLookups(string search)
        {
            // && binds tighter than ||, so the TM01 exclusion applies only to rows matched by
            // name. An empty search returns the first 100 codes in code order.
            return DbEntitySet
            .Where(q => string.IsNullOrEmpty(search) || q.acCostDrv.Contains(search) || q.acName.Contains(search) && !(q.acCostDrv.Contains("TM01")))
            .OrderBy(q => q.acCostDrv)
            .Select(q => new LookupItemResponse()
            {
                Key = q.acCostDrv,
                Designation = q.acCostDrv,
                Name = q.acName
            })
            .Take(100)
            .ToList();

        }

        public IQueryable<VHeCostDrvLook> Lookup(string search = "")
        {
            // Works in two steps. First it takes up to 100 codes from THeCostDrv, filtered by
            // prefix when a search is given. Then it keeps the view rows whose StrNWhere is one of
            // those codes and applies the same prefix to acCostDrv.
            var taggedWhereQuery = Context.THeCostDrv.Where(x => !string.IsNullOrEmpty(x.AcCostDrv));

            if (!string.IsNullOrEmpty(search))
            {
                taggedWhereQuery = taggedWhereQuery.Where(x => x.AcCostDrv.StartsWith(search));
            }

            var costDrvItems = taggedWhereQuery.Take(100).Select(x => x.AcCostDrv).ToList();

            var query = this.Context.Set<VHeCostDrvLook>().Where(x => costDrvItems.Contains(x.StrNWhere));

            if (!string.IsNullOrEmpty(search))
            {
                query = query.Where(x => x.acCostDrv.StartsWith(search));
            }

            return query.OrderBy(x => x.acCostDrv);
        }

    }
}
