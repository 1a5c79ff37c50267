/*
 * Serves person status rows through the GDPRManager base: one path returns every row sorted by
 * AcName, the other turns each row's AcName into a dropdown filter entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LanreVex.WebApi.Contracts.FilterDropdownData;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers
{
    public class VHrSetPrsnStatusManager : GDPRManager<VHrSetPrsnStatus>, IVHrSetPrsnStatusManager
    {
        public VHrSetPrsnStatusManager(PantheonDbContext context) : base(context)
        {
        }

        IQueryable<VHrSetPrsnStatus> IVHrSetPrsnStatusManager.Get()
        {
            Func<IQueryable<VHrSetPrsnStatus>, IOrderedQueryable<VHrSetPrsnStatus>> orderByClause = x => x.OrderBy(o => o.AcName);
            // Only an ordering is passed, with no filter; the count and last-page outputs are
            // discarded.
            return Get(out var count, out var lastPage, null, null, orderByClause);
        }

        public List<EmploymentStatusFilterData> GetFilterDropdownData()
        {
            // There is no ordering or Distinct here, so each row gives one entry and repeated
            // names stay repeated.
            var result = DbEntitySet.Select(q =>
                new EmploymentStatusFilterData()
                    { Name = q.AcName}).ToList();
            return result;
        }
    }
}
