/*
 * Serves travel order status rows from the entity set held by the base manager, either as a query
 * ordered by name or as a list of names for filter dropdowns.
 */
using LanreVex.WebApi.Contracts.FilterDropdownData;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers
{
    public class TravelOrderStatusManager : BaseManager<VHrSetTrvlStatus>, ITravelOrderStatusManager
    {
        public TravelOrderStatusManager(PantheonDbContext context) : base(context) { }

        /// <summary>
        /// Returns an unexecuted query, so callers can add filters or paging, and the database runs
        /// it only when it is enumerated.
        /// </summary>
        public IQueryable<VHrSetTrvlStatus> GetStatuses() => DbEntitySet.OrderBy(o => o.AcName);

        /// <summary>
        /// Runs the query at once through ToList and gives one entry per status row, with names
        /// neither ordered nor deduplicated.
        /// </summary>
        public List<TravelOrderStatusFilterData> GetFilterDropdownData() => DbEntitySet
                                                                            .Select(q => new TravelOrderStatusFilterData()
                                                                            {
                                                                                VerifyStatusName = q.AcName
                                                                            })
                                                                            .ToList();
    }
}
