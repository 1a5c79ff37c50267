/*
 * Provides employment-status rows in two ways: through the GDPR-aware base query, and as a flat
 * list of names for a filter dropdown.
 */
using LanreVex.WebApi.Contracts.FilterDropdownData;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System.Linq;
using System.Collections.Generic;

namespace LanreVex.WebApiDomain.Managers
{
    public class VHrSetPrsnStatusManager : GDPRManager<VHrSetPrsnStatus>, IVHrSetPrsnStatusManager
    {
        public VHrSetPrsnStatusManager(PantheonDbContext context) : base(context) { }

        /// <summary>
        /// This is implemented explicitly, so callers reach it only through
        /// IVHrSetPrsnStatusManager. It calls the base Get, discards both out values, and passes
        /// null for the two middle arguments, supplying only an ordering by AcName.
        /// </summary>
        IQueryable<VHrSetPrsnStatus> IVHrSetPrsnStatusManager.Get()
        {
            return Get(out _, out _, null, null, x => x.OrderBy(o => o.AcName));
        }

        public List<EmploymentStatusFilterData> GetFilterDropdownData()
        {
            // Reads DbEntitySet directly instead of the base Get, projects only AcName, and loads
            // the unordered list at once.
            return DbEntitySet.Select(q => new EmploymentStatusFilterData
            {
                Name = q.AcName
            }).ToList();
        }
    }
}
