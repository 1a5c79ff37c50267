/*
 * Returns report selections that belong to any of the given form names, sorted by AcReport; the
 * list becomes an IN test in SQL, so an empty list yields no rows.
 */
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers
{
    public class VPaSysReportSelectManager : BaseManager<VPaSysReportSelect>, IVPaSysReportSelectManager
    {
        public VPaSysReportSelectManager(PantheonDbContext context) : base(context)
        { }

        IQueryable<VPaSysReportSelect> IVPaSysReportSelectManager.GetByFormNames(List<string> formNames)
        {
            return DbEntitySet.Where(x => formNames.Contains(x.AcFormName))
                .OrderBy(o => o.AcReport);
        }

    }

}
