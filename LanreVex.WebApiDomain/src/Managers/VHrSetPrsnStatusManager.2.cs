/*
 * Serves person status rows in two shapes: a query sorted by AcName, built through the base GDPR
 * manager's Get, and a plain list of names for a filter dropdown.
 */
using Microsoft.EntityFrameworkCore;
using LanreVex.DomainFramework.EntityFramework;
using LanreVex.WebApi.Contracts.FilterDropdownData;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers
{
    public class VHrSetPrsnStatusManager : GDPRManager<VHrSetPrsnStatus>, IVHrSetPrsnStatusManager
    {
        public VHrSetPrsnStatusManager(PantheonDbContext context) : base(context) { }

        IQueryable<VHrSetPrsnStatus> IVHrSetPrsnStatusManager.Get()
        {
            // Only the ordering argument is supplied here, and both out values from the base Get
            // are discarded.
            return base.Get(out _, out _, null, null, x => x.OrderBy(o => o.AcName), null);
        }

        public List<EmploymentStatusFilterData> GetFilterDropdownData()
        {
            // Reads straight from DbEntitySet rather than the base Get, and loads every row's name
            // at once with no ordering.
            return DbEntitySet.Select(q => new EmploymentStatusFilterData
            {
                Name = q.AcName,
            }).ToList();
        }
    }
}
