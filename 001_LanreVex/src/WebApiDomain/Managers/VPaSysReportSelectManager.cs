/*
 * Returns the report selections whose AcFormName is in the given list, ordered by AcReport; an
 * empty list matches no rows.
 */
using System;
using System.Collections.Generic;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System.Linq;
using System.Linq.Dynamic.Core;

namespace LanreVex.WebApiDomain.Managers
{
    public class VPaSysReportSelectManager :BaseManager<VPaSysReportSelect>, IVPaSysReportSelectManager
    {
        public VPaSysReportSelectManager(PantheonDbContext context) : base(context)
        {
        }

        IQueryable<VPaSysReportSelect> IVPaSysReportSelectManager.GetByFormNames(List<string> formNames)
        {
            // The query stays deferred and runs only when the caller enumerates it.
            return DbEntitySet.Where(x => formNames.Contains(x.AcFormName)).OrderBy(o => o.AcReport);
        }
    }
}
